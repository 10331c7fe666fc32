/*
 * Maps one row that ties a carrier, a shop and a tax rules group together through LinqToDB, with
 * all three ids forming the primary key. Each setter compares the new value with the field and, on
 * a difference, raises PropertyChanging, stores the value, then raises PropertyChanged with the
 * property's name.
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
    public class PsCarrierTaxRulesGroupShop : INotifyPropertyChanging, INotifyPropertyChanged
    {
        
        /// <summary>
        /// All three ids start at 0.
        /// </summary>
        public PsCarrierTaxRulesGroupShop()
        {
        }

        private uint _idCarrier;
        
        /// <summary>
        /// This is one of three IsPrimaryKey columns, so a row is unique only for the full carrier,
        /// shop and tax rules group combination.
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
                if ((_idShop != value))
                {
                    this.SendPropertyChanging();
                    this._idShop = value;
                    this.SendPropertyChanged("IDShop");
                }
            }
        }

        private uint _idTaxRulesGroup;
        
        /// <summary>
        /// Being part of the key, this id identifies a row together with the other two; the mapping
        /// has no separate id column.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_idTaxRulesGroup", Name="id_tax_rules_group", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public uint IDTaxRulesGroup
        {
            get
            {
                return _idTaxRulesGroup;
            }
            set
            {
                // Equal values leave the field untouched and fire no events.
                if ((_idTaxRulesGroup != value))
                {
                    this.SendPropertyChanging();
                    this._idTaxRulesGroup = value;
                    this.SendPropertyChanged("IDTaxRulesGroup");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Called ahead of each field write, so handlers still see the old value.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        /// <summary>
        /// Called after the write with the property's name, so handlers see the new value.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Shared by every instance; its empty name does not say which property is changing.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }
}
