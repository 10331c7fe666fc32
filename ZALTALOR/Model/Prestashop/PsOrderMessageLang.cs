/*
 * Maps one localized text row for an order message to a LinqToDB entity. The row is keyed by
 * language id together with order-message id, so there is at most one row per message per
 * language. Each setter raises PropertyChanging, stores the new value, and raises PropertyChanged
 * with the property's name, but only when the value differs from what is held.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
	[Table]
	public partial class PsOrderMessageLang : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private uint _idLang;
		private uint _idOrderMessage;
		private string _message;
		private string _name;

		public PsOrderMessageLang()
		{
			OnCreated();
		}

        /// <summary>
        /// IDLang and IDOrderMessage together form the composite primary key; neither is an
        /// identity, so both must be assigned by the caller and default to 0.
        /// </summary>
        [Column(Storage = "_idLang", Name = "id_lang", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
        [DebuggerNonUserCode()]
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
		
        [Column(Storage = "_idOrderMessage", Name = "id_order_message", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
        [DebuggerNonUserCode()]
		public uint IDOrderMessage
		{
			get
			{
				return this._idOrderMessage;
			}
			set
			{
				if ((this._idOrderMessage != value))
				{
					this.SendPropertyChanging();
					this._idOrderMessage = value;
					this.SendPropertyChanged("IDOrderMessage");
				}
			}
		}
		
        /// <summary>
        /// The column is declared CanBeNull = false, but the string field starts as null on a new
        /// instance; nothing in this class fills it.
        /// </summary>
        [Column(Storage = "_message", Name = "message", DbType = "text", CanBeNull = false)]
        [DebuggerNonUserCode()]
		public string Message
		{
			get
			{
				return this._message;
			}
			set
			{
				if ((this._message != value))
				{
					this.SendPropertyChanging();
					this._message = value;
					this.SendPropertyChanged("Message");
				}
			}
		}
		
        /// <summary>
        /// varchar(128) limits the column to 128 characters; the setter itself accepts strings of
        /// any length.
        /// </summary>
        [Column(Storage = "_name", Name = "name", DbType = "varchar(128)", CanBeNull = false)]
        [DebuggerNonUserCode()]
		public string Name
		{
			get
			{
				return this._name;
			}
			set
			{
				// String comparison is by content, so reassigning an equal string raises no
				// events, while switching between null and the empty string does.
				if ((this._name != value))
				{
					this.SendPropertyChanging();
					this._name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}

		#region Extensibility Method Definitions

		partial void OnCreated();

		#endregion

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// All PropertyChanging events share one static argument whose property name is
				// empty.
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

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
}
