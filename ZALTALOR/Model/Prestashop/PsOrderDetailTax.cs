#pragma warning disable 1591

namespace ZALTALOR.Model.Prestashop
{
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
	/// Table: <c>ps_order_detail_tax</c>.
	/// </summary>
	[Table("ps_order_detail_tax")]
	public class PsOrderDetailTax
	{
		#region Columns

		/// <summary>
		/// Storage names the backing field, so LinqToDB can read and write _idOrderDetail directly
		/// instead of going through this property.
		/// </summary>
		[Column("id_order_detail", DbType="int", CanBeNull=false, Storage="_idOrderDetail")]
		[DebuggerNonUserCode]
		public int IDOrderDetail
		{
			get
			{
				return _idOrderDetail;
			}
			set
			{
				// Nothing else happens on change, so the comparison leaves the result the same as
				// a plain assignment.
				if (_idOrderDetail != value) {

					_idOrderDetail = value;
				}
			}
		}

		[Column("id_tax", DbType="int", CanBeNull=false, Storage="_idTax")]
		[DebuggerNonUserCode]
		public int IDTax
		{
			get
			{
				return _idTax;
			}
			set
			{
				if (_idTax != value) {

					_idTax = value;
				}
			}
		}

		/// <summary>
		/// decimal(16,6) holds at most ten integer digits and six fractional digits, which C#
		/// decimal represents exactly.
		/// </summary>
		[Column("total_amount", DbType="decimal(16,6)", CanBeNull=false, Storage="_totalAmount")]
		[DebuggerNonUserCode]
		public decimal TotalAmount
		{
			get
			{
				return _totalAmount;
			}
			set
			{
				if (_totalAmount != value) {

					_totalAmount = value;
				}
			}
		}

		[Column("unit_amount", DbType="decimal(16,6)", CanBeNull=false, Storage="_unitAmount")]
		[DebuggerNonUserCode]
		public decimal UnitAmount
		{
			get
			{
				return _unitAmount;
			}
			set
			{
				if (_unitAmount != value) {

					_unitAmount = value;
				}
			}
		}

		#endregion

		#region Backing Fields

		private int _idOrderDetail;
		private int _idTax;
		private decimal _totalAmount;
		private decimal _unitAmount;

        #endregion
    }
}
#pragma warning restore 1591
