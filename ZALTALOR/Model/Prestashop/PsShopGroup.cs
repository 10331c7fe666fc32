/*
 * Maps a shop-group row: a signed int identity key, a name, and five tinyint(1) columns held as
 * sbyte. Each setter follows the same sequence: compare, raise PropertyChanging, assign the field,
 * raise PropertyChanged with the property's name. Handlers run synchronously inside the setter, so
 * an exception from a PropertyChanging handler leaves the field unchanged, while one from a
 * PropertyChanged handler escapes after the field is already updated.
 */
using System.Data;
using System.Diagnostics;
using System.ComponentModel;
using LinqToDB;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
	[global::LinqToDB.Mapping.TableAttribute]
	public class PsShopGroup: INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// The five sbyte fields accept any value from -128 to 127; nothing here limits them to 0
		/// and 1.
		/// </summary>
		private sbyte _active;
		private sbyte _deleted;
		private int _idShopGroup;
		private string _name;
		private sbyte _shareCustomer;
		private sbyte _shareOrder;
		private sbyte _shareStock;
		public PsShopGroup()
		{
		}
		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_active", Name = "active", DbType = "tinyint(1)", CanBeNull = false)]
		[DebuggerNonUserCode()]
		public sbyte Active
		{
			get
			{
				return _active;
			}
			set
			{
				if ((_active != value))
				{
					SendPropertyChanging();
					_active = value;
					SendPropertyChanged("Active");
				}
			}
		}
		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_deleted", Name = "deleted", DbType = "tinyint(1)", CanBeNull = false)]
		[DebuggerNonUserCode()]
		public sbyte Deleted
		{
			get
			{
				return _deleted;
			}
			set
			{
				if ((_deleted != value))
				{
					SendPropertyChanging();
					_deleted = value;
					SendPropertyChanged("Deleted");
				}
			}
		}
		/// <summary>
		/// Signed int identity key: the database assigns the value on insert, and a new instance
		/// holds 0.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idShopGroup", Name = "id_shop_group", DbType = "int", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
		[DebuggerNonUserCode()]
		public int IDShopGroup
		{
			get
			{
				return _idShopGroup;
			}
			set
			{
				if ((_idShopGroup != value))
				{
					SendPropertyChanging();
					_idShopGroup = value;
					SendPropertyChanged("IDShopGroup");
				}
			}
		}
		/// <summary>
		/// Name is null on a new instance; the varchar(64) limit and the non-null rule are declared
		/// for the mapping only and the setter checks neither.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_name", Name = "name", DbType = "varchar(64)", CanBeNull = false)]
		[DebuggerNonUserCode()]
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				if ((_name != value))
				{
					SendPropertyChanging();
					_name = value;
					SendPropertyChanged("Name");
				}
			}
		}
		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_shareCustomer", Name = "share_customer", DbType = "tinyint(1)", CanBeNull = false)]
		[DebuggerNonUserCode()]
		public sbyte ShareCustomer
		{
			get
			{
				return _shareCustomer;
			}
			set
			{
				if ((_shareCustomer != value))
				{
					SendPropertyChanging();
					_shareCustomer = value;
					SendPropertyChanged("ShareCustomer");
				}
			}
		}
		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_shareOrder", Name = "share_order", DbType = "tinyint(1)", CanBeNull = false)]
		[DebuggerNonUserCode()]
		public sbyte ShareOrder
		{
			get
			{
				return _shareOrder;
			}
			set
			{
				if ((_shareOrder != value))
				{
					SendPropertyChanging();
					_shareOrder = value;
					SendPropertyChanged("ShareOrder");
				}
			}
		}
		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_shareStock", Name = "share_stock", DbType = "tinyint(1)", CanBeNull = false)]
		[DebuggerNonUserCode()]
		public sbyte ShareStock
		{
			get
			{
				return _shareStock;
			}
			set
			{
				if ((_shareStock != value))
				{
					SendPropertyChanging();
					_shareStock = value;
					SendPropertyChanged("ShareStock");
				}
			}
		}
		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Virtual, so a subclass can replace how change notices are raised for all seven
		/// properties at once.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			var local = PropertyChanging;
			if ((local != null))
			{
				local.Invoke(this, emptyChangingEventArgs);
			}
		}
		protected virtual void SendPropertyChanged(string propertyName)
		{
			var local = PropertyChanged;
			if ((local != null))
			{
				local.Invoke(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		/// <summary>
		/// Shared by every instance, so each PropertyChanging notice carries this same empty
		/// property name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
	}
}
