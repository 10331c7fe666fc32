/*
 * Maps a supply order row for linq2db. It holds an identity key, numeric ids linking to supplier,
 * warehouse, language, currencies and order state, a reference and supplier name, two timestamps,
 * and several decimal totals and discounts that may be null. Nothing here computes totals or
 * checks that ids exist; each property only stores its value. On a real change, setters raise
 * PropertyChanging, write the field, then raise PropertyChanged with the property name, so
 * listeners see every edit in that order.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB;
using LinqToDB.Mapping;
using System.Linq.Expressions;
namespace ZALTALOR.Model.Prestashop
{
	[Table]
	public class PsSupplyOrder: INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared by all setters and all instances; because it is static and never replaced,
		/// PropertyChanging handlers get the same object each time.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs (String.Empty);

		private DateTime _dateAdd;
		/// <summary>
		/// Nullable fields correspond to mapped columns without CanBeNull=false. On a new object
		/// the uint and DateTime fields default to 0 and DateTime.MinValue until set or loaded.
		/// </summary>
		private System.Nullable<DateTime> _dateDeliveryExpected;
		private DateTime _dateUpd;
		private System.Nullable<decimal> _discountRate;
		private System.Nullable<decimal> _discountValueTe;
		private uint _idCurrency;
		private uint _idLang;
		private uint _idRefCurrency;
		private uint _idSupplier;
		private uint _idSupplyOrder;
		private uint _idSupplyOrderState;
		private uint _idWarehouse;
		private System.Nullable<sbyte> _isTemplate;
		private string _reference;
		private string _supplierName;
		private System.Nullable<decimal> _totalTax;
		private System.Nullable<decimal> _totalTe;
		private System.Nullable<decimal> _totalTI;
		private System.Nullable<decimal> _totalWithDiscountTe;

		#region Attributs

		[DebuggerNonUserCode()]
		[Column(Storage="_dateAdd", Name="date_add", DbType="datetime", CanBeNull=false)]
		public DateTime DateAdd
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
		
		/// <summary>
		/// Lifted != on a nullable treats null as a value: null to null raises nothing, while null
		/// to a date raises both events.
		/// </summary>
		[DebuggerNonUserCode()]
		[Column(Storage="_dateDeliveryExpected", Name="date_delivery_expected", DbType="datetime")]
		public System.Nullable<DateTime> DateDeliveryExpected
		{
			get
			{
				return this._dateDeliveryExpected;
			}
			set
			{
				if ((this._dateDeliveryExpected != value))
				{
					this.SendPropertyChanging();
					this._dateDeliveryExpected = value;
					this.SendPropertyChanged("DateDeliveryExpected");
				}
			}
		}
		
		[DebuggerNonUserCode()]
		[Column(Storage="_dateUpd", Name="date_upd", DbType="datetime", CanBeNull=false)]
		public DateTime DateUpd
		{
			get
			{
				return this._dateUpd;
			}
			set
			{
				if ((this._dateUpd != value))
				{
					this.SendPropertyChanging();
					this._dateUpd = value;
					this.SendPropertyChanged("DateUpd");
				}
			}
		}
		
		/// <summary>
		/// decimal(20,6) allows up to 6 decimal places. Decimal equality ignores scale, so setting
		/// 0.10 when 0.1 is stored counts as no change, keeps the old value and raises no event.
		/// </summary>
		[DebuggerNonUserCode()]
		[Column(Storage="_discountRate", Name="discount_rate", DbType="decimal(20,6)")]
		public System.Nullable<decimal> DiscountRate
		{
			get
			{
				return this._discountRate;
			}
			set
			{
				if ((this._discountRate != value))
				{
					this.SendPropertyChanging();
					this._discountRate = value;
					this.SendPropertyChanged("DiscountRate");
				}
			}
		}
		
		[DebuggerNonUserCode()]
		[Column(Storage="_discountValueTe", Name="discount_value_te", DbType="decimal(20,6)")]
		public System.Nullable<decimal> DiscountValueTe
		{
			get
			{
				return this._discountValueTe;
			}
			set
			{
				if ((this._discountValueTe != value))
				{
					this.SendPropertyChanging();
					this._discountValueTe = value;
					this.SendPropertyChanged("DiscountValueTe");
				}
			}
		}

		/// <summary>
		/// This class holds only the currency id; no association property is declared for it, so
		/// the related row must be looked up by this value.
		/// </summary>
		[DebuggerNonUserCode()]
		[Column(Storage="_idCurrency", Name="id_currency", DbType="int unsigned", CanBeNull=false)]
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
		
		[DebuggerNonUserCode()]
		[Column(Storage="_idLang", Name="id_lang", DbType="int unsigned", CanBeNull=false)]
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
		
		/// <summary>
		/// Kept as a column separate from IDCurrency; each setter raises its own events, so
		/// changing both fires two pairs of notices.
		/// </summary>
		[DebuggerNonUserCode()]
		[Column(Storage="_idRefCurrency", Name="id_ref_currency", DbType="int unsigned", CanBeNull=false)]
		public uint IDRefCurrency
		{
			get
			{
				return this._idRefCurrency;
			}
			set
			{
				if ((this._idRefCurrency != value))
				{
					this.SendPropertyChanging();
					this._idRefCurrency = value;
					this.SendPropertyChanged("IDRefCurrency");
				}
			}
		}
		
		/// <summary>
		/// Held alongside SupplierName; setting IDSupplier does not update the name, so the two can
		/// disagree unless both are set.
		/// </summary>
		[DebuggerNonUserCode()]
		[Column(Storage="_idSupplier", Name="id_supplier", DbType="int unsigned", CanBeNull=false)]
		public uint IDSupplier
		{
			get
			{
				return this._idSupplier;
			}
			set
			{
				if ((this._idSupplier != value))
				{
					this.SendPropertyChanging();
					this._idSupplier = value;
					this.SendPropertyChanged("IDSupplier");
				}
			}
		}
		
		/// <summary>
		/// Sole primary key and an identity column, so linq2db treats it as generated by the
		/// database; it stays 0 on a new object until a value is read back or assigned.
		/// </summary>
		[DebuggerNonUserCode()]
		[Column(Storage="_idSupplyOrder", Name="id_supply_order", DbType="int unsigned", IsPrimaryKey=true, IsIdentity=true, CanBeNull=false)]
		public uint IDSupplyOrder
		{
			get
			{
				return this._idSupplyOrder;
			}
			set
			{
				if ((this._idSupplyOrder != value))
				{
					this.SendPropertyChanging();
					this._idSupplyOrder = value;
					this.SendPropertyChanged("IDSupplyOrder");
				}
			}
		}
		
		[DebuggerNonUserCode()]
		[Column(Storage="_idSupplyOrderState", Name="id_supply_order_state", DbType="int unsigned", CanBeNull=false)]
		public uint IDSupplyOrderState
		{
			get
			{
				return this._idSupplyOrderState;
			}
			set
			{
				if ((this._idSupplyOrderState != value))
				{
					this.SendPropertyChanging();
					this._idSupplyOrderState = value;
					this.SendPropertyChanged("IDSupplyOrderState");
				}
			}
		}
		
		[DebuggerNonUserCode()]
		[Column(Storage="_idWarehouse", Name="id_warehouse", DbType="int unsigned", CanBeNull=false)]
		public uint IDWarehouse
		{
			get
			{
				return this._idWarehouse;
			}
			set
			{
				if ((this._idWarehouse != value))
				{
					this.SendPropertyChanging();
					this._idWarehouse = value;
					this.SendPropertyChanged("IDWarehouse");
				}
			}
		}
		
		/// <summary>
		/// tinyint(1) is read into a nullable signed byte, so three states are possible: null, 0
		/// and any other number, and callers must handle null separately.
		/// </summary>
		[DebuggerNonUserCode()]
		[Column(Storage="_isTemplate", Name="is_template", DbType="tinyint(1)")]
		public System.Nullable<sbyte> IsTemplate
		{
			get
			{
				return this._isTemplate;
			}
			set
			{
				if ((this._isTemplate != value))
				{
					this.SendPropertyChanging();
					this._isTemplate = value;
					this.SendPropertyChanged("IsTemplate");
				}
			}
		}
		
		/// <summary>
		/// The non-null rule and the varchar(64) limit are declared only in the mapping; the setter
		/// itself accepts null and any length.
		/// </summary>
		[DebuggerNonUserCode()]
		[Column(Storage="_reference", Name="reference", DbType="varchar(64)", CanBeNull=false)]
		public string Reference
		{
			get
			{
				return this._reference;
			}
			set
			{
				if ((this._reference != value))
				{
					this.SendPropertyChanging();
					this._reference = value;
					this.SendPropertyChanged("Reference");
				}
			}
		}
		
		[DebuggerNonUserCode()]
		[Column(Storage="_supplierName", Name="supplier_name", DbType="varchar(64)", CanBeNull=false)]
		public string SupplierName
		{
			get
			{
				return this._supplierName;
			}
			set
			{
				if ((this._supplierName != value))
				{
					this.SendPropertyChanging();
					this._supplierName = value;
					this.SendPropertyChanged("SupplierName");
				}
			}
		}
		
		[DebuggerNonUserCode()]
		[Column(Storage="_totalTax", Name="total_tax", DbType="decimal(20,6)")]
		public System.Nullable<decimal> TotalTax
		{
			get
			{
				return this._totalTax;
			}
			set
			{
				if ((this._totalTax != value))
				{
					this.SendPropertyChanging();
					this._totalTax = value;
					this.SendPropertyChanged("TotalTax");
				}
			}
		}
		
		/// <summary>
		/// Nothing ties this value to TotalTax, TotalTI or the discount fields; each total is
		/// stored as given, so keeping them consistent falls to the code that sets them.
		/// </summary>
		[DebuggerNonUserCode()]
		[Column(Storage="_totalTe", Name="total_te", DbType="decimal(20,6)")]
		public System.Nullable<decimal> TotalTe
		{
			get
			{
				return this._totalTe;
			}
			set
			{
				if ((this._totalTe != value))
				{
					this.SendPropertyChanging();
					this._totalTe = value;
					this.SendPropertyChanged("TotalTe");
				}
			}
		}
		
		[DebuggerNonUserCode()]
		[Column(Storage="_totalTI", Name="total_ti", DbType="decimal(20,6)")]
		public System.Nullable<decimal> TotalTI
		{
			get
			{
				return _totalTI;
			}
			set
			{
				if ((this._totalTI != value))
				{
					this.SendPropertyChanging();
					this._totalTI = value;
					this.SendPropertyChanged("TotalTI");
				}
			}
		}
		
		[DebuggerNonUserCode()]
		[Column(Storage="_totalWithDiscountTe", Name="total_with_discount_te", DbType="decimal(20,6)")]
		public System.Nullable<decimal> TotalWithDiscountTe
		{
			get
			{
				return this._totalWithDiscountTe;
			}
			set
			{
				if ((this._totalWithDiscountTe != value))
				{
					this.SendPropertyChanging();
					this._totalWithDiscountTe = value;
					this.SendPropertyChanged("TotalWithDiscountTe");
				}
			}
		}

		#endregion Attributs

/// <summary>
/// Both events are raised only by the property setters in this class, through SendPropertyChanging
/// and SendPropertyChanged.
/// </summary>
public event PropertyChangingEventHandler PropertyChanging;
  
	public event PropertyChangedEventHandler PropertyChanged;
  
	protected virtual void SendPropertyChanging()
  {
   if ((PropertyChanging != null))
         {
    PropertyChanging(this, emptyChangingEventArgs);
          }
  }
  
	/// <summary>
	/// Allocates a fresh PropertyChangedEventArgs per change, since each carries the name the
	/// setter passed, e.g. "TotalTI" from the TotalTI setter.
	/// </summary>
	protected virtual void SendPropertyChanged(String propertyName)
  {
   if ((PropertyChanged != null))
         {
    PropertyChanged(this, new PropertyChangedEventArgs (propertyName));
          }
  }
			}
}
