/*
 * Maps, for LinqToDB, the product row whose generated key IdProductExtraField also appears in the
 * keys of PsProductExtraFieldShop and PsProductExtraFieldLang. Only three columns are declared, so
 * loading an instance fills nothing else, whatever other columns the table holds. Setters notify
 * only on a real change of value, raising PropertyChanging before the store and PropertyChanged
 * after it.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Extra field values of a product. Each DWF extra field is a column of its own, written
    /// by the repository UpdateExtraField.
    /// </summary>
    [Table]
    public class PsProductExtraField : INotifyPropertyChanging, INotifyPropertyChanged
    {
        public PsProductExtraField() { }

        private uint _id_product_extra_field;
        /// <summary>
        /// Generated by the database on insert; until then it holds 0, the default of uint.
        /// </summary>
        [Column(Name = @"id_product_extra_field", Storage = "_id_product_extra_field", DbType = @"int(10) unsigned", CanBeNull = false, IsPrimaryKey = true, IsIdentity = true)]
        [DebuggerNonUserCode]
        public uint IdProductExtraField { get { return _id_product_extra_field; } set { if (_id_product_extra_field != value) { SendPropertyChanging(); _id_product_extra_field = value; SendPropertyChanged(@"IdProductExtraField"); } } }

        private uint _id_product;
        [Column(Name = @"id_product", Storage = "_id_product", DbType = @"int(10) unsigned", CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint IdProduct { get { return _id_product; } set { if (_id_product != value) { SendPropertyChanging(); _id_product = value; SendPropertyChanged(@"IdProduct"); } } }

        private uint _id_shop_default;
        /// <summary>
        /// Not part of the key: a row is identified by IdProductExtraField alone, whatever its
        /// product and shop values.
        /// </summary>
        [Column(Name = @"id_shop_default", Storage = "_id_shop_default", DbType = @"int(10) unsigned", CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint IdShopDefault { get { return _id_shop_default; } set { if (_id_shop_default != value) { SendPropertyChanging(); _id_shop_default = value; SendPropertyChanged(@"IdShopDefault"); } } }

        #region INotifyPropertyChanged and INotifyPropertyChanging Members

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            // Reading the event into a local before the test keeps a concurrent unsubscribe from
            // causing a null call.
            var handler = PropertyChanging;
            if (handler != null)
            {
                handler(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

        #endregion
    }
}
