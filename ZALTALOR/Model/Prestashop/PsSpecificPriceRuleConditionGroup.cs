/*
 * Maps the link between a specific price rule and one of its condition groups, holding only the
 * two ids. Each setter compares values first and raises PropertyChanging and PropertyChanged
 * around the store only when the value actually differs.
 */
using LinqToDB.Data;
using LinqToDB.Mapping;
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
	[Table]
	public class PsSpecificPriceRuleConditionGroup : INotifyPropertyChanging, INotifyPropertyChanged
    {
        private uint _idSpecificPriceRule;
        private uint _idSpecificPriceRuleConditionGroup;

        public PsSpecificPriceRuleConditionGroup() { }

		/// <summary>
		/// Both columns carry IsPrimaryKey, so the key is composite and updates or deletes match on
		/// the pair.
		/// </summary>
		[Column(Storage = "_idSpecificPriceRule", Name = "id_specific_price_rule", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
		[DebuggerNonUserCode()]
		public uint IDSpecificPriceRule
		{
			get
			{
				return _idSpecificPriceRule;
			}
			set
			{
				if ((_idSpecificPriceRule != value))
				{
					SendPropertyChanging();
					_idSpecificPriceRule = value;
					SendPropertyChanged("IDSpecificPriceRule");
				}
			}
		}

		/// <summary>
		/// The group id is also an identity column, so on insert the database generates it, while
		/// the rule id must be set by the caller beforehand.
		/// </summary>
		[Column(Storage = "_idSpecificPriceRuleConditionGroup", Name = "id_specific_price_rule_condition_group", DbType = "int unsigned", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
		[DebuggerNonUserCode()]
		public uint IDSpecificPriceRuleConditionGroup
		{
			get
			{
				return _idSpecificPriceRuleConditionGroup;
			}
			set
			{
				// Setting the same uint again raises no events.
				if ((_idSpecificPriceRuleConditionGroup != value))
				{
					SendPropertyChanging();
					_idSpecificPriceRuleConditionGroup = value;
					SendPropertyChanged("IDSpecificPriceRuleConditionGroup");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			PropertyChangingEventHandler handler = PropertyChanging;
			if ((handler != null))
			{
				// Changing listeners receive an empty property name from the shared args.
				handler(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(String propertyName)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if ((handler != null))
			{
				handler(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
	}
}
