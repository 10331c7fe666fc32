/*
 * Maps a per-language text row keyed by a language id together with a reassurance id, with change
 * notifications raised from each setter. Its id_reassurance column has the same name and type as
 * the identity key in PsReassurance. Setters compare, then notify before and after writing.
 */
using System;
using System.ComponentModel;
using LinqToDB.Mapping;
namespace ZALTALOR.Model.Prestashop
{
	[global::LinqToDB.Mapping.Table]
	public class PsReassuranceLang : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private uint _idLang;
		private uint _idReassurance;
		private string _text;

		/// <summary>
		/// Neither key column is an identity, so both ids must be set by the caller before a row is
		/// meaningful. The pair forms the key.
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

		[global::LinqToDB.Mapping.Column(Storage="_idReassurance", Name="id_reassurance", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false), global::System.Diagnostics.DebuggerNonUserCode]
		public uint IDReassurance
		{
			get
			{
				return _idReassurance;
			}
			set
			{
				if ((_idReassurance != value))
				{
					SendPropertyChanging();
					_idReassurance = value;
					SendPropertyChanged("IDReassurance");
				}
			}
		}

		/// <summary>
		/// The column is varchar(300). The setter stores any length it is given.
		/// </summary>
		[global::LinqToDB.Mapping.Column(Storage="_text", Name="text", DbType="varchar(300)", CanBeNull=false), global::System.Diagnostics.DebuggerNonUserCode]
		public string Text
		{
			get
			{
				return _text;
			}
			set
			{
				// String comparison is by contents, so reassigning identical text raises no
				// events.
				if ((_text != value))
				{
					SendPropertyChanging();
					_text = value;
					SendPropertyChanged("Text");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Listeners get the shared empty-name event args, so they cannot tell from the arguments
		/// which of the three properties is changing.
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
