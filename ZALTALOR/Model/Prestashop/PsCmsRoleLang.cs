/*
 * Maps a role's name for each language and shop, keyed by IDCmsRole, IDLang and IDShop together.
 * Setters use the same change-guarded notification: nothing fires for an equal value, otherwise
 * PropertyChanging, the write, then PropertyChanged with the name.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq.Expressions;
using LinqToDB;
using LinqToDB.Mapping;
using System.ComponentModel;

namespace ZALTALOR.Model.Prestashop
{
	[Table]
	public class PsCmsRoleLang : INotifyPropertyChanging, INotifyPropertyChanged
	{
		public PsCmsRoleLang()
		{

		}
		private uint _idCmsRole;
		/// <summary>
		/// Unlike IDCmsRole in PsCmsRole, this column is not an identity, so the caller supplies it
		/// along with IDLang and IDShop; an unset key is written as 0.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Name="id_cms_role", Storage="_idCmsRole", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
		[DebuggerNonUserCode]
		public uint IDCmsRole
		{
			get
			{
				return this._idCmsRole;
			}
			set
			{
				if ((this._idCmsRole != value))
				{
					this.SendPropertyChanging();
					this._idCmsRole = value;
					this.SendPropertyChanged("IDCmsRole");
				}
			}
		}

		private uint _idLang;
		[global::LinqToDB.Mapping.ColumnAttribute(Name="id_lang", Storage="_idLang", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
		[DebuggerNonUserCode]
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

		private uint _idShop;
		[global::LinqToDB.Mapping.ColumnAttribute(Name="id_shop", Storage="_idShop", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
		[DebuggerNonUserCode]
		public uint IDShop
		{
			get
			{
				return this._idShop;
			}
			set
			{
				if ((this._idShop != value))
				{
					this.SendPropertyChanging();
					this._idShop = value;
					this.SendPropertyChanged("IDShop");
				}
			}
		}

		private string _name;
		/// <summary>
		/// Holds up to 128 characters where PsCmsRole.Name holds 50, and is not marked
		/// CanBeNull=false.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Name="name", Storage="_name", DbType="varchar(128)")]
		[DebuggerNonUserCode]
		public string Name
		{
			get
			{
				return this._name;
			}
			set
			{
				// Strings compare by contents, so only a different text, or a move between null
				// and a value, raises events.
				if ((this._name != value))
				{
					this.SendPropertyChanging();
					this._name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}


		/// <summary>
		/// One empty-named instance is shared across all objects, so PropertyChanging handlers
		/// cannot see which property changes.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Runs before each write when a handler is attached.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Runs after each write with the property's name.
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
#pragma warning restore 1591
