#pragma warning disable 1591

namespace ZALTALOR.Model.Prestashop
{	
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Diagnostics;

	using LinqToDB;
	using LinqToDB.Common;
	using LinqToDB.Data;
	using LinqToDB.Expressions;
	using LinqToDB.Mapping;
	using LinqToDB.SqlQuery;
	using LinqToDB.Linq;
	using LinqToDB.Metadata;
	using LinqToDB.Tools;
	using LinqToDB.DataProvider.MySql;

	/// <summary>
	/// Table: <c>ps_order_detail</c>.
	/// </summary>
	[Table("ps_order_detail")]
	public class PsOrderDetail : INotifyPropertyChanging, INotifyPropertyChanged
	{
		#region Identity

		/// <summary>
		/// Storage names the backing field, so linq2db reads and writes _idOrderDetail directly and
		/// rows it loads raise no change events. Being an identity key, the database assigns this
		/// value on insert.
		/// </summary>
		[Column("id_order_detail", DbType="int unsigned", IsPrimaryKey = true, IsIdentity = true, CanBeNull=false, Storage="_idOrderDetail")]
		[DebuggerNonUserCode]
		public uint IDOrderDetail
		{
			get 
			{ 
				return _idOrderDetail;
			}
			set 
			{				
				// Assigning an equal value raises no events. Changing fires before the field is
				// written, so listeners still see the old value.
				if (_idOrderDetail != value)
				{ 
					SendPropertyChanging();

					_idOrderDetail = value;
					// The name is a string literal that must equal the property's own name. If the
					// property is renamed without this string, PropertyChanged reports a name that
					// no longer exists, and bindings on the new name get no update.
					SendPropertyChanged("IDOrderDetail");
				}
			}
		}

		#endregion

		#region Columns

		/// <summary>
		/// A tinyint(1) column is mapped to a signed byte and used as a 0/1 flag. Nothing here
		/// stops other values from being assigned.
		/// </summary>
		[Column("discount_quantity_applied", DbType="tinyint(1)", CanBeNull=false, Storage="_discountQuantityApplied")]
		[DebuggerNonUserCode]
		public sbyte DiscountQuantityApplied
		{
			get 
			{ 
				return _discountQuantityApplied;
			}
			set 
			{				
				if (_discountQuantityApplied != value)
				{ 
					SendPropertyChanging();

					_discountQuantityApplied = value;
					SendPropertyChanged("DiscountQuantityApplied");
				}
			}
		}

		/// <summary>
		/// Null here maps to NULL in the column. Nullable comparison in the setter treats null to
		/// null as no change.
		/// </summary>
		[Column("download_deadline", DbType="datetime", Storage="_downloadDeadline")]
		[DebuggerNonUserCode]
		public DateTime? DownloadDeadline
		{
			get 
			{ 
				return _downloadDeadline;
			}
			set 
			{				
				// DateTime equality compares ticks only and ignores Kind. Replacing a Local value
				// with a Utc value of the same ticks therefore counts as no change: no events fire
				// and the old Kind is kept.
				if (_downloadDeadline != value)
				{ 
					SendPropertyChanging();

					_downloadDeadline = value;
					SendPropertyChanged("DownloadDeadline");
				}
			}
		}

		/// <summary>
		/// There is no CanBeNull=false here, so null is allowed and written as NULL. The same holds
		/// for every column below whose attribute lacks it.
		/// </summary>
		[Column("download_hash", DbType="varchar(255)", Storage="_downloadHash")]
		[DebuggerNonUserCode]
		public string DownloadHash
		{
			get 
			{ 
				return _downloadHash;
			}
			set 
			{				
				// String inequality compares contents, not references, so a new instance with the
				// same text raises nothing. Null and the empty string differ, so replacing null
				// with "" raises both events.
				if (_downloadHash != value)
				{ 
					SendPropertyChanging();

					_downloadHash = value;
					SendPropertyChanged("DownloadHash");
				}
			}
		}

