/*
 * Maps one order-payment row to a LinqToDB entity, holding the amount, currency and conversion
 * rate, payment method, reference texts and card-related text fields. Every setter checks whether
 * the value differs from the stored one. Only then does it raise PropertyChanging, assign the
 * backing field, and raise PropertyChanged with the property's name, so handlers see the old value
 * first and the new one second. The key is a signed int identity, and the nullable columns are the
 * four card fields, the order reference and the transaction id.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
	[Table]
	public partial class PsOrderPayment : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private decimal _amount;
		private string _cardBrand;
		private string _cardExpiration;
		private string _cardHolder;
		private string _cardNumber;
		private decimal _conversionRate;
		private System.DateTime _dateAdd;
		private uint _idCurrency;
		private int _idOrderPayment;
		private string _orderReference;
		private string _paymentMethod;
		private string _transactionID;

		public PsOrderPayment()
		{
			// OnCreated runs once per construction; without an implementation in another part of
			// the partial class, it does nothing.
			OnCreated();
		}

		/// <summary>
		/// decimal(10,2) allows 8 digits before the point and 2 after, giving a maximum of
		/// 99999999.99; the property type itself holds more, so range is bounded only by the
		/// column.
		/// </summary>
		[Column(Storage = "_amount", Name = "amount", DbType = "decimal(10,2)", CanBeNull = false)]
        [DebuggerNonUserCode()]
		public decimal Amount
		{
			get
			{
				return this._amount;
			}
			set
			{
				if ((this._amount != value))
				{
					this.SendPropertyChanging();
					this._amount = value;
					this.SendPropertyChanged("Amount");
				}
			}
		}

        /// <summary>
        /// The card fields have no CanBeNull = false, so each maps to a nullable column and starts
        /// as null on a new instance.
        /// </summary>
        [Column(Storage = "_cardBrand", Name = "card_brand", DbType = "varchar(254)")]
        [DebuggerNonUserCode()]
		public string CardBrand
		{
			get
			{
				return this._cardBrand;
			}
			set
			{
				if ((this._cardBrand != value))
				{
					this.SendPropertyChanging();
					this._cardBrand = value;
					this.SendPropertyChanged("CardBrand");
				}
			}
		}
		
        /// <summary>
        /// char(7) is a fixed-width column of exactly 7 characters; the setter does not check
        /// length or format.
        /// </summary>
        [Column(Storage = "_cardExpiration", Name = "card_expiration", DbType = "char(7)")]
        [DebuggerNonUserCode()]
		public string CardExpiration
		{
			get
			{
				return this._cardExpiration;
			}
			set
			{
				if ((this._cardExpiration != value))
				{
					this.SendPropertyChanging();
					this._cardExpiration = value;
					this.SendPropertyChanged("CardExpiration");
				}
			}
		}
		
        [Column(Storage = "_cardHolder", Name = "card_holder", DbType = "varchar(254)")]
        [DebuggerNonUserCode()]
		public string CardHolder
		{
			get
			{
				return this._cardHolder;
			}
			set
			{
				if ((this._cardHolder != value))
				{
					this.SendPropertyChanging();
					this._cardHolder = value;
					this.SendPropertyChanged("CardHolder");
				}
			}
		}

        [Column(Storage = "_cardNumber", Name = "card_number", DbType = "varchar(254)")]
        [DebuggerNonUserCode()]
		public string CardNumber
		{
			get
			{
				return this._cardNumber;
			}
			set
			{
				if ((this._cardNumber != value))
				{
					this.SendPropertyChanging();
					this._cardNumber = value;
					this.SendPropertyChanged("CardNumber");
				}
			}
		}

        /// <summary>
        /// decimal(13,6) keeps 6 decimal places and up to 7 integer digits, so 1.234567 fits
        /// exactly but 12345678.0 exceeds the column.
        /// </summary>
        [Column(Storage = "_conversionRate", Name = "conversion_rate", DbType = "decimal(13,6)", CanBeNull = false)]
        [DebuggerNonUserCode()]
		public decimal ConversionRate
		{
			get
			{
				return this._conversionRate;
			}
			set
			{
				if ((this._conversionRate != value))
				{
					this.SendPropertyChanging();
					this._conversionRate = value;
					this.SendPropertyChanged("ConversionRate");
				}
			}
		}

        [Column(Storage = "_dateAdd", Name = "date_add", DbType = "datetime", CanBeNull = false)]
        [DebuggerNonUserCode()]
		public System.DateTime DateAdd
		{
			get
			{
				return this._dateAdd;
			}
			set
			{
				// DateTime comparison ignores Kind, so a new value with equal ticks but a
				// different Kind is not stored.
				if ((this._dateAdd != value))
				{
					this.SendPropertyChanging();
					this._dateAdd = value;
					this.SendPropertyChanged("DateAdd");
				}
			}
		}

        [Column(Storage = "_idCurrency", Name = "id_currency", DbType = "int unsigned", CanBeNull = false)]
        [DebuggerNonUserCode()]
		public uint IDCurrency
		{
			get
			{
				return this._idCurrency;
			}
			set
			{
				if ((this._idCurrency != value))
				{
					this.SendPropertyChanging();
					this._idCurrency = value;
					this.SendPropertyChanged("IDCurrency");
				}
			}
		}
		
        /// <summary>
        /// This key is a signed int identity, unlike the unsigned ids elsewhere in this class; the
        /// database generates it, and a new instance reads 0.
        /// </summary>
        [Column(Storage = "_idOrderPayment", Name = "id_order_payment", DbType = "int", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
        [DebuggerNonUserCode()]
		public int IDOrderPayment
		{
			get
			{
				return this._idOrderPayment;
			}
			set
			{
				if ((this._idOrderPayment != value))
				{
					this.SendPropertyChanging();
					this._idOrderPayment = value;
					this.SendPropertyChanged("IDOrderPayment");
				}
			}
		}

        /// <summary>
        /// varchar(9) caps the order reference at 9 characters, and the column allows null.
        /// </summary>
        [Column(Storage = "_orderReference", Name = "order_reference", DbType = "varchar(9)")]
        [DebuggerNonUserCode()]
		public string OrderReference
		{
			get
			{
				return this._orderReference;
			}
			set
			{
				if ((this._orderReference != value))
				{
					this.SendPropertyChanging();
					this._orderReference = value;
					this.SendPropertyChanged("OrderReference");
				}
			}
		}
		
        /// <summary>
        /// payment_method is declared not null, yet the field starts as null on a new object until
        /// it is set.
        /// </summary>
        [Column(Storage = "_paymentMethod", Name = "payment_method", DbType = "varchar(255)", CanBeNull = false)]
        [DebuggerNonUserCode()]
		public string PaymentMethod
		{
			get
			{
				return this._paymentMethod;
			}
			set
			{
				if ((this._paymentMethod != value))
				{
					this.SendPropertyChanging();
					this._paymentMethod = value;
					this.SendPropertyChanged("PaymentMethod");
				}
			}
		}
		
        [Column(Storage = "_transactionID", Name = "transaction_id", DbType = "varchar(254)")]
        [DebuggerNonUserCode()]
		public string TransactionID
		{
			get
			{
				return this._transactionID;
			}
			set
			{
				if ((this._transactionID != value))
				{
					this.SendPropertyChanging();
					this._transactionID = value;
					this.SendPropertyChanged("TransactionID");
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
				// A single static argument with an empty property name serves every
				// PropertyChanging raised by any PsOrderPayment.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// A new PropertyChangedEventArgs is built for each change and carries the literal
				// name that the setter passed.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Static initialization runs before any instance is created, so this shared argument is
		/// always available to SendPropertyChanging.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
}
