/*
 * Maps a cms table row with an active flag, a category ID, an indexation flag and a position,
 * keyed by the database-generated IDCms. Each setter raises PropertyChanging, stores the value,
 * then raises PropertyChanged, and does none of this when the value is unchanged. Storage on each
 * column points LinqToDB at the backing field, so rows loaded from the database fire no events.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using LinqToDB;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
	/// <summary>
    /// cms
    /// </summary>
	[Table]
	public class PsCms : INotifyPropertyChanging, INotifyPropertyChanged
	{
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
		
		/// <summary>
		/// As the only key column and an identity, IDCms is assigned by the database; LinqToDB
		/// skips it in plain inserts and uses it to find the row on update and delete.
		/// </summary>
		[DebuggerNonUserCode]
		[Column("id_cms", IsPrimaryKey=true, IsIdentity=true, Storage="_idCms", DbType="int unsigned", CanBeNull=false)]
		public uint IDCms
		{
			get { return this._idCms; }
			set 
			{ 
				if (this._idCms != value)
				{
					this.SendPropertyChanging();
					this._idCms = value;
					this.SendPropertyChanged("IDCms");
				}
			}
		}
		private uint _idCms;
		
		[DebuggerNonUserCode]
		[Column("id_cms_category", Storage="_idCmsCategory", DbType="int unsigned", CanBeNull=false)]
		public uint IDCmsCategory
		{
			get { return this._idCmsCategory; }
			set 
			{ 
				if (this._idCmsCategory != value)
				{
					this.SendPropertyChanging();
					this._idCmsCategory = value;
					this.SendPropertyChanged("IDCmsCategory");
				}
			}
		}
		private uint _idCmsCategory;
		
		/// <summary>
		/// Both flags are held as byte from tinyint(1) unsigned, so 0 to 255 are all accepted;
		/// nothing here limits them to 0 and 1.
		/// </summary>
		[DebuggerNonUserCode]
		[Column("indexation", Storage="_indexation", DbType="tinyint(1) unsigned", CanBeNull=false)]
		public byte Indexation
		{
			get { return this._indexation; }
			set 
			{ 
				if (this._indexation != value)
				{
					this.SendPropertyChanging();
					this._indexation = value;
					this.SendPropertyChanged("Indexation");
				}
			}
		}
		private byte _indexation;
		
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
		
		public PsCms()
		{
		}

#pragma warning disable 0067
		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;
#pragma warning restore 0067
		
		/// <summary>
		/// Virtual, so a subclass may change or suppress notification; the same shared argument
		/// object is passed on every call.
		/// </summary>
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
