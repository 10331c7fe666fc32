/*
 * Maps a role row carrying an IDCms column, an identity IDCmsRole and a required Name of up to 50
 * characters. Setters raise PropertyChanging and PropertyChanged around each real change and stay
 * silent when the value is equal.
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
	public class PsCmsRole : INotifyPropertyChanging, INotifyPropertyChanged
	{
		public PsCmsRole()
		{

		}
		private uint _idCms;
		/// <summary>
		/// IDCms and IDCmsRole both carry IsPrimaryKey, so LinqToDB treats the pair as a composite
		/// key even though only IDCmsRole is an identity.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Name="id_cms", Storage="_idCms", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
		[DebuggerNonUserCode]
		public uint IDCms
		{
			get
			{
				return this._idCms;
			}
			set
			{
				if ((this._idCms != value))
				{
					this.SendPropertyChanging();
					this._idCms = value;
					this.SendPropertyChanged("IDCms");
				}
			}
		}

		private uint _idCmsRole;
		/// <summary>
		/// As an identity it is generated by the database; a new object reads 0 here until the
		/// value is assigned.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Name="id_cms_role", Storage="_idCmsRole", DbType="int unsigned", IsPrimaryKey=true, IsIdentity=true, CanBeNull=false)]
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

		private string _name;
		/// <summary>
		/// The setter does not check the 50-character limit or null, even though the column is
		/// declared non-null.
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


		/// <summary>
		/// Shared by every instance, it carries an empty property name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Runs before the field changes.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Runs after the field changes, passing the property name.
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
