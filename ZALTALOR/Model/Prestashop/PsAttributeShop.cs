/*
 * Holds one row that links an attribute id to a shop id, mapped through LinqToDB, with both
 * columns together as the primary key. The setters skip equal values. Otherwise they raise
 * PropertyChanging, store the value, then raise PropertyChanged with the property's name, so
 * anything bound to these events sees only real edits.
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
    public class PsAttributeShop : INotifyPropertyChanging, INotifyPropertyChanged
    {
        
        /// <summary>
        /// Both ids start at 0 until assigned.
        /// </summary>
        public PsAttributeShop()
        {
        }

        private uint _idAttribute;
        
        /// <summary>
        /// This id and IDShop are both marked IsPrimaryKey, so the same attribute may appear once
        /// per shop.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_idAttribute", Name="id_attribute", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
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

        private uint _idShop;
        
        /// <summary>
        /// Storage names the backing field that LinqToDB should use for this column, matching the
        /// field declared just above.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_idShop", Name="id_shop", DbType="int", IsPrimaryKey=true, CanBeNull=false)]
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
                    // Handlers run before the new id is written and again after it, by way of the
                    // changed event that follows.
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

        /// <summary>
        /// Created once for the class and shared by every instance, so no allocation happens per
        /// change notification.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }
}
