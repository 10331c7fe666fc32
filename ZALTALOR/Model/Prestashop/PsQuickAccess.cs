/*
 * Maps one row of a quick-access table to an object whose three column properties report edits
 * through the standard change-notification interfaces. Each setter compares the incoming value
 * with the stored field. Only when they differ does it raise PropertyChanging, write the field,
 * and then raise PropertyChanged with the property's name. Assigning the current value again
 * changes nothing and notifies no one.
 */
using System;
using System.ComponentModel;
using LinqToDB.Mapping;
namespace ZALTALOR.Model.Prestashop
{
	[global::LinqToDB.Mapping.Table]
	public class PsQuickAccess : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private uint _idQuickAccess;
		private string _link;
		private sbyte _newWindow;

		/// <summary>
		/// IsIdentity marks this key as generated by the database on insert. A newly constructed
		/// object holds the uint default of 0 here.
		/// </summary>
		[global::LinqToDB.Mapping.Column(Storage="_idQuickAccess", Name="id_quick_access", DbType="int unsigned", IsPrimaryKey=true, IsIdentity=true, CanBeNull=false), global::System.Diagnostics.DebuggerNonUserCode]
		public uint IDQuickAccess
		{
			get
			{
				return _idQuickAccess;
			}
			set
			{
				if ((_idQuickAccess != value))
				{
					SendPropertyChanging();
					_idQuickAccess = value;
					SendPropertyChanged("IDQuickAccess");
				}
			}
		}

		[global::LinqToDB.Mapping.Column(Storage="_link", Name="link", DbType="varchar(255)", CanBeNull=false), global::System.Diagnostics.DebuggerNonUserCode]
		public string Link
		{
			get
			{
				return _link;
			}
			set
			{
				if ((_link != value))
				{
					SendPropertyChanging();
					_link = value;
					SendPropertyChanged("Link");
				}
			}
		}

		/// <summary>
		/// The tinyint(1) column maps to sbyte, so this setter accepts any value from -128 to 127.
		/// Nothing in the class limits it to 0 or 1.
		/// </summary>
		[global::LinqToDB.Mapping.Column(Storage="_newWindow", Name="new_window", DbType="tinyint(1)", CanBeNull=false), global::System.Diagnostics.DebuggerNonUserCode]
		public sbyte NewWindow
		{
			get
			{
				return _newWindow;
			}
			set
			{
				if ((_newWindow != value))
				{
					SendPropertyChanging();
					_newWindow = value;
					SendPropertyChanged("NewWindow");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			if ((PropertyChanging != null))
				PropertyChanging(this, emptyChangingEventArgs);
		}
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((PropertyChanged != null))
				PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// One shared instance with an empty property name is passed on every changing
		/// notification. PropertyChanging listeners therefore learn that something is about to
		/// change, but not which property.
		/// </summary>
		private static readonly global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs("");
	}
}