		/// <summary>
		/// This is a nullable unsigned count, so null and 0 are distinct values and the column
		/// accepts both.
		/// </summary>
		[Column("download_nb", DbType="int unsigned", Storage="_downloadNB")]
		[DebuggerNonUserCode]
		public uint? DownloadNB
		{
			get 
			{ 
				return _downloadNB;
			}
			set 
			{				
				// Lifted comparison treats null and a value as unequal. Setting 0 over null, or
				// null over 0, raises both events; null over null does not.
				if (_downloadNB != value)
				{ 
					SendPropertyChanging();

					_downloadNB = value;
					SendPropertyChanged("DownloadNB");
				}
			}
		}

		/// <summary>
		/// Six decimal places are kept by the column. A C# decimal carrying more digits is rounded
		/// by MySQL when written.
		/// </summary>
		[Column("ecotax", DbType="decimal(21,6)", CanBeNull=false, Storage="_ecotax")]
		[DebuggerNonUserCode]
		public decimal Ecotax
		{
			get 
			{ 
				return _ecotax;
			}
			set 
			{				
				// Decimal equality is numeric and ignores scale, so assigning 1.50m over 1.5m
				// counts as no change and the field keeps 1.5m with its original scale. The 21
				// digits leave 15 before the point, so the largest value is
				// 999999999999999.999999.
				if (_ecotax != value)
				{ 
					SendPropertyChanging();

					_ecotax = value;
					SendPropertyChanged("Ecotax");
				}
			}
		}

		/// <summary>
		/// decimal(5,3) holds at most 99.999, so a rate such as 20.5 fits but 100 does not.
		/// </summary>
		[Column("ecotax_tax_rate", DbType="decimal(5,3)", CanBeNull=false, Storage="_ecotaxTaxRate")]
		[DebuggerNonUserCode]
		public decimal EcotaxTaxRate
		{
			get 
			{ 
				return _ecotaxTaxRate;
			}
			set 
			{				
				if (_ecotaxTaxRate != value)
				{ 
					SendPropertyChanging();

					_ecotaxTaxRate = value;
					SendPropertyChanged("EcotaxTaxRate");
				}
			}
		}

		/// <summary>
		/// Two decimal places only: 12.345 is stored as 12.35 after MySQL rounding.
		/// </summary>
		[Column("group_reduction", DbType="decimal(10,2)", CanBeNull=false, Storage="_groupReduction")]
		[DebuggerNonUserCode]
		public decimal GroupReduction
		{
			get 
			{ 
				return _groupReduction;
			}
			set 
			{				
				if (_groupReduction != value)
				{ 
					SendPropertyChanging();

					_groupReduction = value;
					SendPropertyChanged("GroupReduction");
				}
			}
		}

		/// <summary>
		/// This nullable id may hold NULL or 0, and the two are distinct in both the C# comparison
		/// here and SQL, so a filter for a missing value must test for null.
		/// </summary>
		[Column("id_customization", DbType="int unsigned", Storage="_idCustomization")]
		[DebuggerNonUserCode]
		public uint? IDCustomization
		{
			get 
			{ 
				return _idCustomization;
			}
			set 
			{				
				if (_idCustomization != value)
				{ 
					SendPropertyChanging();

					_idCustomization = value;
					SendPropertyChanged("IDCustomization");
				}
			}
		}

		/// <summary>
		/// This is a NOT NULL unsigned id with no initializer, so a new object carries 0 until an
		/// order id is assigned.
		/// </summary>
		[Column("id_order", DbType="int unsigned", CanBeNull=false, Storage="_idOrder")]
		[DebuggerNonUserCode]
		public uint IDOrder
		{
			get 
			{ 
				return _idOrder;
			}
			set 
			{				
				if (_idOrder != value)
				{ 
					SendPropertyChanging();

					_idOrder = value;
					SendPropertyChanged("IDOrder");
				}
			}
		}

		/// <summary>
		/// Unlike the other ids this column is a signed, nullable int, so it maps to int? rather
		/// than uint?.
		/// </summary>
		[Column("id_order_invoice", DbType="int", Storage="_idOrderInvoice")]
		[DebuggerNonUserCode]
		public int? IDOrderInvoice
		{
			get 
			{ 
				return _idOrderInvoice;
			}
			set 
			{				
				// Lifted int? comparison: null over null raises nothing, while null over 0 or over
				// a negative value counts as a change.
				if (_idOrderInvoice != value)
				{ 
					SendPropertyChanging();

					_idOrderInvoice = value;
					SendPropertyChanged("IDOrderInvoice");
				}
			}
		}

