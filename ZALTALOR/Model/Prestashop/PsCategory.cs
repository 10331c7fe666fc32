/*
 * Maps a category row with ten columns: two flags, two timestamps, parent and default-shop IDs, a
 * depth, two bounds and a position, keyed by a database-generated IDCategory. Every setter follows
 * the same order: compare with the backing field, raise PropertyChanging, store, then raise
 * PropertyChanged with the property's name, skipping all three when nothing changed. LinqToDB
 * reads and writes through the Storage fields, so loading rows sets fields without firing events.
 * A new instance starts with numeric columns at 0 and both dates at DateTime.MinValue.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using LinqToDB;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
	[Table]
	public class PsCategory : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// tinyint(1) unsigned is held as a byte, so any value from 0 to 255 is accepted, not just
		/// 0 and 1.
		/// </summary>
		[DebuggerNonUserCode]
		[Column("active", Storage="_active", DbType="tinyint(1) unsigned", CanBeNull=false)]
		public byte Active
		{
			get { return this._active; }
			set 
			{ 
				if (this._active != value)
				{
					this.SendPropertyChanging();
					this._active = value;
					this.SendPropertyChanged("Active");
				}
			}
		}
		private byte _active;
		
		[DebuggerNonUserCode]
		[Column("date_add", Storage="_dateAdd", DbType="datetime", CanBeNull=false)]
		public DateTime DateAdd
		{
			get { return this._dateAdd; }
			set 
			{ 
				// DateTime inequality compares ticks only and ignores Kind, so assigning the same
				// instant tagged Utc instead of Local raises no events and leaves the stored Kind
				// unchanged.
				if (this._dateAdd != value)
				{
					this.SendPropertyChanging();
					this._dateAdd = value;
					this.SendPropertyChanged("DateAdd");
				}
			}
		}
		private DateTime _dateAdd;
		
		[DebuggerNonUserCode]
		[Column("date_upd", Storage="_dateUpd", DbType="datetime", CanBeNull=false)]
		public DateTime DateUpd
		{
			get { return this._dateUpd; }
			set 
			{ 
				if (this._dateUpd != value)
				{
					this.SendPropertyChanging();
					this._dateUpd = value;
					this.SendPropertyChanged("DateUpd");
				}
			}
		}
		private DateTime _dateUpd;
		
		/// <summary>
		/// IsIdentity marks the key as database-generated; LinqToDB omits identity columns from
		/// plain inserts, so the value means something only after a row is read back or the
		/// identity is returned by the insert.
		/// </summary>
		[DebuggerNonUserCode]
		[Column("id_category", IsPrimaryKey=true, IsIdentity=true, Storage="_idCategory", DbType="int unsigned", CanBeNull=false)]
		public uint IDCategory
		{
			get { return this._idCategory; }
			set 
			{ 
				if (this._idCategory != value)
				{
					this.SendPropertyChanging();
					this._idCategory = value;
					this.SendPropertyChanged("IDCategory");
				}
			}
		}
		private uint _idCategory;
		
		[DebuggerNonUserCode]
		[Column("id_parent", Storage="_idParent", DbType="int unsigned", CanBeNull=false)]
		public uint IDParent
		{
			get { return this._idParent; }
			set 
			{ 
				if (this._idParent != value)
				{
					this.SendPropertyChanging();
					this._idParent = value;
					this.SendPropertyChanged("IDParent");
				}
			}
		}
		private uint _idParent;
		
		[DebuggerNonUserCode]
		[Column("id_shop_default", Storage="_idShopDefault", DbType="int unsigned", CanBeNull=false)]
		public uint IDShopDefault
		{
			get { return this._idShopDefault; }
			set 
			{ 
				if (this._idShopDefault != value)
				{
					this.SendPropertyChanging();
					this._idShopDefault = value;
					this.SendPropertyChanged("IDShopDefault");
				}
			}
		}
		private uint _idShopDefault;
		
		/// <summary>
		/// Unlike Active, this flag is a signed tinyint(1) held as sbyte, ranging from -128 to 127,
		/// so comparing it with Active needs a conversion.
		/// </summary>
		[DebuggerNonUserCode]
		[Column("is_root_category", Storage="_isRootCategory", DbType="tinyint(1)", CanBeNull=false)]
		public sbyte IsRootCategory
		{
			get { return this._isRootCategory; }
			set 
			{ 
				if (this._isRootCategory != value)
				{
					this.SendPropertyChanging();
					this._isRootCategory = value;
					this.SendPropertyChanged("IsRootCategory");
				}
			}
		}
		private sbyte _isRootCategory;
		
		/// <summary>
		/// tinyint(3) unsigned fits a byte, so depth is limited to 0..255; assigning a larger int
		/// needs an explicit cast, which wraps rather than fails outside a checked context.
		/// </summary>
		[DebuggerNonUserCode]
		[Column("level_depth", Storage="_levelDepth", DbType="tinyint(3) unsigned", CanBeNull=false)]
		public byte LevelDepth
		{
			get { return this._levelDepth; }
			set 
			{ 
				if (this._levelDepth != value)
				{
					this.SendPropertyChanging();
					this._levelDepth = value;
					this.SendPropertyChanged("LevelDepth");
				}
			}
		}
		private byte _levelDepth;
		
		/// <summary>
		/// NLeft and NRight are plain uint columns with no check here tying one to the other; any
		/// relation between them is kept by the code that writes them.
		/// </summary>
		[DebuggerNonUserCode]
		[Column("nleft", Storage="_nLeft", DbType="int unsigned", CanBeNull=false)]
		public uint NLeft
		{
			get { return this._nLeft; }
			set 
			{ 
				if (this._nLeft != value)
				{
					this.SendPropertyChanging();
					this._nLeft = value;
					this.SendPropertyChanged("NLeft");
				}
			}
		}
		private uint _nLeft;
		
		[DebuggerNonUserCode]
		[Column("nright", Storage="_nRight", DbType="int unsigned", CanBeNull=false)]
		public uint NRight
		{
			get { return this._nRight; }
			set 
			{ 
				if (this._nRight != value)
				{
					this.SendPropertyChanging();
					this._nRight = value;
					this.SendPropertyChanged("NRight");
				}
			}
		}
		private uint _nRight;
		
		[DebuggerNonUserCode]
		[Column("position", Storage="_position", DbType="int unsigned", CanBeNull=false)]
		public uint Position
		{
			get { return this._position; }
			set 
			{ 
				if (this._position != value)
				{
					this.SendPropertyChanging();
					this._position = value;
					this.SendPropertyChanged("Position");
				}
			}
		}
		private uint _position;
		
		public PsCategory()
		{
		}

#pragma warning disable 0067
		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;
#pragma warning restore 0067
		
		protected virtual void SendPropertyChanging() 
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		#region Private Members

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
		#endregion
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
	}
}
