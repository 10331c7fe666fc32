/*
 * Maps one row of per-attribute price and weight adjustments for a product through LinqToDB, keyed
 * by its own impact id rather than by the attribute or product ids it carries. The setters follow
 * one pattern: compare with the backing field, and on a difference raise PropertyChanging, write
 * the field, then raise PropertyChanged naming the property. Both decimal columns are compared by
 * numeric value, so reformatting an amount without changing it fires nothing.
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
    public class PsAttributeImpact : INotifyPropertyChanging, INotifyPropertyChanged
    {
        
        /// <summary>
        /// All fields keep their defaults: 0 for each id and 0m for both amounts.
        /// </summary>
        public PsAttributeImpact()
        {
        }

        private uint _idAttribute;
        
        /// <summary>
        /// IDAttribute is not part of the key, so several rows may hold the same attribute id
        /// unless the database itself forbids it.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_idAttribute", Name="id_attribute", DbType="int unsigned", CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public uint IDAttribute
        {
            get
            {
                return _idAttribute;
            }
            set
            {
                if ((_idAttribute != value))
                {
                    this.SendPropertyChanging();
                    this._idAttribute = value;
                    this.SendPropertyChanged("IDAttribute");
                }
            }
        }

        private uint _idAttributeImpact;
        
        /// <summary>
        /// This is the only column marked IsPrimaryKey, so it alone identifies a row for updates
        /// and deletes issued through the mapping.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_idAttributeImpact", Name="id_attribute_impact", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public uint IDAttributeImpact
        {
            get
            {
                return _idAttributeImpact;
            }
            set
            {
                if ((_idAttributeImpact != value))
                {
                    this.SendPropertyChanging();
                    this._idAttributeImpact = value;
                    this.SendPropertyChanged("IDAttributeImpact");
                }
            }
        }

        private uint _idProduct;
        
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_idProduct", Name="id_product", DbType="int unsigned", CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public uint IDProduct
        {
            get
            {
                return _idProduct;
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

        private decimal _price;
        
        /// <summary>
        /// decimal(17,2) keeps two fractional digits in the database, while the C# decimal field
        /// can hold more until the value is stored.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_price", Name="price", DbType="decimal(17,2)", CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public decimal Price
        {
            get
            {
                return _price;
            }
            set
            {
                // decimal equality ignores trailing zeros. For example, setting 5.00m over a held
                // 5.0m counts as equal, so neither event fires and the field keeps 5.0m.
                if ((_price != value))
                {
                    this.SendPropertyChanging();
                    this._price = value;
                    this.SendPropertyChanged("Price");
                }
            }
        }

        private decimal _weight;
        
        /// <summary>
        /// decimal(20,6) allows six fractional digits, so a weight such as 0.125 fits exactly.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_weight", Name="weight", DbType="decimal(20,6)", CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public decimal Weight
        {
            get
            {
                return _weight;
            }
            set
            {
                if ((_weight != value))
                {
                    this.SendPropertyChanging();
                    this._weight = value;
                    this.SendPropertyChanged("Weight");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Called by every setter before the field is written. Being protected virtual, a subclass
        /// can override it to add work ahead of each change.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        /// <summary>
        /// The name passed in is the property's own name, so a handler can tell which value
        /// changed, unlike the changing event.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }
}
