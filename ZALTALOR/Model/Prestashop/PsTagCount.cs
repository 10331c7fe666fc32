/*
 * Maps a row of ps_tag_count for LinqToDB, holding a counter together with group, language, shop
 * and tag ids. Each setter checks for a real change, then raises PropertyChanging, writes its
 * field and raises PropertyChanged with its name. The primary key is only id_group plus id_tag;
 * id_lang and id_shop are ordinary columns that do not distinguish rows.
 */
using LinqToDB.Mapping;
using System;
using System.ComponentModel;
using LinqToDB;
using LinqToDB.Data;

namespace ZALTALOR.Model.Prestashop
{
	[Table("ps_tag_count")]
    public class PsTagCount : INotifyPropertyChanging, INotifyPropertyChanged
	{
		public PsTagCount()
		{
		}
		
		#region Counter

		uint _counter;
		
		/// <summary>
		/// Unsigned, so it cannot hold a negative count. In unchecked code, decrementing 0 wraps to
		/// 4294967295 rather than failing.
		/// </summary>
		[Column("counter", Storage="_counter", DbType="int unsigned", CanBeNull=false)]
		[System.Diagnostics.DebuggerNonUserCode]
		public uint Counter
		{
			get
			{
				return _counter;
			}
			set
			{
                if (_counter != value)
				{
					SendPropertyChanging();
					_counter = value;
					SendPropertyChanged("Counter");
				}
			}
		}
		
		#endregion
		
		#region IDGroup

		uint _idGroup;
		
		/// <summary>
		/// First part of the composite key. Together with id_tag it identifies the row that keyed
		/// updates and deletes target.
		/// </summary>
		[Column("id_group", Storage="_idGroup", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
		[System.Diagnostics.DebuggerNonUserCode]
		public uint IDGroup
		{
			get
			{
				return _idGroup;
			}
			set
			{
                if (_idGroup != value)
				{
					SendPropertyChanging();
					_idGroup = value;
					SendPropertyChanged("IDGroup");
				}
			}
		}
		
		#endregion
		
		#region IDLang

		uint _idLang;
		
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
		
		#region IDShop

		uint _idShop;
		
		/// <summary>
		/// Not part of the key, so changing it on an object leaves the row's identity unchanged for
		/// keyed updates.
		/// </summary>
		[Column("id_shop", Storage="_idShop", DbType="int unsigned", CanBeNull=false)]
		[System.Diagnostics.DebuggerNonUserCode]
		public uint IDShop
		{
			get
			{
				return _idShop;
			}
			set
			{
                if (_idShop != value)
				{
					SendPropertyChanging();
					_idShop = value;
					SendPropertyChanged("IDShop");
				}
			}
		}
		
		#endregion
		
		#region IDTag

		uint _idTag;
		
		[Column("id_tag", Storage="_idTag", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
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
		
		public event PropertyChangingEventHandler  PropertyChanging;
		public event PropertyChangedEventHandler   PropertyChanged;

        protected virtual void SendPropertyChanging()
		{
            if (PropertyChanging != null)
                PropertyChanging(this, emptyChangingEventArgs);
		}
		
		/// <summary>
		/// Allocates a new args object per call because, unlike the changing event, it carries the
		/// property name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
}
