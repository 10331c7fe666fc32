/*
 * Maps one row of the ps_customer_thread table to an object whose eleven column properties raise
 * change notifications. Each setter compares the new value with its backing field. Only when they
 * differ does it call SendPropertyChanging, store the value, then call SendPropertyChanged with
 * the property's name, so assigning an equal value raises nothing. The Column attributes tie each
 * property to its column name, SQL type, nullability and backing field, and id_customer_thread is
 * the identity primary key.
 */
using LinqToDB.Mapping;
using System;
using System.ComponentModel;
namespace ZALTALOR.Model.Prestashop
{
	/// <summary>
	/// Database table <i>ps_customer_thread</i>. 
	/// </summary>
	[Table()]
	public class PsCustomerThread : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private DateTime _dateAdd;    // datetime
		private DateTime _dateUpd;    // datetime
		private string   _email;      // varchar(128)
		private uint     _idContact;  // int unsigned
		/// <summary>
		/// Nullable because id_customer has no CanBeNull=false, and the same holds for id_order and
		/// id_product, so these three may hold null while the other ids always hold a number.
		/// </summary>
		private uint?    _idCustomer; // int unsigned
		private uint     _idCustomerThread; // int unsigned
		private uint     _idLang;     // int unsigned
		private uint?    _idOrder;    // int unsigned
		private uint?    _idProduct;  // int unsigned
		private uint     _idShop;     // int unsigned
		private string   _token;      // varchar(12)

		#region Columns mapping
		[Column("date_add", Storage="_dateAdd", CanBeNull=false, DbType="datetime")]
		public DateTime DateAdd { get { return _dateAdd; }
			// The changing event fires before the field is written, so its handlers still read the
			// old DateAdd; DateTime equality compares ticks only, so the same instant with a
			// different Kind counts as equal and raises no events.
			set { if (_dateAdd != value) { SendPropertyChanging(); _dateAdd = value;  SendPropertyChanged("DateAdd"); }}}

		[Column("date_upd", Storage="_dateUpd", CanBeNull=false, DbType="datetime")]
		public DateTime DateUpd { get { return _dateUpd; }
			set { if (_dateUpd != value) { SendPropertyChanging(); _dateUpd = value;  SendPropertyChanged("DateUpd"); }}}

		[Column("email", Storage="_email", CanBeNull=false, DbType="varchar(128)")]
		public string Email { get { return _email; }
			set { if (_email != value) { SendPropertyChanging(); _email = value;  SendPropertyChanged("Email"); }}}

		[Column("id_contact", Storage="_idContact", CanBeNull=false, DbType="int unsigned")]
		public uint IDContact { get { return _idContact; }
			set { if (_idContact != value) { SendPropertyChanging(); _idContact = value;  SendPropertyChanged("IDContact"); }}}

		[Column("id_customer", Storage="_idCustomer", DbType="int unsigned")]
		public uint? IDCustomer { get { return _idCustomer; }
			// Lifted comparison on uint?: going from null to 5 or from 5 to null raises both
			// events, while null to null raises none.
			set { if (_idCustomer != value) { SendPropertyChanging(); _idCustomer = value;  SendPropertyChanged("IDCustomer"); }}}

		[Column("id_customer_thread", Storage="_idCustomerThread", IsPrimaryKey=true, IsIdentity=true, CanBeNull=false, DbType="int unsigned")]
		public uint IDCustomerThread { get { return _idCustomerThread; }
			set { if (_idCustomerThread != value) { SendPropertyChanging(); _idCustomerThread = value;  SendPropertyChanged("IDCustomerThread"); }}}

		[Column("id_lang", Storage="_idLang", CanBeNull=false, DbType="int unsigned")]
		public uint IDLang { get { return _idLang; }
			set { if (_idLang != value) { SendPropertyChanging(); _idLang = value;  SendPropertyChanged("IDLang"); }}}

		[Column("id_order", Storage="_idOrder", DbType="int unsigned")]
		public uint? IDOrder { get { return _idOrder; }
			set { if (_idOrder != value) { SendPropertyChanging(); _idOrder = value;  SendPropertyChanged("IDOrder"); }}}

		[Column("id_product", Storage="_idProduct", DbType="int unsigned")]
		public uint? IDProduct { get { return _idProduct; }
			set { if (_idProduct != value) { SendPropertyChanging(); _idProduct = value;  SendPropertyChanged("IDProduct"); }}}

		[Column("id_shop", Storage="_idShop", CanBeNull=false, DbType="int unsigned")]
		public uint IDShop { get { return _idShop; }
			set { if (_idShop != value) { SendPropertyChanging(); _idShop = value;  SendPropertyChanged("IDShop"); }}}

		/// <summary>
		/// The only string column here without CanBeNull=false, so Token may be null while Email is
		/// declared non-null; the setter does not check the varchar(12) length.
		/// </summary>
		[Column("token", Storage="_token", DbType="varchar(12)")]
		public string Token { get { return _token; }
			set { if (_token != value) { SendPropertyChanging(); _token = value;  SendPropertyChanged("Token"); }}}
		#endregion

		#region INotifyPropertyChanging Members

		/// <summary>
		/// Occurs before a property value is changed.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Empty changing event args instance. Optimization to reduce number of argument instances.
		/// </summary>
		private static readonly PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Raises PropertyChanging with one shared args object whose property name is empty, so
		/// handlers learn that some property of this row is about to change but not which one.
		/// </summary>
		protected virtual void SendPropertyChanging() 
		{
			// Copying the delegate to a local means a handler removed between the null check and
			// the call cannot leave a null reference to invoke.
			var handler = PropertyChanging;
			if (handler != null)
				handler(this, emptyChangingEventArgs);
		}

		#endregion

		#region INotifyPropertyChanged Members

		/// <summary>
		/// Occurs after a property value is changed.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Each setter passes its name as a string literal, so renaming a property means updating
		/// that string too.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			var handler = PropertyChanged;

			if (handler != null)
				handler(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion
	}
}
