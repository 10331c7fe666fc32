/*
 * Maps a row of ps_tax_lang for LinqToDB, keyed by the pair of language id and tax id and holding
 * a required name of up to 32 characters. All three setters share one pattern: return when the
 * value is unchanged, otherwise raise PropertyChanging, write the field, and raise PropertyChanged
 * with the property name.
 */
using LinqToDB.Mapping;
using System;
using System.ComponentModel;
using LinqToDB;
using LinqToDB.Data;

namespace ZALTALOR.Model.Prestashop
{
	[Table("ps_tax_lang")]
	public class PsTaxLang : INotifyPropertyChanging, INotifyPropertyChanged
	{
		public PsTaxLang()
		{
		}
		
		#region IDLang

		uint _idLang;
		
		[Column("id_lang", Storage="_idLang", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
		[System.Diagnostics.DebuggerNonUserCode]
		public uint IDLang
		{
			get
			{
				return _idLang;
			}
			set
			{
                if (_idLang != value)
				{
					SendPropertyChanging();
					_idLang = value;
					SendPropertyChanged("IDLang");
				}
			}
		}
		
		#endregion
		
		#region IDTax

		uint _idTax;
		
		/// <summary>
		/// Second half of the composite key. As uint it matches the unsigned column, so ids above
		/// 2147483647 still fit.
		/// </summary>
		[Column("id_tax", Storage="_idTax", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
		[System.Diagnostics.DebuggerNonUserCode]
		public uint IDTax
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
		
		#region Name

		string _name;
		
		[Column("name", Storage="_name", DbType="varchar(32)", CanBeNull=false)]
		[System.Diagnostics.DebuggerNonUserCode]
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
                // Example: changing Name from "a" to "b" raises PropertyChanging while the field
                // still holds "a", then PropertyChanged("Name") once it holds "b".
                if (_name != value)
				{
					SendPropertyChanging();
					_name = value;
					SendPropertyChanged("Name");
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
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
}
