/*
 * Maps a gender row for LinqToDB: an identity id and a tinyint(1) type held as sbyte. Setters skip
 * unchanged values; otherwise they raise PropertyChanging, write the field, and raise
 * PropertyChanged with the property name.
 */
using LinqToDB.Mapping;
using System.ComponentModel;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
	[Table]
	public class PsGender : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private int _idGender;
		private sbyte _type;

		public PsGender()
		{
		}

		/// <summary>
		/// Identity key: LinqToDB leaves its value to the database on insert.
		/// </summary>
		[Column("id_gender", DbType = "int", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false, Storage = "_idGender")]
		[DebuggerNonUserCode]
		public int IDGender
		{
			get
			{
				return _idGender;
			}
			set
			{
				if (_idGender != value)
				{
					SendPropertyChanging();

					_idGender = value;
					SendPropertyChanged("IDGender");
				}
			}
		}

		/// <summary>
		/// The setter accepts any sbyte from -128 to 127; it does not restrict Type to 0 or 1.
		/// </summary>
		[Column("type", DbType = "tinyint(1)", CanBeNull = false, Storage = "_type")]
		[DebuggerNonUserCode]
		public sbyte Type
		{
			get
			{
				return _type;
			}
			set
			{
				if (_type != value)
				{
					SendPropertyChanging();
					_type = value;
					SendPropertyChanged("Type");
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
				// Shared empty-name args, so handlers cannot tell which property is changing.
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
