/*
 * Maps a priority row whose primary key combines id_product with the identity column
 * id_specific_price_priority, holding a varchar(80) priority string. Both ids are signed ints.
 * Setters raise change events only when the value actually changes.
 */
using System.Data;
using System.Diagnostics;
using System.ComponentModel;
using LinqToDB;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
	[global::LinqToDB.Mapping.TableAttribute]
	public class PsSpecificPricePriority: INotifyPropertyChanging, INotifyPropertyChanged
	{
		private int _idProduct;
		private int _idSpecificPricePriority;
		private string _priority;
		public PsSpecificPricePriority()
		{
		}
		/// <summary>
		/// Key column the caller must set; only the other key column is an identity.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idProduct", Name = "id_product", DbType = "int", IsPrimaryKey = true, CanBeNull = false)]
		[DebuggerNonUserCode()]
		public int IDProduct
		{
			get
			{
				return _idProduct;
			}
			set
			{
				if ((_idProduct != value))
				{
					SendPropertyChanging();
					_idProduct = value;
					SendPropertyChanged("IDProduct");
				}
			}
		}
		/// <summary>
		/// Identity part of the composite key, assigned by the database on insert; a new instance
		/// holds 0.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idSpecificPricePriority", Name = "id_specific_price_priority", DbType = "int", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
		[DebuggerNonUserCode()]
		public int IDSpecificPricePriority
		{
			get
			{
				return _idSpecificPricePriority;
			}
			set
			{
				if ((_idSpecificPricePriority != value))
				{
					SendPropertyChanging();
					_idSpecificPricePriority = value;
					SendPropertyChanged("IDSpecificPricePriority");
				}
			}
		}
		/// <summary>
		/// Stored as one string of up to 80 characters; the setter keeps it as given, without
		/// parsing or a length check.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_priority", Name = "priority", DbType = "varchar(80)", CanBeNull = false)]
		[DebuggerNonUserCode()]
		public string Priority
		{
			get
			{
				return _priority;
			}
			set
			{
				if ((_priority != value))
				{
					SendPropertyChanging();
					_priority = value;
					SendPropertyChanged("Priority");
				}
			}
		}
		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;
		protected virtual void SendPropertyChanging()
		{
			var local = PropertyChanging;
			if ((local != null))
			{
				// Passes the same shared static args for every property.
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
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
	}
}
