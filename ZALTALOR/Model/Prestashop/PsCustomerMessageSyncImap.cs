/*
 * Maps the non-null varbinary(32) md5_header column to a byte array whose setter compares array
 * references and raises no change events.
 */
using LinqToDB.Mapping;
namespace ZALTALOR.Model.Prestashop
{
	/// <summary>
	/// Database table <i>ps_customer_message_sync_imap</i>. 
	/// </summary>
	[Table()]
	public class PsCustomerMessageSyncImap
	{
		private byte[] _mD5Header; // varbinary(32)

		#region Columns mapping
		[Column("md5_header", Storage="_mD5Header", CanBeNull=false, DbType="varbinary(32)")]
		public byte[] MD5Header { get { return _mD5Header; } set { if (_mD5Header != value) { _mD5Header = value; }}}
		#endregion
	}
}
