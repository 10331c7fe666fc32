/*
 * Maps rows of ps_fmm_registration_userdata to objects that report edits; each row is keyed by
 * value_id and holds a text Value tied to a customer and a registration field. Every setter
 * compares with the stored value, then raises PropertyChanging, assigns, and raises
 * PropertyChanged with the property's name. An equal value raises nothing.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB;
using LinqToDB.Linq;
using LinqToDB.Mapping;
using LinqToDB.DataProvider;




namespace ZALTALOR.Model.Prestashop {
	/// <summary>
	/// Database       : 
	/// Schema         : 
	/// Table          : ps_fmm_registration_userdata.cs
	/// Class          : PsFMMRegistrationUserdata
	/// Base Class     : None
	/// Implements     : INotifyPropertyChanging, INotifyPropertyChanged
	/// Constructor    : None
	/// ID             : ValueId
	/// </summary>
	[Table]
	public partial class PsFMMRegistrationUserdata : INotifyPropertyChanging , INotifyPropertyChanged
	{

		#region Properties

		private UInt32 _value_id;
		[Column(Storage = "_value_id", Name = "value_id", DbType = "int"), PrimaryKey, NotNull, DebuggerNonUserCode]
		public UInt32 ValueId
		{
			get
			{
				return _value_id;
			}
			set
			{
				if (_value_id != value)
				{
					this.SendPropertyChanging();
					_value_id = value;
					this.SendPropertyChanged("ValueId");
				}
			}
		}
		
		/// <summary>
		/// The C# name and the column differ: IdFmmRegistrationFields is stored in id_custom_field.
		/// LINQ queries use the property, while raw SQL must use id_custom_field.
		/// </summary>
		private UInt32 _id_custom_field;
		[Column(Storage = "_id_custom_field", Name = "id_custom_field", DbType = "int"), NotNull, DebuggerNonUserCode]
		public UInt32 IdFmmRegistrationFields
		{
			get
			{
				return _id_custom_field;
			}
			set
			{
				if (_id_custom_field != value)
				{
					this.SendPropertyChanging();
					_id_custom_field = value;
					// The event names the property, IdFmmRegistrationFields, not the column.
					this.SendPropertyChanged("IdFmmRegistrationFields");
				}
			}
		}
		
		private UInt32 _id_customer;
		[Column(Storage = "_id_customer", Name = "id_customer", DbType = "int"), NotNull, DebuggerNonUserCode]
		public UInt32 IdCustomer
		{
			get
			{
				return _id_customer;
			}
			set
			{
				if (_id_customer != value)
				{
					this.SendPropertyChanging();
					_id_customer = value;
					this.SendPropertyChanged("IdCustomer");
				}
			}
		}
		
		private string _value;
		/// <summary>
		/// Mapped as mediumtext and Nullable, so Value may hold long text or null. String !=
		/// compares content, so assigning an equal string raises no events.
		/// </summary>
		[Column(Storage = "_value", Name = "value", DbType = "mediumtext"), Nullable, DebuggerNonUserCode]
		public string Value
		{
            get { return _value; }
            set
            {
                if (_value != value)
                {
                    this.SendPropertyChanging();
                    _value = value;
                    this.SendPropertyChanged("Value");
                }
            }
		}

		#endregion

		#region INotifyPropertyChanging Members
		static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		public event PropertyChangingEventHandler PropertyChanging;
		/// <summary>
		/// One static args object is shared by every instance and every property, so it carries no
		/// property name.
		/// </summary>
		protected virtual void SendPropertyChanging() { if (PropertyChanging != null) PropertyChanging(this, emptyChangingEventArgs); }
		#endregion

		#region INotifyPropertyChanged Members
		public event PropertyChangedEventHandler PropertyChanged;
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
			PropertyChanged( this, new PropertyChangedEventArgs(propertyName));
			}
		}
		#endregion

	}
}
