using System;
using System.Diagnostics;
using LinqToDB;
using LinqToDB.Mapping;
using LinqToDB.Data;

namespace ZALTALOR.Model.Prestashop
{
	/// <summary>
    /// Table          : 'ps_linksmenutop_lang'
    /// Column count   : 5
    /// Foreign keys   : 0
    /// Simple props   : 5 
    /// Compose props  : 0 
    /// Enums          : 0 
    /// De.view comuns : 0 
    /// Views          : 0 
    /// </summary>
    [Table]
	public class PsLinksMenuTopLang
	{
		/// <summary>
		/// Row of ps_linksmenutop_lang. No column is marked as primary key. Unlike the other
		/// classes, this one raises no change events, so bound interfaces are not told when a value
		/// changes.
		/// </summary>
		private UInt32	_idLang;			// int(10) unsigned, not null
		private UInt32	_idLinksMenuTop;	// int(10) unsigned, not null
		private UInt32	_idShop;			// int(10) unsigned, not null
		/// <summary>
		/// Label and Link are each limited to 128 characters and mapped as not nullable.
		/// </summary>
		private String	_label;				// varchar(128), not null
		private String	_link;				// varchar(128), not null

		#region Properties
		/// <summary>
		/// Getter Type: uint<br />
		/// DB Type: int unsigned (None, 10) unsigned, not null
		/// </summary>	
		[Column(Storage = "_idLang", Name = @"id_lang", DbType = @"int unsigned", CanBeNull = false, IsIdentity = false)]
		[DebuggerNonUserCode]
		public UInt32 IDLang
		{
			get { return _idLang; }
			set
			{
				// The comparison only skips a redundant assignment; nothing else happens either
				// way.
				if (_idLang != value)
				{
					_idLang = value;
				}
			}
		}

		/// <summary>
		/// Getter Type: uint<br />
		/// DB Type: int unsigned (None, 10) unsigned, not null
		/// </summary>	
		[Column(Storage = "_idLinksMenuTop", Name = @"id_linksmenutop", DbType = @"int unsigned", CanBeNull = false, IsIdentity = false)]
		[DebuggerNonUserCode]
		public UInt32 IDLinksMenuTop
		{
			get { return _idLinksMenuTop; }
			set
			{
				if (_idLinksMenuTop != value)
				{
					_idLinksMenuTop = value;
				}
			}
		}

		/// <summary>
		/// Getter Type: uint<br />
		/// DB Type: int unsigned (None, 10) unsigned, not null
		/// </summary>	
		[Column(Storage = "_idShop", Name = @"id_shop", DbType = @"int unsigned", CanBeNull = false, IsIdentity = false)]
		[DebuggerNonUserCode]
		public UInt32 IDShop
		{
			get { return _idShop; }
			set
			{
				if (_idShop != value)
				{
					_idShop = value;
				}
			}
		}

		/// <summary>
		/// Getter Type: string<br />
		/// DB Type: varchar (None, 128), not null
		/// </summary>	
		[Column(Storage = "_label", Name = @"label", DbType = @"varchar(128)", CanBeNull = false, IsIdentity = false)]
		[DebuggerNonUserCode]
		public String Label
		{
			get { return _label; }
			set
			{
				if (_label != value)
				{
					_label = value;
				}
			}
		}

		/// <summary>
		/// Getter Type: string<br />
		/// DB Type: varchar (None, 128), not null
		/// </summary>	
		[Column(Storage = "_link", Name = @"link", DbType = @"varchar(128)", CanBeNull = false, IsIdentity = false)]
		[DebuggerNonUserCode]
		public String Link
		{
			get { return _link; }
			set
			{
				if (_link != value)
				{
					_link = value;
				}
			}
		}
		#endregion
	}
}
