/*
 * Maps a cart rule applied to an order: the order and rule IDs, an optional invoice, the rule's
 * name, its value with and without tax, and a free-shipping flag. As in the other model classes,
 * each setter raises PropertyChanging, stores the value and raises PropertyChanged only when the
 * new value differs from the stored one. With no subscribers, the handlers are skipped and only
 * the field changes.
 */
using LinqToDB.Mapping;
using System.ComponentModel;
using System.Diagnostics;

#pragma warning disable CS1591

namespace ZALTALOR.Model.Prestashop
{
	[global::LinqToDB.Mapping.TableAttribute()]
	public class PsOrderCartRule : System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		private sbyte _freeShipping;
		private uint _idCartRule;
		private uint _idOrder;
		private uint _idOrderCartRule;
		private uint? _idOrderInvoice;
		private string _name;
		private decimal _value;
		private decimal _valueTaxExcl;

		public PsOrderCartRule()
		{
		}

		/// <summary>
		/// Stored as an sbyte for a tinyint(1) column. The setter accepts any value from -128 to
		/// 127, not just 0 and 1.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_freeShipping", Name = "free_shipping", DbType = "tinyint(1)", CanBeNull = false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public sbyte FreeShipping
		{
			get { return _freeShipping; }
			set
			{
				if (_freeShipping != value)
				{
					this.SendPropertyChanging();
					_freeShipping = value;
					this.SendPropertyChanged("FreeShipping");
				}
			}
		}

		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idCartRule", Name = "id_cart_rule", DbType = "int unsigned", CanBeNull = false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public uint IDCartRule
		{
			get { return _idCartRule; }
			set
			{
				if (_idCartRule != value)
				{
					this.SendPropertyChanging();
					_idCartRule = value;
					this.SendPropertyChanged("IDCartRule");
				}
			}
		}

		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idOrder", Name = "id_order", DbType = "int unsigned", CanBeNull = false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public uint IDOrder
		{
			get { return _idOrder; }
			set
			{
				if (_idOrder != value)
				{
					this.SendPropertyChanging();
					_idOrder = value;
					this.SendPropertyChanged("IDOrder");
				}
			}
		}

		/// <summary>
		/// This is the only primary key and an identity column, so the database assigns it. The
		/// mapping puts no uniqueness on the pair of order and cart-rule IDs.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idOrderCartRule", Name = "id_order_cart_rule", DbType = "int unsigned", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public uint IDOrderCartRule
		{
			get { return _idOrderCartRule; }
			set
			{
				if (_idOrderCartRule != value)
				{
					this.SendPropertyChanging();
					_idOrderCartRule = value;
					this.SendPropertyChanged("IDOrderCartRule");
				}
			}
		}

		/// <summary>
		/// Nullable, so an order cart rule can exist with no invoice; null to null raises no
		/// events, while null to a value does.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idOrderInvoice", Name = "id_order_invoice", DbType = "int unsigned")]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public uint? IDOrderInvoice
		{
			get { return _idOrderInvoice; }
			set
			{
				if (_idOrderInvoice != value)
				{
					this.SendPropertyChanging();
					_idOrderInvoice = value;
					this.SendPropertyChanged("IDOrderInvoice");
				}
			}
		}

		/// <summary>
		/// The setter compares by content and does not check null or the 254-character column
		/// length itself.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_name", Name = "name", DbType = "varchar(254)", CanBeNull = false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string Name
		{
			get { return _name; }
			set
			{
				if ((_name != value))
				{
					this.SendPropertyChanging();
					_name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}

		/// <summary>
		/// Value and ValueTaxExcl are decimal(17,2) columns with two decimal places. The setters
		/// keep them independent, so changing one leaves the other as it was.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_value", Name = "value", DbType = "decimal(17,2)", CanBeNull = false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public decimal Value
		{
			get { return _value; }
			set
			{
				if (_value != value)
				{
					this.SendPropertyChanging();
					_value = value;
					this.SendPropertyChanged("Value");
				}
			}
		}

		/// <summary>
		/// Setting 10.00 after 10 raises nothing, because decimal equality ignores trailing zeros.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_valueTaxExcl", Name = "value_tax_excl", DbType = "decimal(17,2)", CanBeNull = false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public decimal ValueTaxExcl
		{
			get { return _valueTaxExcl; }
			set
			{
				if (_valueTaxExcl != value)
				{
					this.SendPropertyChanging();
					_valueTaxExcl = value;
					this.SendPropertyChanged("ValueTaxExcl");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Handlers run before the new value is stored, so reading the property inside a handler
		/// returns the old value.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			PropertyChangingEventHandler handler = this.PropertyChanging;
			if ((handler != null))
			{
				handler(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if ((handler != null))
			{
				handler(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Static, so it is created once for the type and shared by every instance's
		/// PropertyChanging calls; its property name is empty.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
	}
}

#pragma warning restore 1591
