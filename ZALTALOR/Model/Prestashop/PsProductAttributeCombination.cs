/*
 * Maps a link row between a product attribute combination and an attribute through LinqToDB; the
 * two ids form the composite key, and there are no other columns. Setters notify listeners only on
 * a real change, with PropertyChanging raised before the write and PropertyChanged after it.
 */
namespace ZALTALOR.Model.Prestashop
{
	using System;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System.Diagnostics;



	[global::LinqToDB.Mapping.TableAttribute()]
	public class PsProductAttributeCombination : INotifyPropertyChanging, INotifyPropertyChanged
	{

		private uint _idAttribute;

		private uint _idProductAttribute;

		public PsProductAttributeCombination()
		{
		}

		/// <summary>
		/// LinqToDB treats the pair of id_attribute and id_product_attribute as the row identity,
		/// so editing either one on a loaded object changes which row an update or delete by object
		/// targets.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_idAttribute", Name="id_attribute", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
		[DebuggerNonUserCode()]
		public uint IDAttribute
		{
			get
			{
				return this._idAttribute;
			}
			set
			{
				if ((this._idAttribute != value))
				{
					this.SendPropertyChanging();
					this._idAttribute = value;
					this.SendPropertyChanged("IDAttribute");
				}
			}
		}

		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_idProductAttribute", Name="id_product_attribute", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
		[DebuggerNonUserCode()]
		public uint IDProductAttribute
		{
			get
			{
				return this._idProductAttribute;
			}
			set
			{
				if ((this._idProductAttribute != value))
				{
					this.SendPropertyChanging();
					this._idProductAttribute = value;
					this.SendPropertyChanged("IDProductAttribute");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Calls handlers only when any are attached, reusing the static args.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
	}
}
