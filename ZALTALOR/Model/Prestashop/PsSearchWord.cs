/*
 * Maps one row of a search-word table to an object whose four properties bind, through LinqToDB
 * column attributes, to id_lang, id_shop, id_word and word. Every setter compares the new value
 * with the stored field and, only when they differ, raises PropertyChanging, stores the value,
 * then raises PropertyChanged with the property name. Listeners therefore see the old value during
 * PropertyChanging and the new one during PropertyChanged.
 */
using System.Data;
using System.Diagnostics;
using System.ComponentModel;
using LinqToDB;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
	[global::LinqToDB.Mapping.TableAttribute]
	public class PsSearchWord: INotifyPropertyChanging, INotifyPropertyChanged
	{
		private uint _idLang;
		private uint _idShop;
		private uint _idWord;
		private string _word;
		/// <summary>
		/// A new instance holds 0 in each id and null in Word until they are set, even though the
		/// word column is declared non-null.
		/// </summary>
		public PsSearchWord()
		{
		}
		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idLang", Name = "id_lang", DbType = "int unsigned", CanBeNull = false)]
		[DebuggerNonUserCode()]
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
		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idShop", Name = "id_shop", DbType = "int unsigned", CanBeNull = false)]
		[DebuggerNonUserCode()]
		public uint IDShop
		{
			get
			{
				return _idShop;
			}
			set
			{
				if ((_idShop != value))
				{
					SendPropertyChanging();
					_idShop = value;
					SendPropertyChanged("IDShop");
				}
			}
		}
		/// <summary>
		/// Identity primary key, so the database assigns the value when a row is inserted.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idWord", Name = "id_word", DbType = "int unsigned", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
		[DebuggerNonUserCode()]
		public uint IDWord
		{
			get
			{
				return _idWord;
			}
			set
			{
				if ((_idWord != value))
				{
					SendPropertyChanging();
					_idWord = value;
					SendPropertyChanged("IDWord");
				}
			}
		}
		/// <summary>
		/// The setter does no length check; the 15-character limit of varchar(15) is left to the
		/// database.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_word", Name = "word", DbType = "varchar(15)", CanBeNull = false)]
		[DebuggerNonUserCode()]
		public string Word
		{
			get
			{
				return _word;
			}
			set
			{
				if ((_word != value))
				{
					SendPropertyChanging();
					_word = value;
					SendPropertyChanged("Word");
				}
			}
		}
		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;
		protected virtual void SendPropertyChanging()
		{
			// Copying the handler to a local before the null test stops a subscriber that
			// unsubscribes on another thread from turning the invoke into a call on null.
			var local = PropertyChanging;
			if ((local != null))
			{
				local.Invoke(this, emptyChangingEventArgs);
			}
		}
		protected virtual void SendPropertyChanged(string propertyName)
		{
			var local = PropertyChanged;
			if ((local != null))
			{
				local.Invoke(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
	}
}
