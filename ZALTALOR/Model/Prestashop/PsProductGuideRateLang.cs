/*
 * Maps, for LinqToDB, the comment attached to a product guide rate for one shop and one language.
 * The rate, the shop and the language together form the key, so each rate carries at most one
 * comment per shop and language pair. The comment column is text, which is longer than the
 * varchar(255) used for the rate itself.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Comment of a product guide rate per shop and language.
    /// </summary>
    [Table]
    public class PsProductGuideRateLang : INotifyPropertyChanging, INotifyPropertyChanged
    {
        public PsProductGuideRateLang() { }

        private uint _id_product_guide_rate;
        /// <summary>
        /// Not an identity here: the value must be copied from IdProductGuideRate of the
        /// PsProductGuideRate row before insertion.
        /// </summary>
        [Column(Name = @"id_product_guide_rate", Storage = "_id_product_guide_rate", DbType = @"int(10) unsigned", CanBeNull = false, IsPrimaryKey = true)]
        [DebuggerNonUserCode]
        public uint IdProductGuideRate { get { return _id_product_guide_rate; } set { if (_id_product_guide_rate != value) { SendPropertyChanging(); _id_product_guide_rate = value; SendPropertyChanged(@"IdProductGuideRate"); } } }

        private uint _id_shop;
        [Column(Name = @"id_shop", Storage = "_id_shop", DbType = @"int(10) unsigned", CanBeNull = false, IsPrimaryKey = true)]
        [DebuggerNonUserCode]
        public uint IdShop { get { return _id_shop; } set { if (_id_shop != value) { SendPropertyChanging(); _id_shop = value; SendPropertyChanged(@"IdShop"); } } }

        private uint _id_lang;
        [Column(Name = @"id_lang", Storage = "_id_lang", DbType = @"int(10) unsigned", CanBeNull = false, IsPrimaryKey = true)]
        [DebuggerNonUserCode]
        public uint IdLang { get { return _id_lang; } set { if (_id_lang != value) { SendPropertyChanging(); _id_lang = value; SendPropertyChanged(@"IdLang"); } } }

        private string _comment;
        /// <summary>
        /// Nullable, so null and the empty string are distinct values, and switching between them
        /// counts as a change in the setter.
        /// </summary>
        [Column(Name = @"comment", Storage = "_comment", DbType = @"text", CanBeNull = true)]
        [DebuggerNonUserCode]
        public string Comment { get { return _comment; } set { if (_comment != value) { SendPropertyChanging(); _comment = value; SendPropertyChanged(@"Comment"); } } }

        #region INotifyPropertyChanged and INotifyPropertyChanging Members

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            var handler = PropertyChanging;
            if (handler != null)
            {
                // All PropertyChanging calls share one static argument object with an empty
                // property name; only PropertyChanged names the property.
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
