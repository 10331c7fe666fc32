/*
 * Maps a row that pairs one promotion id with one shop id for LinqToDB, and reports each real
 * change of either id through the standard property-changing and property-changed events. A setter
 * does nothing when the new value equals the stored one. Otherwise it raises PropertyChanging,
 * stores the value, then raises PropertyChanged with the property's name.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
    using global::LinqToDB.Mapping;

    [Table]
    public class PsOleaPromoShop : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One shared instance with an empty property name serves every changing event of every
        /// object, so PropertyChanging listeners cannot tell which property is about to change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        private int _idOleaPromo;
        private int _idShop;

        public PsOleaPromoShop()
        {
        }

        /// <summary>
        /// Both columns carry IsPrimaryKey, so a row is identified by the pair of ids and not by
        /// either one alone.
        /// </summary>
        [Column(Storage = "_idOleaPromo", Name = "id_oleapromo", DbType = "int(10)", IsPrimaryKey = true, CanBeNull = false)]
        [DebuggerNonUserCode()]
        public int IDOleaPromo
        {
            get
            {
                return this._idOleaPromo;
            }
            set
            {
                if ((this._idOleaPromo != value))
                {
                    this.SendPropertyChanging();
                    this._idOleaPromo = value;
                    this.SendPropertyChanged("IDOleaPromo");
                }
            }
        }

        [Column(Storage = "_idShop", Name = "id_shop", DbType = "int", IsPrimaryKey = true, CanBeNull = false)]
        [DebuggerNonUserCode()]
        public int IDShop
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
                    this.SendPropertyChanged("IDShop");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
