/*
 * Maps a row of ps_tag for LinqToDB: a generated tag id, a language id and a name of up to 32
 * characters. Setters notify listeners only for real changes, raising PropertyChanging before and
 * PropertyChanged after the field is written.
 */
using LinqToDB.Mapping;
using System;
using System.ComponentModel;
using LinqToDB;
using LinqToDB.Data;

namespace ZALTALOR.Model.Prestashop
{
	[Table("ps_tag")]
	public class PsTag : INotifyPropertyChanging, INotifyPropertyChanged
	{
		public PsTag()
		{
		}
		
		#region IDLang

		uint _idLang;
		
		/// <summary>
		/// A required column that is not part of the key, so two rows may carry the same language
		/// id.
		/// </summary>
		[Column("id_lang", Storage="_idLang", DbType="int unsigned", CanBeNull=false)]
		[System.Diagnostics.DebuggerNonUserCode]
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
		
		#endregion
		
		#region IDTag

		uint _idTag;
		
		/// <summary>
		/// The sole key column, and an identity, so the database generates it on insert. A value
		/// assigned here matters for locating an existing row by key.
		/// </summary>
		[Column("id_tag", Storage="_idTag", DbType="int unsigned", IsPrimaryKey=true, IsIdentity=true, CanBeNull=false)]
		[System.Diagnostics.DebuggerNonUserCode]
		public uint IDTag
		{
			get
			{
				return _idTag;
			}
			set
			{
                if (_idTag != value)
				{
					SendPropertyChanging();
					_idTag = value;
					SendPropertyChanged("IDTag");
				}
			}
		}
		
		#endregion
		
		#region Name

		string _name;
		
		[Column("name", Storage="_name", DbType="varchar(32)", CanBeNull=false)]
		[System.Diagnostics.DebuggerNonUserCode]
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
                // An unchanged name, including null replaced by null, returns without raising
                // either event.
                if (_name != value)
				{
					SendPropertyChanging();
					_name = value;
					SendPropertyChanged("Name");
				}
			}
		}
		
		#endregion
		
		public event PropertyChangingEventHandler  PropertyChanging;
		public event PropertyChangedEventHandler   PropertyChanged;

        protected virtual void SendPropertyChanging()
		{
            if (PropertyChanging != null)
                PropertyChanging(this, emptyChangingEventArgs);
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
}