		/// <summary>
		/// A new object starts with shop id 0, and the setter accepts any uint without checking it
		/// against other data.
		/// </summary>
		[Column("id_shop", DbType="int unsigned", CanBeNull=false, Storage="_idShop")]
		[DebuggerNonUserCode]
		public uint IDShop
		{
			get 
			{ 
				return _idShop;
			}
			set 
			{				
				if (_idShop != value)
				{ 
					SendPropertyChanging();

					_idShop = value;
					SendPropertyChanged("IDShop");
				}
			}
		}

		/// <summary>
		/// Nullable like IDWarehouse below, null is written as NULL and the setter uses the same
		/// lifted comparison as IDCustomization.
		/// </summary>
		[Column("id_tax_rules_group", DbType="int unsigned", Storage="_idTaxRulesGroup")]
		[DebuggerNonUserCode]
		public uint? IDTaxRulesGroup
		{
			get 
			{ 
				return _idTaxRulesGroup;
			}
			set 
			{				
				if (_idTaxRulesGroup != value)
				{ 
					SendPropertyChanging();

					_idTaxRulesGroup = value;
					SendPropertyChanged("IDTaxRulesGroup");
				}
			}
		}

		[Column("id_warehouse", DbType="int unsigned", Storage="_idWarehouse")]
		[DebuggerNonUserCode]
		public uint? IDWarehouse
		{
			get 
			{ 
				return _idWarehouse;
			}
			set 
			{				
				if (_idWarehouse != value)
				{ 
					SendPropertyChanging();

					_idWarehouse = value;
					SendPropertyChanged("IDWarehouse");
				}
			}
		}

		/// <summary>
		/// decimal(20,6) keeps 14 digits before the point and 6 after, so the largest value is
		/// 99999999999999.999999. The same type is used by every other decimal column below except
		/// ReductionPercent and TaxRate.
		/// </summary>
		[Column("original_product_price", DbType="decimal(20,6)", CanBeNull=false, Storage="_originalProductPrice")]
		[DebuggerNonUserCode]
		public decimal OriginalProductPrice
		{
			get 
			{ 
				return _originalProductPrice;
			}
			set 
			{				
				if (_originalProductPrice != value)
				{ 
					SendPropertyChanging();

					_originalProductPrice = value;
					SendPropertyChanged("OriginalProductPrice");
				}
			}
		}

		/// <summary>
		/// This field is set separately from OriginalProductPrice; neither setter reads or changes
		/// the other's field.
		/// </summary>
		[Column("original_wholesale_price", DbType="decimal(20,6)", CanBeNull=false, Storage="_originalWholesalePrice")]
		[DebuggerNonUserCode]
		public decimal OriginalWholesalePrice
		{
			get 
			{ 
				return _originalWholesalePrice;
			}
			set 
			{				
				if (_originalWholesalePrice != value)
				{ 
					SendPropertyChanging();

					_originalWholesalePrice = value;
					SendPropertyChanged("OriginalWholesalePrice");
				}
			}
		}

		/// <summary>
		/// Unlike ProductID below, this column is nullable, so a row can carry a product id with no
		/// value here.
		/// </summary>
		[Column("product_attribute_id", DbType="int unsigned", Storage="_productAttributeID")]
		[DebuggerNonUserCode]
		public uint? ProductAttributeID
		{
			get 
			{ 
				return _productAttributeID;
			}
			set 
			{				
				if (_productAttributeID != value)
				{ 
					SendPropertyChanging();

					_productAttributeID = value;
					SendPropertyChanged("ProductAttributeID");
				}
			}
		}

