/*
 * Maps rows of ps_fmm_registration_fields_lang to objects that report their own edits; each row
 * holds a field name for an id_fmm_registration_fields and id_lang pair. Each setter compares
 * first, then calls SendPropertyChanging, writes the field and calls SendPropertyChanged with its
 * own property name. Setting the same value twice therefore raises events only once.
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
	/// Table          : ps_fmm_registration_fields_lang.cs
	/// Class          : PsFMMRegistrationFieldsLang
	/// Base Class     : None
	/// Implements     : INotifyPropertyChanging, INotifyPropertyChanged
	/// Constructor    : None
	/// </summary>
	[Table]
	public partial class PsFMMRegistrationFieldsLang : INotifyPropertyChanging , INotifyPropertyChanged
	{

		#region Properties

		private UInt32 _id_fmm_registration_fields;
		/// <summary>
		/// Only this column carries PrimaryKey, so LinqToDB matches rows by it alone when updating
		/// or deleting an object, not by IdLang.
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
		
		private int _id_lang;
		[Column(Storage = "_id_lang", Name = "id_lang", DbType = "int"), NotNull, DebuggerNonUserCode]
		public int IdLang
		{
			get
			{
				return _id_lang;
			}
			set
			{
				if (_id_lang != value)
				{
					this.SendPropertyChanging();
					_id_lang = value;
					this.SendPropertyChanged("IdLang");
				}
			}
		}
		
		private string _field_name;
		/// <summary>
		/// Nullable column, so FieldName may be null. The string != check compares text, so null to
		/// null or equal text raises no events.
		/// </summary>
		[Column(Storage = "_field_name", Name = "field_name", DbType = "varchar(255)"), Nullable, DebuggerNonUserCode]
		public string FieldName
		{
			get
			{
				return _field_name;
			}
			set
			{
				if (_field_name != value)
				{
					this.SendPropertyChanging();
					_field_name = value;
					this.SendPropertyChanged("FieldName");
				}
			}
		}

		#endregion

		#region INotifyPropertyChanging Members
		static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		public event PropertyChangingEventHandler PropertyChanging;
		/// <summary>
		/// Handlers receive the same args object each time, and it does not name the property;
		/// PropertyChanged below does.
		/// </summary>
		protected virtual void SendPropertyChanging() { if (PropertyChanging != null) PropertyChanging(this, emptyChangingEventArgs); }
		#endregion

		#region INotifyPropertyChanged Members
		public event PropertyChangedEventHandler PropertyChanged;
		protected virtual void SendPropertyChanged(string propertyName)
		{
			// With no subscribers the event field is null and nothing is raised.
			if (PropertyChanged != null)
			{
			PropertyChanged( this, new PropertyChangedEventArgs(propertyName));
			}
		}
		#endregion

	}
}
