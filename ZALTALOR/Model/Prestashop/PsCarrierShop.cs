/*
 * Holds one row that links a carrier id to a shop id, mapped through LinqToDB, with both ids
 * together as the primary key. Each setter raises PropertyChanging, writes the field, then raises
 * PropertyChanged naming the property, but only when the new value differs from the stored one.
 */
using System;
using System.ComponentModel;
using System.Data;
using LinqToDB.Common;
using LinqToDB.Mapping;

#nullable disable

namespace ZALTALOR.Model.Prestashop
{
    [global::LinqToDB.Mapping.TableAttribute]
    public class PsCarrierShop : INotifyPropertyChanging, INotifyPropertyChanged
    {
        
        /// <summary>
        /// Both ids start at 0.
        /// </summary>
        public PsCarrierShop()
        {
        }

        private uint _idCarrier;
        
        /// <summary>
        /// Keyed together with IDShop, so one carrier can be listed once per shop.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_idCarrier", Name="id_carrier", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public uint IDCarrier
        {
            get
            {
                return _idCarrier;
            }
            set
            {
                if ((_idCarrier != value))
                {
                    this.SendPropertyChanging();
                    this._idCarrier = value;
                    this.SendPropertyChanged("IDCarrier");
                }
            }
        }

        private uint _idShop;
        
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_idShop", Name="id_shop", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public uint IDShop
        {
            get
            {
                return _idShop;
            }
            set
            {
                // Skips equal values, so re-assigning an id loaded from the database raises no
                // events.
                if ((_idShop != value))
                {
                    this.SendPropertyChanging();
                    this._idShop = value;
                    this.SendPropertyChanged("IDShop");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// No handler attached means nothing is raised; the null check covers that case.
        /// </summary>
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

        /// <summary>
        /// One instance for the whole class, with an empty property name, reused on every changing
        /// notice.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }
}
