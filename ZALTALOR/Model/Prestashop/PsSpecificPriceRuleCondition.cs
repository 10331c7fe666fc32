/*
 * Maps one condition of a specific price rule to a LinqToDB entity holding an identity key, the id
 * of the condition group it belongs to, and two text columns named type and value. Setters store a
 * new value only when it differs from the current one, raising PropertyChanging before the store
 * and PropertyChanged after it.
 */
using LinqToDB.Data;
using LinqToDB.Mapping;
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
	/// <summary>
	/// The table name comes from the class name because the attribute gives none.
	/// </summary>
	[Table]
	public class PsSpecificPriceRuleCondition : INotifyPropertyChanging, INotifyPropertyChanged
    {
        private uint _idSpecificPriceRuleCondition;
        private uint _idSpecificPriceRuleConditionGroup;
        private string _type;
        private string _value;

        public PsSpecificPriceRuleCondition() { }

		/// <summary>
		/// The primary key is an identity column, so the database generates it on insert and
		/// LinqToDB skips it in plain inserts.
		/// </summary>
		[Column(Storage = "_idSpecificPriceRuleCondition", Name = "id_specific_price_rule_condition", DbType = "int unsigned", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
		[DebuggerNonUserCode()]
		public uint IDSpecificPriceRuleCondition
		{
			get
			{
				return _idSpecificPriceRuleCondition;
			}
			set
			{
				if ((_idSpecificPriceRuleCondition != value))
				{
					SendPropertyChanging();
					_idSpecificPriceRuleCondition = value;
					SendPropertyChanged("IDSpecificPriceRuleCondition");
				}
			}
		}

		/// <summary>
		/// The group id is a plain unsigned column; no association is declared, so any join to the
		/// group entity must be written in the query.
		/// </summary>
		[Column(Storage = "_idSpecificPriceRuleConditionGroup", Name = "id_specific_price_rule_condition_group", DbType = "int unsigned", CanBeNull = false)]
		[DebuggerNonUserCode()]
		public uint IDSpecificPriceRuleConditionGroup
		{
			get
			{
				return _idSpecificPriceRuleConditionGroup;
			}
			set
			{
				if ((_idSpecificPriceRuleConditionGroup != value))
				{
					SendPropertyChanging();
					_idSpecificPriceRuleConditionGroup = value;
					SendPropertyChanged("IDSpecificPriceRuleConditionGroup");
				}
			}
		}

		/// <summary>
		/// Neither length nor null is checked in the setter; the varchar(255) size and CanBeNull =
		/// false apply only when the database receives the value.
		/// </summary>
		[Column(Storage = "_type", Name = "type", DbType = "varchar(255)", CanBeNull = false)]
		[DebuggerNonUserCode()]
		public string Type
		{
			get
			{
				return _type;
			}
			set
			{
				// String != compares contents, so reassigning equal text raises no events.
				if ((_type != value))
				{
					SendPropertyChanging();
					_type = value;
					SendPropertyChanged("Type");
				}
			}
		}

		[Column(Storage = "_value", Name = "value", DbType = "varchar(255)", CanBeNull = false)]
		[DebuggerNonUserCode()]
		public string Value
		{
			get
			{
				return _value;
			}
			set
			{
				if ((_value != value))
				{
					SendPropertyChanging();
					_value = value;
					SendPropertyChanged("Value");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			// Taking a local copy of the delegate keeps the null check and the invocation on the
			// same handler list.
			PropertyChangingEventHandler handler = PropertyChanging;
			if ((handler != null))
			{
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

		/// <summary>
		/// This shared static instance has an empty property name, so Changing notifications never
		/// identify the property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
	}
}
