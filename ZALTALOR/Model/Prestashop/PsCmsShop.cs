/*
 * Maps the link between a content page and a shop, a row whose two columns, IDCms and IDShop, are
 * together the primary key. Setters raise PropertyChanging and PropertyChanged only when a value
 * actually changes.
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
	public class PsCmsShop : INotifyPropertyChanging, INotifyPropertyChanged
	{
		public PsCmsShop()
		{

		}
		private uint _idCms;
		/// <summary>
		/// Neither key is an identity, so both come from the caller; an unset one stays 0.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Name="id_cms", Storage="_idCms", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
		[DebuggerNonUserCode]
		public uint IDCms
		{
			get
			{
				return this._idCms;
			}
			set
			{
				if ((this._idCms != value))
				{
					this.SendPropertyChanging();
					this._idCms = value;
					this.SendPropertyChanged("IDCms");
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
		/// Shared by all instances, it carries an empty property name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Fires before the write, if anyone listens.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Fires after the write with the property's name.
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
