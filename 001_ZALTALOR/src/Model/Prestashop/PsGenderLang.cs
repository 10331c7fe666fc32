using LinqToDB.Mapping;
using System.ComponentModel;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
	/// <summary>
	/// The name of one gender in one language. The key is gender plus language, so each gender has
	/// at most one name per language.
	/// </summary>
	[Table]
	public class PsGenderLang : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private uint _idgEnder;
		private uint _idlAng;
		private string _name;

		public PsGenderLang()
		{
		}

		/// <summary>
		/// Unsigned here, while PsGender.IDGender is a signed int, so comparisons between them need
		/// a conversion.
		/// </summary>
		[Column("id_gender", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false, Storage = "_idgEnder")]
		[DebuggerNonUserCode]
		public uint IDGender
		{
			get
			{
				return _idgEnder;
			}
			set
			{
				if (_idgEnder != value)
				{
					SendPropertyChanging();

					_idgEnder = value;
					SendPropertyChanged("IDGender");
				}
			}
		}

		[Column("id_lang", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false, Storage = "_idlAng")]
		[DebuggerNonUserCode]
		public uint IDLang
		{
			get
			{
				return _idlAng;
			}
			set
			{
				if (_idlAng != value)
				{
					SendPropertyChanging();

					_idlAng = value;
					SendPropertyChanged("IDLang");
				}
			}
		}

		/// <summary>
		/// varchar(20): names longer than 20 characters do not fit the column.
		/// </summary>
		[Column("name", DbType = "varchar(20)", CanBeNull = false, Storage = "_name")]
		[DebuggerNonUserCode]
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				// Ordinal comparison. null and "" differ, and so do names that differ only in
				// case.
				if (!(_name == value))
				{
					SendPropertyChanging();
					_name = value;
					SendPropertyChanged("Name");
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
