/*
 * Maps the link between an employee and a shop for LinqToDB. Both ids form a composite primary
 * key, so each row stands for one employee–shop pair. Setters raise PropertyChanging, store the
 * value and raise PropertyChanged only when the value actually changes.
 */
using LinqToDB.Mapping;
using System.ComponentModel;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
	[Table]
	public class PsEmployeeShop : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private uint _idEmployee;
		private uint _idShop;

		public PsEmployeeShop()
		{
		}

		/// <summary>
		/// One half of the composite key, together with IDShop; changing it on a loaded object
		/// changes which row the object identifies.
		/// </summary>
		[Column("id_employee", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false, Storage = "_idEmployee")]
		[DebuggerNonUserCode]
		public uint IDEmployee
		{
			get
			{
				return _idEmployee;
			}
			set
			{
				if (_idEmployee != value)
				{
					SendPropertyChanging();

					_idEmployee = value;
					SendPropertyChanged("IDEmployee");
				}
			}
		}

		[Column("id_shop", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false, Storage = "_idShop")]
		[DebuggerNonUserCode]
		public uint IDShop
		{
			get
			{
				return _idShop;
			}
			set
			{
				if (_idShop != value)
				{
					SendPropertyChanging();

					_idShop = value;
					SendPropertyChanged("IDShop");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

		protected virtual void SendPropertyChanging()
		{
			PropertyChangingEventHandler propertyChanging = PropertyChanging;
			if (propertyChanging != null)
			{
				// Passes the shared empty-name args, so handlers learn only that some property of
				// this object is changing.
				propertyChanging(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler propertyChanged = PropertyChanged;
			if (propertyChanged != null)
			{
				propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
