/*
 * Maps one row of a link table keyed by both id_shop and id_store for linq2db, and reports each
 * real property change to listeners. Each setter compares the new value with its backing field. It
 * raises PropertyChanging before storing the value and PropertyChanged with the property name
 * after, so a subscriber sees the old value first and the new one second. Assigning the same value
 * raises nothing.
 */
using System;
using ZALTALOR.Model.Prestashop;
using LinqToDB;
using LinqToDB.Mapping;
using System.Diagnostics;
using System.ComponentModel;

namespace ZALTALOR.Model.Prestashop
{
	[Table]
	public class PsStoreShop : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private uint _idShop;

		private uint _idStore;

		public PsStoreShop()
		{
		}

		/// <summary>
		/// IsPrimaryKey here and on IDStore together form a composite key, so a row is identified
		/// by the pair, e.g. shop 1 with store 3.
		/// </summary>
		[Column(Name = "id_shop", Storage = "_idShop", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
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

		[Column(Name = "id_store", Storage = "_idStore", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
		[DebuggerNonUserCode]
		public uint IDStore
		{
			get
			{
				return _idStore;
			}
			set
			{
				if (_idStore != value)
				{
					SendPropertyChanging();
					_idStore = value;
					SendPropertyChanged("IDStore");
				}
			}
		}
		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			if (this.PropertyChanging != null)
			{
				PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(String propertyName)
		{
			if (this.PropertyChanged != null) {
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
