/*
 * Maps a row of ps_tax_rule for LinqToDB. The row holds a generated rule id; ids for a tax rules
 * group, country, state and tax; a zip code range given as two strings; a behaviour number; and a
 * description. The class only stores these values; it applies no rule logic and does not relate
 * the ids to one another. Every setter returns early on an unchanged value and otherwise raises
 * PropertyChanging, writes its backing field, and raises PropertyChanged naming the property.
 */
using LinqToDB.Mapping;
using System;
using System.ComponentModel;
using LinqToDB;
using LinqToDB.Data;

namespace ZALTALOR.Model.Prestashop
{
	[Table("ps_tax_rule")]
    public class PsTaxRule : INotifyPropertyChanging, INotifyPropertyChanged
	{
		public PsTaxRule()
		{
		}
		
		#region Behavior

		int _behavior;
		
		/// <summary>
		/// Stored as a plain int with no range check; this class gives the number no meaning of its
		/// own.
		/// </summary>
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

		int _idCountry;
		
		[Column("id_country", Storage="_idCountry", DbType="int", CanBeNull=false)]
		[System.Diagnostics.DebuggerNonUserCode]
		public int IDCountry
		{
			get
			{
				return _idCountry;
			}
			set
			{
                if (_idCountry != value)
				{
					SendPropertyChanging();
					_idCountry = value;
					SendPropertyChanged("IDCountry");
				}
			}
		}
		
		#endregion
		
		#region IDState

		int _idState;
		
		[Column("id_state", Storage="_idState", DbType="int", CanBeNull=false)]
		[System.Diagnostics.DebuggerNonUserCode]
		public int IDState
		{
			get
			{
				return _idState;
			}
			set
			{
                if (_idState != value)
				{
					SendPropertyChanging();
					_idState = value;
					SendPropertyChanged("IDState");
				}
			}
		}
		
		#endregion
		
		#region IDTax

		int _idTax;
		
		/// <summary>
		/// id_tax is a signed int here, while PsTaxLang maps id_tax as uint, so copying a value
		/// between the two classes needs an explicit conversion.
		/// </summary>
		[Column("id_tax", Storage="_idTax", DbType="int", CanBeNull=false)]
		[System.Diagnostics.DebuggerNonUserCode]
		public int IDTax
		{
			get
			{
				return _idTax;
			}
			set
			{
                if (_idTax != value)
				{
					SendPropertyChanging();
					_idTax = value;
					SendPropertyChanged("IDTax");
				}
			}
		}
		
		#endregion
		
		#region IDTaxRule

		int _idTaxRule;
		
		/// <summary>
		/// The only key column, and an identity, so the database assigns it on insert and keyed
		/// updates match on this single value.
		/// </summary>
		[Column("id_tax_rule", Storage="_idTaxRule", DbType="int", IsPrimaryKey=true, IsIdentity=true, CanBeNull=false)]
		[System.Diagnostics.DebuggerNonUserCode]
		public int IDTaxRule
		{
			get
			{
				return _idTaxRule;
			}
			set
			{
                if (_idTaxRule != value)
				{
					SendPropertyChanging();
					_idTaxRule = value;
					SendPropertyChanged("IDTaxRule");
				}
			}
		}
		
		#endregion
		
		#region IDTaxRulesGroup

		int _idTaxRulesGroup;
		
		/// <summary>
		/// Not part of the key, so many rules may carry the same group id.
		/// </summary>
		[Column("id_tax_rules_group", Storage="_idTaxRulesGroup", DbType="int", CanBeNull=false)]
		[System.Diagnostics.DebuggerNonUserCode]
		public int IDTaxRulesGroup
		{
			get
			{
				return _idTaxRulesGroup;
			}
			set
			{
                if (_idTaxRulesGroup != value)
				{
					SendPropertyChanging();
					_idTaxRulesGroup = value;
					SendPropertyChanged("IDTaxRulesGroup");
				}
			}
		}
		
		#endregion
		
		#region ZipCodeFrom

		string _zipCodeFrom;
		
		/// <summary>
		/// Kept as text of up to 12 characters; the class neither parses the value nor checks that
		/// it precedes ZipCodeTo.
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
		
		/// <summary>
		/// Like ZipCodeFrom, a new instance starts with null even though the column is declared not
		/// null.
		/// </summary>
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
		/// One shared instance serves every PropertyChanging raise across all PsTaxRule objects,
		/// since its empty name never varies.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
}