		/// <summary>
		/// The database enforces the 13-character limit. The setter accepts any length.
		/// </summary>
		[Column("product_ean13", DbType="varchar(13)", Storage="_productEan13")]
		[DebuggerNonUserCode]
		public string ProductEan13
		{
			get 
			{ 
				return _productEan13;
			}
			set 
			{				
				if (_productEan13 != value)
				{ 
					SendPropertyChanging();

					_productEan13 = value;
					SendPropertyChanged("ProductEan13");
				}
			}
		}

		/// <summary>
		/// This column is unsigned and NOT NULL, so a new object holds 0 here until it is assigned.
		/// </summary>
		[Column("product_id", DbType="int unsigned", CanBeNull=false, Storage="_productID")]
		[DebuggerNonUserCode]
		public uint ProductID
		{
			get 
			{ 
				return _productID;
			}
			set 
			{				
				if (_productID != value)
				{ 
					SendPropertyChanging();

					_productID = value;
					SendPropertyChanged("ProductID");
				}
			}
		}

		/// <summary>
		/// Nullable varchar(32): null is stored as NULL and differs from an empty string both in
		/// the setter comparison and in SQL.
		/// </summary>
		[Column("product_isbn", DbType="varchar(32)", Storage="_productIsbn")]
		[DebuggerNonUserCode]
		public string ProductIsbn
		{
			get 
			{ 
				return _productIsbn;
			}
			set 
			{				
				if (_productIsbn != value)
				{ 
					SendPropertyChanging();

					_productIsbn = value;
					SendPropertyChanged("ProductIsbn");
				}
			}
		}

		/// <summary>
		/// The column is NOT NULL, so a non-null name must be set before the row is saved.
		/// </summary>
		[Column("product_name", DbType="varchar(255)", CanBeNull=false, Storage="_productName")]
		[DebuggerNonUserCode]
		public string ProductName
		{
			get 
			{ 
				return _productName;
			}
			set 
			{				
				if (_productName != value)
				{ 
					SendPropertyChanging();

					_productName = value;
					SendPropertyChanged("ProductName");
				}
			}
		}

		/// <summary>
		/// This value is stored independently of UnitPriceTaxExcl and the totals; the class derives
		/// no price from another.
		/// </summary>
		[Column("product_price", DbType="decimal(20,6)", CanBeNull=false, Storage="_productPrice")]
		[DebuggerNonUserCode]
		public decimal ProductPrice
		{
			get 
			{ 
				return _productPrice;
			}
			set 
			{				
				if (_productPrice != value)
				{ 
					SendPropertyChanging();

					_productPrice = value;
					SendPropertyChanged("ProductPrice");
				}
			}
		}

		/// <summary>
		/// Being unsigned, this value can never be negative. Code computing this quantity minus the
		/// refunded or returned counts must guard against the wrap noted on
		/// ProductQuantityRefunded.
		/// </summary>
		[Column("product_quantity", DbType="int unsigned", CanBeNull=false, Storage="_productQuantity")]
		[DebuggerNonUserCode]
		public uint ProductQuantity
		{
			get 
			{ 
				return _productQuantity;
			}
			set 
			{				
				if (_productQuantity != value)
				{ 
					SendPropertyChanging();

					_productQuantity = value;
					SendPropertyChanged("ProductQuantity");
				}
			}
		}

		/// <summary>
		/// This is a decimal(20,6) value with six places, unlike the integer quantity columns
		/// around it.
		/// </summary>
		[Column("product_quantity_discount", DbType="decimal(20,6)", CanBeNull=false, Storage="_productQuantityDiscount")]
		[DebuggerNonUserCode]
		public decimal ProductQuantityDiscount
		{
			get 
			{ 
				return _productQuantityDiscount;
			}
			set 
			{				
				if (_productQuantityDiscount != value)
				{ 
					SendPropertyChanging();

					_productQuantityDiscount = value;
					SendPropertyChanged("ProductQuantityDiscount");
				}
			}
		}

