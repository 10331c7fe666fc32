/*
 * Maps the link between a category and a group; the composite key of IDCategory and IDGroup lets
 * each category and group pair exist once. Setters notify through PropertyChanging and
 * PropertyChanged only on a real change, and LinqToDB fills the Storage fields directly when
 * loading.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using LinqToDB;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
	[Table]
	public class PsCategoryGroup : INotifyPropertyChanging, INotifyPropertyChanged
	{
		[DebuggerNonUserCode]
		[Column("id_category", IsPrimaryKey=true, Storage="_idCategory", DbType="int unsigned", CanBeNull=false)]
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
		[Column("id_group", IsPrimaryKey=true, Storage="_idGroup", DbType="int unsigned", CanBeNull=false)]
		public uint IDGroup
		{
			get { return this._idGroup; }
			set 
			{ 
				if (this._idGroup != value)
				{
					this.SendPropertyChanging();
					this._idGroup = value;
					this.SendPropertyChanged("IDGroup");
				}
			}
		}
		private uint _idGroup;
		
		public PsCategoryGroup()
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
		
		/// <summary>
		/// A new PropertyChangedEventArgs is built on each call with the name the setter passes, so
		/// subscribers can tell which column changed; because the method is virtual, a subclass can
		/// override how notification happens.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
	}
}
