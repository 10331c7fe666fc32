/*
 * Describes one row of a link table between country ids and shop ids for LinqToDB. The row is
 * identified only by the pair id_country and id_shop. Each setter compares, then raises
 * PropertyChanging, stores, and raises PropertyChanged, skipping all of it for an equal value.
 */
using System;
using System.Data;
using System.ComponentModel;
using LinqToDB.Mapping;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;


namespace ZALTALOR.Model.Prestashop
{
    [Table]
    public class PsCountryShop : INotifyPropertyChanging, INotifyPropertyChanged
    {

        private uint _idCountry;

        private uint _idShop;

        /// <summary>
        /// Both keys start at 0, and neither is an identity, so both must be assigned.
        /// </summary>
        public PsCountryShop()
        {
        }

        [Column(Storage = "_idCountry", Name = "id_country", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
        [DebuggerNonUserCode()]
        public uint IDCountry
        {
            get
            {
                return this._idCountry;
            }
            set
            {
                // Writing 12 over 12 returns without touching the field or firing events.
                if ((this._idCountry != value))
                {
                    this.SendPropertyChanging();
                    this._idCountry = value;
                    this.SendPropertyChanged("IDCountry");
                }
            }
        }

        [Column(Storage = "_idShop", Name = "id_shop", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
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
                // The argument object is static and shared, with an empty property name.
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            // Copying the delegate before the null check avoids calling a handler list that became
            // null in between.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if ((handler != null))
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
    }
}
