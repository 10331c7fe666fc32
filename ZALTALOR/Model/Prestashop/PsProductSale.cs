/*
 * Maps one row of a product-sale table to a LinqToDB entity with four columns, keyed on the
 * product id alone. Each property setter first compares the new value with its private field. Only
 * when they differ does it raise PropertyChanging, write the field, then raise PropertyChanged
 * with the property's name. Listeners therefore get a before and an after notification around each
 * real change and none for a repeated value.
 */
using System;
using System.ComponentModel;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// No Name is given on the attribute, so LinqToDB falls back to its default naming for the
    /// table.
    /// </summary>
    [Table]
    public class PsProductSale : INotifyPropertyChanging, INotifyPropertyChanged
    {
        public PsProductSale()
        {

        }

        #region INotifyPropertyChanging and INotifyPropertyChanged

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Fires with the shared empty-name args, so a listener learns that some property is about
        /// to change but not which one; with no subscribers it does nothing.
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
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// One instance serves every setter and every object of this class, because its property
        /// name is empty and never varies.
        /// </summary>
        static readonly PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");

        #endregion
        private DateTime? _dateUpd;
        private uint _idProduct;
        private uint _quantity;
        private uint _saleNBR;

        /// <summary>
        /// A SQL date column keeps no time of day, and without CanBeNull=false the column may hold
        /// null, which the nullable field carries through.
        /// </summary>
        [Column(Storage="_dateUpd", Name="date_upd", DbType="date")]
        public DateTime? DateUpd
        {
            get
            {
                return this._dateUpd;
            }
            set
            {
                // Lifted comparison on DateTime?: null to null counts as equal and raises nothing,
                // while null to a date or a date to null raises both events.
                if ((_dateUpd != value))
                {
                    this.SendPropertyChanging();
                    this._dateUpd = value;
                    this.SendPropertyChanged("DateUpd");
                }
            }
        }

        /// <summary>
        /// The only primary-key column, so LinqToDB locates a row by product id alone when it
        /// updates or deletes this entity.
        /// </summary>
        [Column(Storage="_idProduct", Name="id_product", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
        public uint IDProduct
        {
            get
            {
                return this._idProduct;
            }
            set
            {
                if ((_idProduct != value))
                {
                    this.SendPropertyChanging();
                    this._idProduct = value;
                    this.SendPropertyChanged("IDProduct");
                }
            }
        }

        [Column(Storage="_quantity", Name="quantity", DbType="int unsigned", CanBeNull=false)]
        public uint Quantity
        {
            get
            {
                return this._quantity;
            }
            set
            {
                if ((_quantity != value))
                {
                    this.SendPropertyChanging();
                    this._quantity = value;
                    this.SendPropertyChanged("Quantity");
                }
            }
        }

        [Column(Storage="_saleNBR", Name="sale_nbr", DbType="int unsigned", CanBeNull=false)]
        public uint SaleNBR
        {
            get
            {
                return this._saleNBR;
            }
            set
            {
                if ((_saleNBR != value))
                {
                    this.SendPropertyChanging();
                    this._saleNBR = value;
                    this.SendPropertyChanged("SaleNBR");
                }
            }
        }
    }
}