		/// <summary>
		/// This is the only quantity column that is signed, so it may hold negative values.
		/// </summary>
		[Column("product_quantity_in_stock", DbType="int(10)", CanBeNull=false, Storage="_productQuantityInStock")]
		[DebuggerNonUserCode]
		public int ProductQuantityInStock
		{
			get 
			{ 
				return _productQuantityInStock;
			}
			set 
			{				
				if (_productQuantityInStock != value)
				{ 
					SendPropertyChanging();

					_productQuantityInStock = value;
					SendPropertyChanged("ProductQuantityInStock");
				}
			}
		}

		/// <summary>
		/// Quantities are unsigned. Subtracting a larger count wraps in unchecked C# arithmetic,
		/// e.g. 2u - 3u = 4294967295, so compare before computing a remaining quantity.
		/// </summary>
		[Column("product_quantity_refunded", DbType="int unsigned", CanBeNull=false, Storage="_productQuantityRefunded")]
		[DebuggerNonUserCode]
		public uint ProductQuantityRefunded
		{
			get 
			{ 
				return _productQuantityRefunded;
			}
			set 
			{				
				if (_productQuantityRefunded != value)
				{ 
					SendPropertyChanging();

					_productQuantityRefunded = value;
					SendPropertyChanged("ProductQuantityRefunded");
				}
			}
		}

		/// <summary>
		/// It is unsigned and NOT NULL like ProductQuantityRefunded, so it wraps the same way if a
		/// larger count is subtracted from it.
		/// </summary>
		[Column("product_quantity_reinjected", DbType="int unsigned", CanBeNull=false, Storage="_productQuantityReinjected")]
		[DebuggerNonUserCode]
		public uint ProductQuantityReinjected
		{
			get 
			{ 
				return _productQuantityReinjected;
			}
			set 
			{				
				if (_productQuantityReinjected != value)
				{ 
					SendPropertyChanging();

					_productQuantityReinjected = value;
					SendPropertyChanged("ProductQuantityReinjected");
				}
			}
		}

		/// <summary>
		/// The mapping is the same unsigned NOT NULL, and the setter does not compare it with
		/// ProductQuantity or the other counts.
		/// </summary>
		[Column("product_quantity_return", DbType="int unsigned", CanBeNull=false, Storage="_productQuantityReturn")]
		[DebuggerNonUserCode]
		public uint ProductQuantityReturn
		{
			get 
			{ 
				return _productQuantityReturn;
			}
			set 
			{				
				if (_productQuantityReturn != value)
				{ 
					SendPropertyChanging();

					_productQuantityReturn = value;
					SendPropertyChanged("ProductQuantityReturn");
				}
			}
		}

		/// <summary>
		/// Nullable varchar(32): the setter accepts any length, so strings past 32 characters
		/// depend on the server's handling.
		/// </summary>
		[Column("product_reference", DbType="varchar(32)", Storage="_productReference")]
		[DebuggerNonUserCode]
		public string ProductReference
		{
			get 
			{ 
				return _productReference;
			}
			set 
			{				
				if (_productReference != value)
				{ 
					SendPropertyChanging();

					_productReference = value;
					SendPropertyChanged("ProductReference");
				}
			}
		}

		[Column("product_supplier_reference", DbType="varchar(32)", Storage="_productSupplierReference")]
		[DebuggerNonUserCode]
		public string ProductSupplierReference
		{
			get 
			{ 
				return _productSupplierReference;
			}
			set 
			{				
				if (_productSupplierReference != value)
				{ 
					SendPropertyChanging();

					_productSupplierReference = value;
					SendPropertyChanged("ProductSupplierReference");
				}
			}
		}

		/// <summary>
		/// Nullable varchar(12): like ProductEan13, the length is not checked before the value
		/// reaches the database.
		/// </summary>
		[Column("product_upc", DbType="varchar(12)", Storage="_productUpc")]
		[DebuggerNonUserCode]
		public string ProductUpc
		{
			get 
			{ 
				return _productUpc;
			}
			set 
			{				
				if (_productUpc != value)
				{ 
					SendPropertyChanging();

					_productUpc = value;
					SendPropertyChanged("ProductUpc");
				}
			}
		}

