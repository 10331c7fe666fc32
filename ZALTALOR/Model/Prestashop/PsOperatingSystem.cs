/*
 * Maps an operating-system row with a database-generated ID and an optional name. Each property
 * update is wrapped in change notifications, and an update is skipped when the value is unchanged.
 */
using LinqToDB.Mapping;
using System.ComponentModel;
using System.Diagnostics;

#pragma warning disable CS1591

namespace ZALTALOR.Model.Prestashop
{
	[global::LinqToDB.Mapping.TableAttribute()]
	public class PsOperatingSystem : System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		private uint _idOperatingSystem;
		private string _name;

		public PsOperatingSystem()
		{
		}

		/// <summary>
		/// Marked as identity, so the database assigns this value on insert; CanBeNull = false
		/// matches the non-nullable uint.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idOperatingSystem", Name = "id_operating_system", DbType = "int unsigned", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public uint IDOperatingSystem
		{
			get { return _idOperatingSystem; }
			set
			{
				if (_idOperatingSystem != value)
				{
					this.SendPropertyChanging();
					_idOperatingSystem = value;
					this.SendPropertyChanged("IDOperatingSystem");
				}
			}
		}

		/// <summary>
		/// Without CanBeNull = false the column may hold null. The string setter compares by
		/// content, so assigning an equal string raises no events, and the setter does not check
		/// the varchar(64) length.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_name", Name = "name", DbType = "varchar(64)")]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string Name
		{
			get { return _name; }
			set
			{
				if ((_name != value))
				{
					this.SendPropertyChanging();
					_name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Runs before the field is written, so handlers can still read the old value from the
		/// instance.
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
		/// One static args object serves every PropertyChanging call, so listeners learn that
		/// something is changing but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
	}
}

#pragma warning restore 1591
