/*
 * Maps a per-language name row whose key is the pair of a language id and a quick-access id, with
 * change notifications raised from each setter. Its id_quick_access column has the same name and
 * type as the identity key in PsQuickAccess. The setters never touch the database; they only
 * update fields and signal listeners.
 */
using System;
using System.ComponentModel;
using LinqToDB.Mapping;
namespace ZALTALOR.Model.Prestashop
{
	[global::LinqToDB.Mapping.Table]
	public class PsQuickAccessLang : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private uint _idLang;
		private uint _idQuickAccess;
		private string _name;

		/// <summary>
		/// IDLang and IDQuickAccess are both marked IsPrimaryKey, so a row is identified by the
		/// pair. Rows with one quick-access id and two different language ids are two distinct
		/// rows.
		/// </summary>
		[global::LinqToDB.Mapping.Column(Storage="_idLang", Name="id_lang", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false), global::System.Diagnostics.DebuggerNonUserCode]
		public uint IDLang
		{
			get
			{
				return _idLang;
			}
			set
			{
				if ((_idLang != value))
				{
					SendPropertyChanging();
					_idLang = value;
					SendPropertyChanged("IDLang");
				}
			}
		}

		[global::LinqToDB.Mapping.Column(Storage="_idQuickAccess", Name="id_quick_access", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false), global::System.Diagnostics.DebuggerNonUserCode]
		public uint IDQuickAccess
		{
			get
			{
				return _idQuickAccess;
			}
			set
			{
				if ((_idQuickAccess != value))
				{
					SendPropertyChanging();
					_idQuickAccess = value;
					SendPropertyChanged("IDQuickAccess");
				}
			}
		}

		/// <summary>
		/// The column is varchar(32). The setter does not check length, so it accepts a string of
		/// any length.
		/// </summary>
		[global::LinqToDB.Mapping.Column(Storage="_name", Name="name", DbType="varchar(32)", CanBeNull=false), global::System.Diagnostics.DebuggerNonUserCode]
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				// String inequality compares contents. Assigning a separate string object with the
				// same characters raises no events.
				if ((_name != value))
				{
					SendPropertyChanging();
					_name = value;
					SendPropertyChanged("Name");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// This runs before the field is written, so a PropertyChanging handler that reads the
		/// property still sees the old value.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((PropertyChanging != null))
				PropertyChanging(this, emptyChangingEventArgs);
		}
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((PropertyChanged != null))
				PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
		}

		private static readonly global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs("");
	}
}
