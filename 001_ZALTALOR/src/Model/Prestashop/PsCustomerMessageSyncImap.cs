using LinqToDB.Mapping;
namespace ZALTALOR.Model.Prestashop
{
	/// <summary>
	/// Database table <i>ps_customer_message_sync_imap</i>. 
	/// </summary>
	[Table()]
	public class PsCustomerMessageSyncImap
	{
		private byte[] _md5hEader; // varbinary(32)

		#region Columns mapping
		/// <summary>
		/// The setter compares array references, not contents, and raises no change events, so
		/// edits to this record are not tracked.
		/// </summary>
		[Column("md5_header", Storage="_md5hEader", CanBeNull=false, DbType="varbinary(32)")]
		public byte[] MD5Header { get { return _md5hEader; } set { if (_md5hEader != value) { _md5hEader = value; }}}
		#endregion
	}
}