		/// <summary>
		/// This is a NOT NULL decimal with six places, so a new object writes 0 when no weight has
		/// been set.
		/// </summary>
		[Column("product_weight", DbType="decimal(20,6)", CanBeNull=false, Storage="_productWeight")]
		[DebuggerNonUserCode]
		public decimal ProductWeight
		{
			get 
			{ 
				return _productWeight;
			}
			set 
			{				
				if (_productWeight != value)
				{ 
					SendPropertyChanging();

					_productWeight = value;
					SendPropertyChanged("ProductWeight");
				}
			}
		}

		/// <summary>
		/// This value is held apart from OriginalWholesalePrice, and the class keeps no link
		/// between the two.
		/// </summary>
		[Column("purchase_supplier_price", DbType="decimal(20,6)", CanBeNull=false, Storage="_purchaseSupplierPrice")]
		[DebuggerNonUserCode]
		public decimal PurchaseSupplierPrice
		{
			get 
			{ 
				return _purchaseSupplierPrice;
			}
			set 
			{				
				if (_purchaseSupplierPrice != value)
				{ 
					SendPropertyChanging();

					_purchaseSupplierPrice = value;
					SendPropertyChanged("PurchaseSupplierPrice");
				}
			}
		}

		[Column("reduction_amount", DbType="decimal(20,6)", CanBeNull=false, Storage="_reductionAmount")]
		[DebuggerNonUserCode]
		public decimal ReductionAmount
		{
			get 
			{ 
				return _reductionAmount;
			}
			set 
			{				
				if (_reductionAmount != value)
				{ 
					SendPropertyChanging();

					_reductionAmount = value;
					SendPropertyChanged("ReductionAmount");
				}
			}
		}

		/// <summary>
		/// The tax-excluded and tax-included reductions are separate fields. Setting one leaves the
		/// other unchanged, so callers must keep the pair in step themselves.
		/// </summary>
		[Column("reduction_amount_tax_excl", DbType="decimal(20,6)", CanBeNull=false, Storage="_reductionAmountTaxExcl")]
		[DebuggerNonUserCode]
		public decimal ReductionAmountTaxExcl
		{
			get 
			{ 
				return _reductionAmountTaxExcl;
			}
			set 
			{				
				if (_reductionAmountTaxExcl != value)
				{ 
					SendPropertyChanging();

					_reductionAmountTaxExcl = value;
					SendPropertyChanged("ReductionAmountTaxExcl");
				}
			}
		}

		[Column("reduction_amount_tax_incl", DbType="decimal(20,6)", CanBeNull=false, Storage="_reductionAmountTaxIncl")]
		[DebuggerNonUserCode]
		public decimal ReductionAmountTaxIncl
		{
			get 
			{ 
				return _reductionAmountTaxIncl;
			}
			set 
			{				
				if (_reductionAmountTaxIncl != value)
				{ 
					SendPropertyChanging();

					_reductionAmountTaxIncl = value;
					SendPropertyChanged("ReductionAmountTaxIncl");
				}
			}
		}

		/// <summary>
		/// The percentage is kept with two decimals: 12.5 is stored as 12.50.
		/// </summary>
		[Column("reduction_percent", DbType="decimal(10,2)", CanBeNull=false, Storage="_reductionPercent")]
		[DebuggerNonUserCode]
		public decimal ReductionPercent
		{
			get 
			{ 
				return _reductionPercent;
			}
			set 
			{				
				if (_reductionPercent != value)
				{ 
					SendPropertyChanging();

					_reductionPercent = value;
					SendPropertyChanged("ReductionPercent");
				}
			}
		}

		/// <summary>
		/// An unsigned tinyint maps to byte, so values range from 0 to 255.
		/// </summary>
		[Column("tax_computation_method", DbType="tinyint(1) unsigned", CanBeNull=false, Storage="_taxComputationMethod")]
		[DebuggerNonUserCode]
		public byte TaxComputationMethod
		{
			get 
			{ 
				return _taxComputationMethod;
			}
			set 
			{				
				if (_taxComputationMethod != value)
				{ 
					SendPropertyChanging();

					_taxComputationMethod = value;
					SendPropertyChanged("TaxComputationMethod");
				}
			}
		}

