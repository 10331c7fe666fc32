/*
 * Maps a row that stores a name and a block of SQL text under a database-generated key, raising
 * change notifications from each setter. The SQL is held as a plain string; nothing here runs or
 * parses it. A setter writes and notifies only when the new value differs from the stored one.
 */
using System;
using System.ComponentModel;
using LinqToDB.Mapping;
namespace ZALTALOR.Model.Prestashop
{
	[global::LinqToDB.Mapping.Table]
	public class PsRequestSQL : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private int _idRequestSQL;
		private string _name;
		private string _sql;

		/// <summary>
		/// Unlike most keys in these classes, this one is a signed int matching DbType int. Its
		/// values can therefore run from -2147483648 to 2147483647.
		/// </summary>
		[global::LinqToDB.Mapping.Column(Storage="_idRequestSQL", Name="id_request_sql", DbType="int", IsPrimaryKey=true, IsIdentity=true, CanBeNull=false), global::System.Diagnostics.DebuggerNonUserCode]
		public int IDRequestSQL
		{
			get
			{
				return _idRequestSQL;
			}
			set
			{
				if ((_idRequestSQL != value))
				{
					SendPropertyChanging();
					_idRequestSQL = value;
					SendPropertyChanged("IDRequestSQL");
				}
			}
		}
		
		/// <summary>
		/// The column is varchar(200) and non-nullable in the mapping. The setter checks neither.
		/// </summary>
		[global::LinqToDB.Mapping.Column(Storage="_name", Name="name", DbType="varchar(200)", CanBeNull=false), global::System.Diagnostics.DebuggerNonUserCode]
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				if ((_name != value))
				{
					SendPropertyChanging();
					_name = value;
					SendPropertyChanged("Name");
				}
			}
		}
		
		/// <summary>
		/// The text column type has no declared length here, and the string property carries the
		/// whole statement.
		/// </summary>
		[global::LinqToDB.Mapping.Column(Storage="_sql", Name="sql", DbType="text", CanBeNull=false), global::System.Diagnostics.DebuggerNonUserCode]
		public string SQL
		{
			get
			{
				return _sql;
			}
			set
			{
				if ((_sql != value))
				{
					SendPropertyChanging();
					_sql = value;
					SendPropertyChanged("SQL");
				}
			}
		}
		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Called before the field write, so handlers observe the previous value of whichever
		/// property is changing.
		/// </summary>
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

		private static readonly global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs("");
	}
}
