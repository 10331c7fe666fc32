/*
 * Maps rows of the ps_fmm_registration_fields table to objects through LinqToDB attributes,
 * exposing only the key column. The IdFmmRegistrationFields setter raises PropertyChanging and
 * then PropertyChanged around the field write. It raises them only when the value actually
 * differs, so bound views see each real change exactly once.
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
	/// Table          : ps_fmm_registration_fields.cs
	/// Class          : PsFMMRegistrationFields
	/// Base Class     : None
	/// Implements     : INotifyPropertyChanging, INotifyPropertyChanged
	/// Constructor    : None
	/// ID             : IdFmmRegistrationFields
	/// </summary>
	[Table]
	public partial class PsFMMRegistrationFields : INotifyPropertyChanging , INotifyPropertyChanged
	{

		#region Properties

		private UInt32 _id_fmm_registration_fields;
		/// <summary>
		/// Storage names the backing field, so LinqToDB reads and writes
		/// _id_fmm_registration_fields directly and rows it loads raise no events. The column is
		/// the primary key and is marked NotNull.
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

		#endregion

		#region INotifyPropertyChanging Members
		static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		public event PropertyChangingEventHandler PropertyChanging;
		/// <summary>
		/// Reuses one static args object for every changing event, so handlers learn which object
		/// is changing but not which property.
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
