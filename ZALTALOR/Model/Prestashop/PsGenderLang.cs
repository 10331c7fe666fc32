/*
 * Maps a per-language gender name for LinqToDB. The row is keyed by gender id and language id
 * together, so each gender has at most one name per language. Setters fire PropertyChanging and
 * PropertyChanged only on real changes, in that order around the field write.
 */
using LinqToDB.Mapping;
using System.ComponentModel;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
	[Table]
	public class PsGenderLang : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private uint _idGender;
		private uint _idLang;
		private string _name;

		public PsGenderLang()
		{
		}

		/// <summary>
		/// One half of the composite key, together with IDLang; changing it on a loaded object
		/// points the object at a different row.
		/// </summary>
		[Column("id_gender", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false, Storage = "_idGender")]
		[DebuggerNonUserCode]
		public uint IDGender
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

		[Column("id_lang", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false, Storage = "_idLang")]
		[DebuggerNonUserCode]
		public uint IDLang
		{
			get
			{
				return _idLang;
			}
			set
			{
				if (_idLang != value)
				{
					SendPropertyChanging();

					_idLang = value;
					SendPropertyChanged("IDLang");
				}
			}
		}

		/// <summary>
		/// The setter uses ordinal string equality, so a change of case alone, such as "Mr" to
		/// "MR", counts as a change and raises both events.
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
