/*
 * Maps the per-language row of a customer feature value for LinqToDB, keyed on the value id and
 * the language id, with no other columns. Both keys use the same notify-on-change setters, so
 * assigning an unchanged id raises no events.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Customer feature value per language.
    /// Only the key is mapped: the program reads nothing else from this table.
    /// </summary>
    [Table]
    public class PsCustomerFeatureValueLang : INotifyPropertyChanging, INotifyPropertyChanged
    {
        public PsCustomerFeatureValueLang() { }

        private uint _id_customer_feature_value;
        /// <summary>
        /// One of two primary key columns: a value that exists in three languages has three rows
        /// here that share this id and differ only in IDLang.
        /// </summary>
        [Column(Name = @"id_customer_feature_value", Storage = "_id_customer_feature_value", DbType = @"int(10) unsigned", CanBeNull = false, IsPrimaryKey = true)]
        [DebuggerNonUserCode]
        public uint IDCustomerFeatureValue { get { return _id_customer_feature_value; } set { if (_id_customer_feature_value != value) { SendPropertyChanging(); _id_customer_feature_value = value; SendPropertyChanged(@"IDCustomerFeatureValue"); } } }

        private uint _id_lang;
        [Column(Name = @"id_lang", Storage = "_id_lang", DbType = @"int(10) unsigned", CanBeNull = false, IsPrimaryKey = true)]
        [DebuggerNonUserCode]
        public uint IDLang { get { return _id_lang; } set { if (_id_lang != value) { SendPropertyChanging(); _id_lang = value; SendPropertyChanged(@"IDLang"); } } }

        #region INotifyPropertyChanged and INotifyPropertyChanging Members

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            var handler = PropertyChanging;
            if (handler != null)
            {
                handler(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Builds a fresh PropertyChangedEventArgs on each call, carrying the property name passed
        /// by the setter, for example IDLang.
        /// </summary>
        protected virtual void SendPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Shared by all instances and created once, when the class is first used.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

        #endregion
    }
}
