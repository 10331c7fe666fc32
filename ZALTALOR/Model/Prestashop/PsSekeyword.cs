/*
 * Holds one row of a keyword table with date_add, id_sekeyword, id_shop, id_shop_group and keyword
 * columns mapped through LinqToDB attributes. Setters raise PropertyChanging before storing a
 * value and PropertyChanged after it, and skip both when the new value equals the old one. The two
 * protected virtual Send methods are where this class raises its events, so a subclass that
 * overrides them changes notification for all five properties.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.ComponentModel;
using LinqToDB;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
	[global::LinqToDB.Mapping.TableAttribute]
	public class PsSekeyword: INotifyPropertyChanging, INotifyPropertyChanged
	{
		private DateTime _dateAdd;
		private uint _idseKeyword;
		private uint _idShop;
		private uint _idShopGroup;
		private string _keyword;
		public PsSekeyword()
		{
		}
		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_dateAdd", Name = "date_add", DbType = "datetime", CanBeNull = false)]
		[DebuggerNonUserCode()]
		public DateTime DateAdd
		{
			get
			{
				return _dateAdd;
			}
			set
			{
				// DateTime equality compares ticks only, so assigning the same instant with a
				// different Kind counts as unchanged: no event fires and the stored Kind stays as
				// it was.
				if ((_dateAdd != value))
				{
					SendPropertyChanging();
					_dateAdd = value;
					SendPropertyChanged("DateAdd");
				}
			}
		}
		/// <summary>
		/// Primary key without IsIdentity, so the caller must set it before an insert; a new
		/// instance holds 0.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idseKeyword", Name = "id_sekeyword", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
		[DebuggerNonUserCode()]
		public uint IDSEKeyword
		{
			get
			{
				return _idseKeyword;
			}
			set
			{
				if ((_idseKeyword != value))
				{
					SendPropertyChanging();
					_idseKeyword = value;
					SendPropertyChanged("IDSEKeyword");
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
		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idShopGroup", Name = "id_shop_group", DbType = "int unsigned", CanBeNull = false)]
		[DebuggerNonUserCode()]
		public uint IDShopGroup
		{
			get
			{
				return _idShopGroup;
			}
			set
			{
				if ((_idShopGroup != value))
				{
					SendPropertyChanging();
					_idShopGroup = value;
					SendPropertyChanged("IDShopGroup");
				}
			}
		}
		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_keyword", Name = "keyword", DbType = "varchar(256)", CanBeNull = false)]
		[DebuggerNonUserCode()]
		public string Keyword
		{
			get
			{
				return _keyword;
			}
			set
			{
				// String != compares contents, so assigning an equal but distinct string instance
				// raises no events.
				if ((_keyword != value))
				{
					SendPropertyChanging();
					_keyword = value;
					SendPropertyChanged("Keyword");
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
				// Every PropertyChanging carries the shared static args, whose property name is
				// empty, so a listener cannot tell from it which property is changing.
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
