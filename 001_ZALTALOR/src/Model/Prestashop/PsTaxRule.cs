using LinqToDB.Mapping;
using System;
using System.ComponentModel;
using LinqToDB;
using LinqToDB.Data;

namespace ZALTALOR.Model.Prestashop
{
	/// <summary>
	/// One rule inside a tax rules group, linking a tax to a country, state and zip range.
	/// IDTaxRule alone is the key and is generated on insert. The other ids are plain columns with
	/// no relation declared here.
	/// </summary>
	[Table("ps_tax_rule")]
    public class PsTaxRule : INotifyPropertyChanging, INotifyPropertyChanged
	{
		public PsTaxRule()
		{
		}
		
		#region Behavior

		int _behavior;
		
		[Column("behavior", Storage="_behavior", DbType="int", CanBeNull=false)]
		[System.Diagnostics.DebuggerNonUserCode]
		public int Behavior
		{
			get
			{
				return _behavior;
			}
			set
			{
                if (_behavior != value)
				{
					SendPropertyChanging();
					_behavior = value;
					SendPropertyChanged("Behavior");
				}
			}
		}
		
		#endregion
		
		#region Description

		string _description;
		
		/// <summary>
		/// Not-null column limited to 100 characters. An empty string still counts as a value, and
		/// the setter checks neither the limit nor null.
		/// </summary>
		[Column("description", Storage="_description", DbType="varchar(100)", CanBeNull=false)]
		[System.Diagnostics.DebuggerNonUserCode]
		public string Description
		{
			get
			{
				return _description;
			}
			set
			{
                if (_description != value)
				{
					SendPropertyChanging();
					_description = value;
					SendPropertyChanged("Description");
				}
			}
		}
		
		#endregion
		
		#region IDCountry

		int _idcOuntry;
		
		[Column("id_country", Storage="_idcOuntry", DbType="int", CanBeNull=false)]
		[System.Diagnostics.DebuggerNonUserCode]
		public int IDCountry
		{
			get
			{
				return _idcOuntry;
			}
			set
			{
                if (_idcOuntry != value)
				{
					SendPropertyChanging();
					_idcOuntry = value;
					SendPropertyChanged("IDCountry");
				}
			}
		}
		
		#endregion
		
		#region IDState

		int _idsTate;
		
		[Column("id_state", Storage="_idsTate", DbType="int", CanBeNull=false)]
		[System.Diagnostics.DebuggerNonUserCode]
		public int IDState
		{
			get
			{
				return _idsTate;
			}
			set
			{
                if (_idsTate != value)
				{
					SendPropertyChanging();
					_idsTate = value;
					SendPropertyChanged("IDState");
				}
			}
		}
		
		#endregion
		
		#region IDTax

		int _idtAx;
		
		/// <summary>
		/// Signed int here while PsTax.IDTax is uint, so matching a rule to its tax needs a
		/// conversion between the two types.
		/// </summary>
		[Column("id_tax", Storage="_idtAx", DbType="int", CanBeNull=false)]
		[System.Diagnostics.DebuggerNonUserCode]
		public int IDTax
		{
			get
			{
				return _idtAx;
			}
			set
			{
                if (_idtAx != value)
				{
					SendPropertyChanging();
					_idtAx = value;
					SendPropertyChanged("IDTax");
				}
			}
		}
		
		#endregion
		
		#region IDTaxRule

		int _idtAxRule;
		
		[Column("id_tax_rule", Storage="_idtAxRule", DbType="int", IsPrimaryKey=true, IsIdentity=true, CanBeNull=false)]
		[System.Diagnostics.DebuggerNonUserCode]
		public int IDTaxRule
		{
			get
			{
				return _idtAxRule;
			}
			set
			{
                if (_idtAxRule != value)
				{
					SendPropertyChanging();
					_idtAxRule = value;
					SendPropertyChanged("IDTaxRule");
				}
			}
		}
		
		#endregion
		
		#region IDTaxRulesGroup

		int _idtAxRulesGroup;
		
		[Column("id_tax_rules_group", Storage="_idtAxRulesGroup", DbType="int", CanBeNull=false)]
		[System.Diagnostics.DebuggerNonUserCode]
		public int IDTaxRulesGroup
		{
			get
			{
				return _idtAxRulesGroup;
			}
			set
			{
                if (_idtAxRulesGroup != value)
				{
					SendPropertyChanging();
					_idtAxRulesGroup = value;
					SendPropertyChanged("IDTaxRulesGroup");
				}
			}
		}
		
		#endregion
		
		#region ZipCodeFrom

		string _zipCodeFrom;
		
		/// <summary>
		/// Zip codes are kept as text of up to 12 characters, so leading zeros survive, e.g.
		/// "01000" stays five characters. Compared as strings, "9" sorts after "10000".
		/// </summary>
		[Column("zipcode_from", Storage="_zipCodeFrom", DbType="varchar(12)", CanBeNull=false)]
		[System.Diagnostics.DebuggerNonUserCode]
		public string ZipCodeFrom
		{
			get
			{
				return _zipCodeFrom;
			}
			set
			{
                if (_zipCodeFrom != value)
				{
					SendPropertyChanging();
					_zipCodeFrom = value;
					SendPropertyChanged("ZipCodeFrom");
				}
			}
		}
		
		#endregion
		
		#region ZipCodeTo

		string _zipCodeTo;
		
		[Column("zipcode_to", Storage="_zipCodeTo", DbType="varchar(12)", CanBeNull=false)]
		[System.Diagnostics.DebuggerNonUserCode]
		public string ZipCodeTo
		{
			get
			{
				return _zipCodeTo;
			}
			set
			{
                if (_zipCodeTo != value)
				{
					SendPropertyChanging();
					_zipCodeTo = value;
					SendPropertyChanged("ZipCodeTo");
				}
			}
		}
		
		#endregion
		
		public event PropertyChangingEventHandler  PropertyChanging;
		public event PropertyChangedEventHandler   PropertyChanged;

        protected virtual void SendPropertyChanging()
		{
            if (PropertyChanging != null)
                PropertyChanging(this, emptyChangingEventArgs);
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
		
		/// <summary>
		/// Shared args with an empty name, as in the other mappings, so PropertyChanging listeners
		/// learn only that something will change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
}
