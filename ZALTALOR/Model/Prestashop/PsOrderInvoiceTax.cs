/*
 * Maps one order-invoice tax row to a LinqToDB entity with four plain properties. Unlike its
 * sibling entities it implements no change notification, so its setters only store the value.
 */
using System;
using System.Diagnostics;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
	[Table]
	public partial class PsOrderInvoiceTax
	{
		private decimal _amount;
		private int _idOrderInvoice;
		private int _idTax;
		private string _type;
		
		public PsOrderInvoiceTax()
		{
			OnCreated();
		}

        /// <summary>
        /// decimal(10,6) leaves 4 digits before the point: 1234.567891 fits, but 12345.0 does not.
        /// </summary>
        [Column(Storage = "_amount", Name = "amount", DbType = "decimal(10,6)", CanBeNull = false)]
        [DebuggerNonUserCode()]
		public decimal Amount
		{
			get
			{
				return this._amount;
			}
			set
			{
				// Without events, this inequality check only skips a redundant store and has no
				// effect a caller can observe.
				if ((this._amount != value))
				{
					this._amount = value;
				}
			}
		}
		
		[Column(Storage="_idOrderInvoice", Name="id_order_invoice", DbType="int", CanBeNull=false)]
        [DebuggerNonUserCode()]
		public int IDOrderInvoice
		{
			get
			{
				return this._idOrderInvoice;
			}
			set
			{
				if ((this._idOrderInvoice != value))
				{
					this._idOrderInvoice = value;
				}
			}
		}
		
		[Column(Storage="_idTax", Name="id_tax", DbType="int", CanBeNull=false)]
        [DebuggerNonUserCode()]
		public int IDTax
		{
			get
			{
				return this._idTax;
			}
			set
			{
				if ((this._idTax != value))
				{
					this._idTax = value;
				}
			}
		}
		
		/// <summary>
		/// Type maps to varchar(15) with CanBeNull = false, yet the field starts as null on a new
		/// instance until it is assigned.
		/// </summary>
		[Column(Storage="_type", Name="type", DbType="varchar(15)", CanBeNull=false)]
        [DebuggerNonUserCode()]
		public string Type
		{
			get
			{
				return this._type;
			}
			set
			{
				if ((this._type != value))
				{
					this._type = value;
				}
			}
		}
		
		#region Extensibility Method Definitions
		partial void OnCreated();
		#endregion
	}
}
