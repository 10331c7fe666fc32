/*
 * Maps the link between a content category and a shop as a row whose only two columns,
 * IDCmsCategory and IDShop, form the composite primary key. Each setter skips notification when
 * the value is unchanged, otherwise raising PropertyChanging, writing, then raising
 * PropertyChanged.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq.Expressions;
using LinqToDB;
using LinqToDB.Mapping;
using System.ComponentModel;

namespace ZALTALOR.Model.Prestashop
{
	[Table]
	public class PsCmsCategoryShop : INotifyPropertyChanging, INotifyPropertyChanged
	{
		public PsCmsCategoryShop()
		{

		}
		private uint _idCmsCategory;
		/// <summary>
		/// Neither key column is an identity, so both values come from the caller, and leaving one
		/// unset stores 0.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Name="id_cms_category", Storage="_idCmsCategory", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
		[DebuggerNonUserCode]
		public uint IDCmsCategory
		{
			get
			{
				return this._idCmsCategory;
			}
			set
			{
				if ((this._idCmsCategory != value))
				{
					this.SendPropertyChanging();
					this._idCmsCategory = value;
					this.SendPropertyChanged("IDCmsCategory");
				}
			}
		}

		private uint _idShop;
		[global::LinqToDB.Mapping.ColumnAttribute(Name="id_shop", Storage="_idShop", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
		[DebuggerNonUserCode]
		public uint IDShop
		{
			get
			{
				return this._idShop;
			}
			set
			{
				if ((this._idShop != value))
				{
					this.SendPropertyChanging();
					this._idShop = value;
					this.SendPropertyChanged("IDShop");
				}
			}
		}


		/// <summary>
		/// Shared by all instances, it carries an empty property name, so PropertyChanging handlers
		/// cannot tell which key is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Runs before the field changes.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Runs after the field changes, naming the property.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
