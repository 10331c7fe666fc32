/*
 * Maps a per-language value row for a setting to a LinqToDB table, keyed by the setting id and a
 * language id. Each setter compares first and, on a real change, raises PropertyChanging, stores,
 * then raises PropertyChanged with its own name.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
	[Table]
	public class PsConfigurationLang: INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private System.Nullable<System.DateTime> _dateUpd;

		private uint _idConfiguration;

		private uint _idLang;

		private string _value;

		public PsConfigurationLang()
		{
		}

		/// <summary>
		/// Nullable here. Setting a date on a row that had none raises both events, as does
		/// clearing it back to null.
		/// </summary>
		[Column(Storage="_dateUpd", Name="date_upd", DbType="datetime")]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public System.Nullable<System.DateTime> DateUpd
		{
			get
			{
				return this._dateUpd;
			}
			set
			{
				if ((this._dateUpd != value))
				{
					this.SendPropertyChanging();
					this._dateUpd = value;
					this.SendPropertyChanged("DateUpd");
				}
			}
		}

		/// <summary>
		/// Forms the key together with IDLang, so setting 7 may have one row for language 1 and
		/// another for language 2. Neither part is generated, so the caller supplies both values.
		/// </summary>
		[Column(Storage="_idConfiguration", Name="id_configuration", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public uint IDConfiguration
		{
			get
			{
				return this._idConfiguration;
			}
			set
			{
				if ((this._idConfiguration != value))
				{
					this.SendPropertyChanging();
					this._idConfiguration = value;
					this.SendPropertyChanged("IDConfiguration");
				}
			}
		}

		[Column(Storage="_idLang", Name="id_lang", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public uint IDLang
		{
			get
			{
				return this._idLang;
			}
			set
			{
				if ((this._idLang != value))
				{
					this.SendPropertyChanging();
					this._idLang = value;
					this.SendPropertyChanged("IDLang");
				}
			}
		}

		[Column(Storage="_value", Name="value", DbType="text")]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string Value
		{
			get
			{
				return this._value;
			}
			set
			{
				if ((this._value != value))
				{
					this.SendPropertyChanging();
					this._value = value;
					this.SendPropertyChanged("Value");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Listeners get an empty property name and must treat it as any property being about to
		/// change.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			PropertyChangingEventHandler handler = this.PropertyChanging;
			if ((handler != null))
			{
				handler(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(String propertyName)
		{
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if ((handler != null))
			{
				handler(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
