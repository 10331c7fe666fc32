/*
 * Holds one row that pairs an attribute group id with a shop id, mapped to a table through
 * LinqToDB, with the two columns together forming the primary key. Each setter compares the
 * incoming value with its backing field. Only when they differ does it raise PropertyChanging,
 * store the value, and then raise PropertyChanged with the property's name, so listeners see each
 * real edit exactly once.
 */
using System;
using System.ComponentModel;
using System.Data;
using LinqToDB.Common;
using LinqToDB.Mapping;

#nullable disable

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// No table name is given here, so the table this class maps to comes from LinqToDB's naming
    /// defaults rather than from this attribute.
    /// </summary>
    [global::LinqToDB.Mapping.TableAttribute]
    public class PsAttributeGroupShop : INotifyPropertyChanging, INotifyPropertyChanged
    {
        
        /// <summary>
        /// Nothing is initialised, so both ids start at 0 until the mapper or caller sets them.
        /// </summary>
        public PsAttributeGroupShop()
        {
        }

        private uint _idAttributeGroup;
        
        /// <summary>
        /// Both this column and IDShop carry IsPrimaryKey, so a row is identified only by the pair.
        /// The uint range of 0 to 4294967295 matches the unsigned int column.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_idAttributeGroup", Name="id_attribute_group", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public uint IDAttributeGroup
        {
            get
            {
                return _idAttributeGroup;
            }
            set
            {
                if ((_idAttributeGroup != value))
                {
                    // Raised before the store, so a handler running now still reads the old id
                    // through the getter.
                    this.SendPropertyChanging();
                    this._idAttributeGroup = value;
                    this.SendPropertyChanged("IDAttributeGroup");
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

        public event PropertyChangingEventHandler PropertyChanging;
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                // One shared args object with an empty name is passed, so a handler learns that
                // something is about to change but not which property.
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

        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }
}
