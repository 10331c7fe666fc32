/*
 * Maps a per-language row with a button name and a title to a LinqToDB table and raises change
 * notifications around each real value change. Setters compare first, so assigning an equal value
 * fires nothing; otherwise they fire Changing, store the value, then fire Changed with their own
 * property name.
 */
using LinqToDB.Mapping;
using System.ComponentModel;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
	[Table]
	public class PsGardeniaBalanceLang: INotifyPropertyChanging, INotifyPropertyChanged
	{
		#region 
		private string _buttonName;
		private uint _idLang;
		private string _title;

		/// <summary>
		/// Storage points LinqToDB at the backing field, so materialized values bypass the setter
		/// and its events.
		/// </summary>
		[Column(Name = "button_name", Storage = "_buttonName", DbType = "varchar(255)")]
		[DebuggerNonUserCode]
		public string ButtonName
		{
			get => _buttonName;
			set
			{
				if (_buttonName != value)
				{
					SendPropertyChanging();
					_buttonName = value;
					SendPropertyChanged("ButtonName");
				}
			}
		}

		/// <summary>
		/// IDLang is the only key column here, so the mapping identifies a row by its language
		/// value alone.
		/// </summary>
		[Column(Name = "id_lang", Storage = "_idLang", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
		[DebuggerNonUserCode]
		public uint IDLang
		{
			get => _idLang;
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

		[Column(Name = "title", Storage = "_title", DbType = "varchar(255)")]
		[DebuggerNonUserCode]
		public string Title
		{
			get => _title;
			set
			{
				if (_title != value)
				{
					SendPropertyChanging();
					_title = value;
					SendPropertyChanged("Title");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;
		#endregion
		protected virtual void SendPropertyChanging()
		{
			// The local copy keeps the null check and the call on the same handler list if a
			// subscriber detaches in between.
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
		/// <summary>
		/// One instance is shared by all objects and calls, so raising Changing allocates nothing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
	}
}