		/// <summary>
		/// The column holds at most 16 characters. Longer names depend on the server's handling of
		/// overlong strings.
		/// </summary>
		[Column("tax_name", DbType="varchar(16)", CanBeNull=false, Storage="_taxName")]
		[DebuggerNonUserCode]
		public string TaxName
		{
			get 
			{ 
				return _taxName;
			}
			set 
			{				
				// String comparison is ordinal and case-sensitive, so changing "A" to "a" counts
				// as a change and raises both events.
				if (_taxName != value)
				{ 
					SendPropertyChanging();

					_taxName = value;
					SendPropertyChanged("TaxName");
				}
			}
		}

		/// <summary>
		/// Three decimal places, up to 9999999.999.
		/// </summary>
		[Column("tax_rate", DbType="decimal(10,3)", CanBeNull=false, Storage="_taxRate")]
		[DebuggerNonUserCode]
		public decimal TaxRate
		{
			get 
			{ 
				return _taxRate;
			}
			set 
			{				
				if (_taxRate != value)
				{ 
					SendPropertyChanging();

					_taxRate = value;
					SendPropertyChanged("TaxRate");
				}
			}
		}

		/// <summary>
		/// Totals are stored as given. Nothing in the class multiplies UnitPriceTaxExcl by
		/// ProductQuantity or applies TaxRate, so changing a unit price or quantity leaves this
		/// total as it was.
		/// </summary>
		[Column("total_price_tax_excl", DbType="decimal(20,6)", CanBeNull=false, Storage="_totalPriceTaxExcl")]
		[DebuggerNonUserCode]
		public decimal TotalPriceTaxExcl
		{
			get 
			{ 
				return _totalPriceTaxExcl;
			}
			set 
			{				
				if (_totalPriceTaxExcl != value)
				{ 
					SendPropertyChanging();

					_totalPriceTaxExcl = value;
					SendPropertyChanged("TotalPriceTaxExcl");
				}
			}
		}

		[Column("total_price_tax_incl", DbType="decimal(20,6)", CanBeNull=false, Storage="_totalPriceTaxIncl")]
		[DebuggerNonUserCode]
		public decimal TotalPriceTaxIncl
		{
			get 
			{ 
				return _totalPriceTaxIncl;
			}
			set 
			{				
				if (_totalPriceTaxIncl != value)
				{ 
					SendPropertyChanging();

					_totalPriceTaxIncl = value;
					SendPropertyChanged("TotalPriceTaxIncl");
				}
			}
		}

		/// <summary>
		/// Shipping totals, like the line totals above, come as a tax-excluded and tax-included
		/// pair that are set independently.
		/// </summary>
		[Column("total_shipping_price_tax_excl", DbType="decimal(20,6)", CanBeNull=false, Storage="_totalShippingPriceTaxExcl")]
		[DebuggerNonUserCode]
		public decimal TotalShippingPriceTaxExcl
		{
			get 
			{ 
				return _totalShippingPriceTaxExcl;
			}
			set 
			{				
				if (_totalShippingPriceTaxExcl != value)
				{ 
					SendPropertyChanging();

					_totalShippingPriceTaxExcl = value;
					SendPropertyChanged("TotalShippingPriceTaxExcl");
				}
			}
		}

		[Column("total_shipping_price_tax_incl", DbType="decimal(20,6)", CanBeNull=false, Storage="_totalShippingPriceTaxIncl")]
		[DebuggerNonUserCode]
		public decimal TotalShippingPriceTaxIncl
		{
			get 
			{ 
				return _totalShippingPriceTaxIncl;
			}
			set 
			{				
				if (_totalShippingPriceTaxIncl != value)
				{ 
					SendPropertyChanging();

					_totalShippingPriceTaxIncl = value;
					SendPropertyChanged("TotalShippingPriceTaxIncl");
				}
			}
		}

