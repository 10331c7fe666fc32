/*
 * Maps rows of ps_fmm_registration_fields_shop, pairing an id_fmm_registration_fields key with an
 * id_shop, to objects that notify listeners of edits. Setters raise PropertyChanging, write the
 * backing field, then raise PropertyChanged naming the property. They skip all three steps when
 * the new value equals the old one.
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
	/// Table          : ps_fmm_registration_fields_shop.cs
	/// Class          : PsFMMRegistrationFieldsShop
	/// Base Class     : None
	/// Implements     : INotifyPropertyChanging, INotifyPropertyChanged
	/// Constructor    : None
	/// </summary>
	[Table]
	public partial class PsFMMRegistrationFieldsShop : INotifyPropertyChanging , INotifyPropertyChanged
	{

		#region Properties

		private UInt32 _id_fmm_registration_fields;
		/// <summary>
		/// DebuggerNonUserCode lets the debugger step over these accessors.
		/// </summary>
		[Column(Storage = "_id_fmm_registration_fields", Name = "id_fmm_registration_fields", DbType = "int"), PrimaryKey, NotNull, DebuggerNonUserCode]
		public UInt32 IdFmmRegistrationFields
		{
			get
			{
				return _id_fmm_registration_fields;
			}
			set
			{
				if (_id_fmm_registration_fields != value)
				{
					this.SendPropertyChanging();
					_id_fmm_registration_fields = value;
					this.SendPropertyChanged("IdFmmRegistrationFields");
				}
			}
		}
		
		private int _id_shop;
		/// <summary>
		/// Example: IdShop at 1 set to 2 raises PropertyChanging, stores 2, then raises
		/// PropertyChanged with "IdShop"; setting 2 again raises nothing.
		/// </summary>
		[Column(Storage = "_id_shop", Name = "id_shop", DbType = "int"), NotNull, DebuggerNonUserCode]
		public int IdShop
		{
			get
			{
				return _id_shop;
			}
			set
			{
				if (_id_shop != value)
				{
					this.SendPropertyChanging();
					_id_shop = value;
					this.SendPropertyChanged("IdShop");
				}
			}
		}

		#endregion

		#region INotifyPropertyChanging Members
		static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		public event PropertyChangingEventHandler PropertyChanging;
		protected virtual void SendPropertyChanging() { if (PropertyChanging != null) PropertyChanging(this, emptyChangingEventArgs); }
		#endregion

		#region INotifyPropertyChanged Members
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Virtual so a subclass can hook or replace notifications; every setter in the class
		/// funnels through this method and SendPropertyChanging.
		/// </summary>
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
