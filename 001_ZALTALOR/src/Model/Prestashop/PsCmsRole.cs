using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq.Expressions;
using LinqToDB;
using LinqToDB.Mapping;
using System.ComponentModel;

namespace ZALTALOR.Model.Prestashop
{
	/// <summary>
	/// Access role of a content page, keyed by id_cms together with id_cms_role.
	/// </summary>
	[Table]
	public class PsCmsRole : INotifyPropertyChanging, INotifyPropertyChanged
	{
		public PsCmsRole()
		{

		}
		private uint _idCmS;
		[global::LinqToDB.Mapping.ColumnAttribute(Name="id_cms", Storage="_idCmS", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
		[DebuggerNonUserCode]
		public uint IDCmS
		{
			get
			{
				return this._idCmS;
			}
			set
			{
				if ((this._idCmS != value))
				{
					this.SendPropertyChanging();
					this._idCmS = value;
					this.SendPropertyChanged("IDCmS");
				}
			}
		}

		private uint _idCmSRole;
		/// <summary>
		/// This is an identity column, so the database assigns the role id on insert and a value
		/// set beforehand is not written.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Name="id_cms_role", Storage="_idCmSRole", DbType="int unsigned", IsPrimaryKey=true, IsIdentity=true, CanBeNull=false)]
		[DebuggerNonUserCode]
		public uint IDCmSRole
		{
			get
			{
				return this._idCmSRole;
			}
			set
			{
				if ((this._idCmSRole != value))
				{
					this.SendPropertyChanging();
					this._idCmSRole = value;
					this.SendPropertyChanged("IDCmSRole");
				}
			}
		}

		private string _name;
		/// <summary>
		/// Required and limited to 50 characters, which is shorter than the 128 allowed for the
		/// translated name in PsCmsRoleLang.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Name="name", Storage="_name", DbType="varchar(50)", CanBeNull=false)]
		[DebuggerNonUserCode]
		public string Name
		{
			get
			{
				return this._name;
			}
			set
			{
				if ((this._name != value))
				{
					this.SendPropertyChanging();
					this._name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}


		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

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