		/// <summary>
		/// The class neither computes nor checks any total from this unit price; each of them is
		/// written only through its own setter.
		/// </summary>
		[Column("unit_price_tax_excl", DbType="decimal(20,6)", CanBeNull=false, Storage="_unitPriceTaxExcl")]
		[DebuggerNonUserCode]
		public decimal UnitPriceTaxExcl
		{
			get 
			{ 
				return _unitPriceTaxExcl;
			}
			set 
			{				
				if (_unitPriceTaxExcl != value)
				{ 
					SendPropertyChanging();

					_unitPriceTaxExcl = value;
					SendPropertyChanged("UnitPriceTaxExcl");
				}
			}
		}

		[Column("unit_price_tax_incl", DbType="decimal(20,6)", CanBeNull=false, Storage="_unitPriceTaxIncl")]
		[DebuggerNonUserCode]
		public decimal UnitPriceTaxIncl
		{
			get 
			{ 
				return _unitPriceTaxIncl;
			}
			set 
			{				
				if (_unitPriceTaxIncl != value)
				{ 
					SendPropertyChanging();

					_unitPriceTaxIncl = value;
					SendPropertyChanged("UnitPriceTaxIncl");
				}
			}
		}

		#endregion

		#region Backing Fields

		/// <summary>
		/// Each field name must match the Storage string in its Column attribute exactly, odd
		/// casing included. Renaming one without the other breaks the mapping.
		/// </summary>
		private sbyte _discountQuantityApplied;
        /// <summary>
        /// None of the fields has an initializer. A new object therefore holds 0 in numeric fields
        /// and null in nullable and string fields until they are set.
        /// </summary>
        private DateTime? _downloadDeadline;
        private string _downloadHash;
        private uint? _downloadNB;
        private decimal _ecotax;
        private decimal _ecotaxTaxRate;
        private decimal _groupReduction;
        private uint? _idCustomization;
        private uint _idOrder;
        /// <summary>
        /// This is zero on a new object, and it holds a real id only after it is assigned or loaded
        /// from a row.
        /// </summary>
        private uint _idOrderDetail;
        private int? _idOrderInvoice;
        private uint _idShop;
        private uint? _idTaxRulesGroup;
        private uint? _idWarehouse;
        private decimal _originalProductPrice;
        private decimal _originalWholesalePrice;
        private uint? _productAttributeID;
        private string _productEan13;
        private uint _productID;
        private string _productIsbn;
        private string _productName;
        private decimal _productPrice;
        private uint _productQuantity;
        private decimal _productQuantityDiscount;
        private int _productQuantityInStock;
        private uint _productQuantityRefunded;
        private uint _productQuantityReinjected;
        private uint _productQuantityReturn;
        private string _productReference;
        private string _productSupplierReference;
        private string _productUpc;
        private decimal _productWeight;
        private decimal _purchaseSupplierPrice;
        private decimal _reductionAmount;
        private decimal _reductionAmountTaxExcl;
        private decimal _reductionAmountTaxIncl;
        private decimal _reductionPercent;
        private byte _taxComputationMethod;
        /// <summary>
        /// This field starts null while tax_name is NOT NULL, so a name must be set before saving,
        /// as with _productName.
        /// </summary>
        private string _taxName;
        private decimal _taxRate;
        private decimal _totalPriceTaxExcl;
        private decimal _totalPriceTaxIncl;
        private decimal _totalShippingPriceTaxExcl;
        private decimal _totalShippingPriceTaxIncl;
        private decimal _unitPriceTaxExcl;
        private decimal _unitPriceTaxIncl;

        #endregion

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Both events fire only from the property setters. Loading through linq2db fills the
        /// fields without raising them.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;
		/// <summary>
		/// PropertyChanged is raised only after the new value is stored, so a handler reading the
		/// property sees the new value. A subscriber must attach before the setter runs to hear
		/// about that change.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		// Used for NotifyPropertyChanged
		private static readonly PropertyChangingEventArgs _emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// The same argument instance with an empty name is passed for every property, so a
		/// PropertyChanging listener cannot tell which property is about to change.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			// With no subscribers the event is null and nothing is raised.
			PropertyChanging?.Invoke(this, _emptyChangingEventArgs);
		}

		/// <summary>
		/// Virtual so a subclass can intercept or extend notification.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			// A new argument object is created per call because each carries the property name
			// that bound views filter on.
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion
	}
}
#pragma warning restore 1591
