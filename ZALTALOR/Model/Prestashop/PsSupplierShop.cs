/*
 * Maps the link between a supplier and a shop for linq2db, with both id columns forming the
 * primary key, so a row only records that the pair exists. Each setter raises PropertyChanging and
 * PropertyChanged around the write when the value differs.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB;
using LinqToDB.Mapping;
using System.Linq.Expressions;

namespace ZALTALOR.Model.Prestashop
{
	[Table]
	public class PsSupplierShop: INotifyPropertyChanging, INotifyPropertyChanged
	{
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs (String.Empty);
				
        private uint _idShop;
        private uint _idSupplier;

        #region Colonnes de la table

        /// <summary>
        /// Both columns are key parts, so changing either one on a loaded object changes which row
        /// the object identifies. The setters still raise only the normal change events.
        /// </summary>
        [Column(Storage="_idShop", Name="id_shop", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
        [DebuggerNonUserCode()]
        public uint IDShop
        {
            get
            {
                return this._idShop;
            }
            set
            {
                if ((this._idShop != value))
                {
                    this.SendPropertyChanging();
                    this._idShop = value;
                    this.SendPropertyChanged ("IDShop");
                }
            }
        }

        [Column(Storage="_idSupplier", Name="id_supplier", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
        [DebuggerNonUserCode()]
        public uint IDSupplier
        {
            get
            {
                return this._idSupplier;
            }
            set
            {
                if ((this._idSupplier != value))
                {
                    this.SendPropertyChanging();
                    this._idSupplier = value;
                    this.SendPropertyChanged ("IDSupplier");
                }
            }
        }
		
		#endregion Colonnes de la table
      public event PropertyChangingEventHandler PropertyChanging;
      public event PropertyChangedEventHandler PropertyChanged;

      /// <summary>
      /// Every setter calls this before it writes, passing the shared static args, so one
      /// PropertyChanging notice fires per real change.
      /// </summary>
      protected virtual void SendPropertyChanging()
      {
         if ((PropertyChanging != null))
         {
            PropertyChanging(this, emptyChangingEventArgs);
         }
      }

      protected virtual void SendPropertyChanged(String propertyName)
      {
         if ((PropertyChanged != null))
         {
            PropertyChanged(this, new PropertyChangedEventArgs (propertyName));
         }
      }
	}
}
