/*
 * Maps one row of the ps_supply_order_state_lang table for LinqToDB and reports each property
 * change to listeners. Each setter compares the new value with its backing field. Only when they
 * differ does it raise PropertyChanging, store the value, then raise PropertyChanged with the
 * property's name. Rows are keyed by the pair of language id and supply order state id.
 */
using LinqToDB.Mapping;
using System;
using System.ComponentModel;
using LinqToDB;
using LinqToDB.Data;

namespace ZALTALOR.Model.Prestashop
{
	[Table("ps_supply_order_state_lang")]
	public class PsSupplyOrderStateLang : INotifyPropertyChanging, INotifyPropertyChanged
	{
		public PsSupplyOrderStateLang()
		{
		}
		
		#region IDLang

		uint _idLang;
		
		/// <summary>
		/// Half of a composite primary key with id_supply_order_state. Storage binds the column to
		/// the _idLang field, and the column is unsigned, hence uint.
		/// </summary>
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
		
		#region IDSupplyOrderState

		uint _idSupplyOrderState;
		
		[Column("id_supply_order_state", Storage="_idSupplyOrderState", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
		[System.Diagnostics.DebuggerNonUserCode]
		public uint IDSupplyOrderState
		{
			get
			{
				return _idSupplyOrderState;
			}
			set
			{
                if (_idSupplyOrderState != value)
				{
					SendPropertyChanging();
					_idSupplyOrderState = value;
					SendPropertyChanged("IDSupplyOrderState");
				}
			}
		}
		
		#endregion
		
		#region Name

		string _name;
		
		/// <summary>
		/// Unlike the two key columns, name carries no CanBeNull=false, so null is a valid value
		/// here.
		/// </summary>
		[Column("name", Storage="_name", DbType="varchar(128)")]
		[System.Diagnostics.DebuggerNonUserCode]
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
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
