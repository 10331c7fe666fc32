/*
 * Maps one row linking a module to a shop, keyed by the pair of their IDs, with a one-byte device
 * flag, and tells listeners before and after a property value changes. Each setter compares the
 * new value with the stored one. Only when they differ does it raise PropertyChanging, store the
 * value, then raise PropertyChanged with the property's name, so assigning the same value again
 * raises nothing.
 */
using LinqToDB.Mapping;
using System.ComponentModel;
using System.Diagnostics;

#pragma warning disable CS1591

namespace ZALTALOR.Model.Prestashop
{
	[global::LinqToDB.Mapping.TableAttribute()]
	public class PsModuleShop : System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		private sbyte _enableDevice;
		private uint _idModule;
		private uint _idShop;

		public PsModuleShop()
		{
		}

		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_enableDevice", Name = "enable_device", DbType = "tinyint(1)", CanBeNull = false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public sbyte EnableDevice
		{
			get { return _enableDevice; }
			set
			{
				if (_enableDevice != value)
				{
					this.SendPropertyChanging();
					_enableDevice = value;
					this.SendPropertyChanged("EnableDevice");
				}
			}
		}

		/// <summary>
		/// Both IDModule and IDShop are primary-key columns, so the pair, not either ID alone,
		/// identifies a row.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idModule", Name = "id_module", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public uint IDModule
		{
			get { return _idModule; }
			set
			{
				if (_idModule != value)
				{
					this.SendPropertyChanging();
					_idModule = value;
					this.SendPropertyChanged("IDModule");
				}
			}
		}

		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idShop", Name = "id_shop", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public uint IDShop
		{
			get { return _idShop; }
			set
			{
				if (_idShop != value)
				{
					this.SendPropertyChanging();
					_idShop = value;
					this.SendPropertyChanged("IDShop");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// The delegate is copied to a local before the null check, so a listener removed between
		/// the check and the call cannot leave a null delegate to invoke.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			PropertyChangingEventHandler handler = this.PropertyChanging;
			if ((handler != null))
			{
				handler(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if ((handler != null))
			{
				handler(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Shared by every PropertyChanging call, so handlers get an empty property name rather
		/// than the name of the property about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
	}
}

#pragma warning restore 1591
