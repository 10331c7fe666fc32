/*
 * Maps a single last_flush datetime column with no key and no change notification; its setter
 * stores a differing value without raising any events.
 */
using System;
using System.Data;
using System.Diagnostics;
using LinqToDB;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
	[global::LinqToDB.Mapping.TableAttribute]
	public class PsSmartyLastFlush
	{
		private DateTime _lastFlush;
		public PsSmartyLastFlush()
		{
		}
		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_lastFlush", Name = "last_flush", DbType = "datetime", CanBeNull = false)]
		[DebuggerNonUserCode()]
		public DateTime LastFlush
		{
			get
			{
				return _lastFlush;
			}
			set
			{
				if ((_lastFlush != value))
				{
					_lastFlush = value;
				}
			}
		}
	}
}
