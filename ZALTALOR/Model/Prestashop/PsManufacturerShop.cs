/*
 * Links a manufacturer to a shop: the row is nothing but its two-column key, and each setter
 * raises change events around a real change.
 */
using System.ComponentModel;
using System.Linq.Expressions;

namespace ZALTALOR.Model.Prestashop
{
	[global::LinqToDB.Mapping.TableAttribute]
	public class PsManufacturerShop : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private uint _idManufacturer;
		/// <summary>
		/// Both columns form the key and neither is an identity, so a new link needs both set; a
		/// duplicate pair clashes with the existing row's key.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_idManufacturer", Name="id_manufacturer", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public uint IDManufacturer
		{
			get
			{
				return this._idManufacturer;
			}
			set
			{
				// Equal uint values skip both events; assigning 7 twice fires them only the first
				// time.
				if ((this._idManufacturer != value))
				{
					this.SendPropertyChanging();
					this._idManufacturer = value;
					this.SendPropertyChanged("IDManufacturer");
				}
			}
		}

		private uint _idShop;

		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_idShop", Name="id_shop", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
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
		/// A fresh link has both IDs at 0, so setting either one to 0 raises no event.
		/// </summary>
		public PsManufacturerShop()
		{
		}

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			if ((PropertyChanging != null))
			{
				PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((PropertyChanged != null))
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		#region Static members
		/// <summary>
		/// Because these args are shared and have an empty name, Changing handlers cannot tell
		/// IDManufacturer from IDShop.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
		#endregion
	}
}
