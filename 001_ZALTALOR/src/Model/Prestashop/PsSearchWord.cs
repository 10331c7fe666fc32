using System.Data;
using System.Diagnostics;
using System.ComponentModel;
using LinqToDB;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
	/// <summary>
	/// With no Name given, linq2db maps this class to the table named after the class, so renaming
	/// the class changes which table is read and written.
	/// </summary>
	[global::LinqToDB.Mapping.TableAttribute]
	public class PsSearchWord: INotifyPropertyChanging, INotifyPropertyChanged
	{
		private uint _idlAng;
		private uint _idsHop;
		private uint _idwOrd;
		private string _word;
		public PsSearchWord()
		{
		}
		/// <summary>
		/// Storage names the field that linq2db fills directly when loading rows. This skips the
		/// setter and its events, and the string must match the field name exactly.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idlAng", Name = "id_lang", DbType = "int unsigned", CanBeNull = false)]
		[DebuggerNonUserCode()]
		public uint IDLang
		{
			get
			{
				return _idlAng;
			}
			set
			{
				if ((_idlAng != value))
				{
					SendPropertyChanging();
					_idlAng = value;
					SendPropertyChanged("IDLang");
				}
			}
		}
		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idsHop", Name = "id_shop", DbType = "int unsigned", CanBeNull = false)]
		[DebuggerNonUserCode()]
		public uint IDShop
		{
			get
			{
				return _idsHop;
			}
			set
			{
				if ((_idsHop != value))
				{
					SendPropertyChanging();
					_idsHop = value;
					SendPropertyChanged("IDShop");
				}
			}
		}
		/// <summary>
		/// This is an identity key: the database assigns it on insert, so a value set here before
		/// inserting is not written.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idwOrd", Name = "id_word", DbType = "int unsigned", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
		[DebuggerNonUserCode()]
		public uint IDWord
		{
			get
			{
				return _idwOrd;
			}
			set
			{
				if ((_idwOrd != value))
				{
					SendPropertyChanging();
					_idwOrd = value;
					SendPropertyChanged("IDWord");
				}
			}
		}
		/// <summary>
		/// The column holds at most 15 characters. Nothing here checks length.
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
				// String != compares text rather than references, so assigning equal text from
				// another instance raises no events.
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
