/*
 * Maps one row of a mail-record table: recipient, subject, template, language id and a timestamp,
 * keyed by an identity id, with LinqToDB reading and writing the private fields named in each
 * Storage setting. Every setter compares first and, only on a real change, raises
 * PropertyChanging, assigns, then raises PropertyChanged with the property name.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace ZALTALOR.Model.Prestashop
{
	[global::LinqToDB.Mapping.TableAttribute]
	public class PsMail : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private System.DateTime _dateAdd;
		/// <summary>
		/// Mapped as timestamp rather than datetime as in the other classes here; the C# side is
		/// the same DateTime, and the setter's equality test ignores Kind.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_dateAdd", Name="date_add", DbType="timestamp", CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public System.DateTime DateAdd
		{
			get
			{
				return this._dateAdd;
			}
			set
			{
				if ((this._dateAdd != value))
				{
					this.SendPropertyChanging();
					this._dateAdd = value;
					this.SendPropertyChanged("DateAdd");
				}
			}
		}

		private uint _idLang;

		/// <summary>
		/// id_lang is required here but is not a key; the uint default of 0 stays if it is never
		/// assigned.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_idLang", Name="id_lang", DbType="int unsigned", CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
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

		private uint _idMail;

		/// <summary>
		/// Identity key generated by the database on insert, so a new PsMail keeps 0 here until a
		/// value is loaded or assigned.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_idMail", Name="id_mail", DbType="int unsigned", IsPrimaryKey=true, IsIdentity=true, CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public uint IDMail
		{
			get
			{
				return this._idMail;
			}
			set
			{
				if ((this._idMail != value))
				{
					this.SendPropertyChanging();
					this._idMail = value;
					this.SendPropertyChanged("IDMail");
				}
			}
		}

		private string _recipient;

		/// <summary>
		/// The setters do not check the length limits in the varchar types (126, 254 and 62 in this
		/// class); a longer string is passed on unchanged.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_recipient", Name="recipient", DbType="varchar(126)", CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string Recipient
		{
			get
			{
				return this._recipient;
			}
			set
			{
				if ((this._recipient != value))
				{
					this.SendPropertyChanging();
					this._recipient = value;
					this.SendPropertyChanged("Recipient");
				}
			}
		}

		private string _subject;

		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_subject", Name="subject", DbType="varchar(254)", CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string Subject
		{
			get
			{
				return this._subject;
			}
			set
			{
				if ((this._subject != value))
				{
					this.SendPropertyChanging();
					this._subject = value;
					this.SendPropertyChanged("Subject");
				}
			}
		}

		private string _template;

		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_template", Name="template", DbType="varchar(62)", CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string Template
		{
			get
			{
				return this._template;
			}
			set
			{
				if ((this._template != value))
				{
					this.SendPropertyChanging();
					this._template = value;
					this.SendPropertyChanged("Template");
				}
			}
		}

		/// <summary>
		/// Strings start null and both IDs start at 0; since the setters take any value, what
		/// reaches the database is whatever was last assigned.
		/// </summary>
		public PsMail()
		{
		}

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Sends the one shared empty-name args, and does nothing when no handler is attached.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((PropertyChanging != null))
			{
				PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((PropertyChanged != null))
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		#region Static members
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
		#endregion
	}
}
