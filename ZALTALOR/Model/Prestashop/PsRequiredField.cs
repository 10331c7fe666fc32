/*
 * Maps a row naming an object and one of its fields, under a database-generated signed integer
 * key, and raises change notifications from each setter. Both names are short strings. The mapping
 * puts no uniqueness rule on the pair, so duplicate object-and-field rows differ only by key.
 */
using System;
using System.ComponentModel;
using LinqToDB.Mapping;
namespace ZALTALOR.Model.Prestashop
{
	[global::LinqToDB.Mapping.Table]
	public class PsRequiredField : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Backing fields are named in each column's Storage setting, which lets the mapper work
		/// with them directly.
		/// </summary>
		private string _fieldName;
		private int _idRequiredField;
		private string _objectName;

		/// <summary>
		/// The column is varchar(32). Longer names are not rejected by the setter.
		/// </summary>
		[global::LinqToDB.Mapping.Column(Storage="_fieldName", Name="field_name", DbType="varchar(32)", CanBeNull=false), global::System.Diagnostics.DebuggerNonUserCode]
		public string FieldName
		{
			get
			{
				return _fieldName;
			}
			set
			{
				if ((_fieldName != value))
				{
					SendPropertyChanging();
					_fieldName = value;
					SendPropertyChanged("FieldName");
				}
			}
		}

		/// <summary>
		/// This is a signed int key, matching DbType int, and the database assigns it on insert. A
		/// new instance reads 0.
		/// </summary>
		[global::LinqToDB.Mapping.Column(Storage="_idRequiredField", Name="id_required_field", DbType="int", IsPrimaryKey=true, IsIdentity=true, CanBeNull=false), global::System.Diagnostics.DebuggerNonUserCode]
		public int IDRequiredField
		{
			get
			{
				return _idRequiredField;
			}
			set
			{
				if ((_idRequiredField != value))
				{
					SendPropertyChanging();
					_idRequiredField = value;
					SendPropertyChanged("IDRequiredField");
				}
			}
		}

		/// <summary>
		/// The column is also varchar(32). It is independent of FieldName; the class does not check
		/// that the pair makes sense.
		/// </summary>
		[global::LinqToDB.Mapping.Column(Storage="_objectName", Name="object_name", DbType="varchar(32)", CanBeNull=false), global::System.Diagnostics.DebuggerNonUserCode]
		public string ObjectName
		{
			get
			{
				return _objectName;
			}
			set
			{
				if ((_objectName != value))
				{
					SendPropertyChanging();
					_objectName = value;
					SendPropertyChanged("ObjectName");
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
		/// <summary>
		/// The name passed in is the literal string from each setter, for example "ObjectName".
		/// Listeners receive exactly that text.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((PropertyChanged != null))
				PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
		}

		private static readonly global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs("");
	}
}
