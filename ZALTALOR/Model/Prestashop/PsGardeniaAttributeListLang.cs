/*
 * Maps the per-language row of an attribute list for LinqToDB, keyed on the list id and the
 * language id, and notifies listeners when either key is set to a new value.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Name of an attribute list per language (GARDENIA module).
    /// Only the key is mapped: the program reads nothing else from this table.
    /// </summary>
    [Table]
    public class PsGardeniaAttributeListLang : INotifyPropertyChanging, INotifyPropertyChanged
    {
        public PsGardeniaAttributeListLang() { }

        private uint _id_gardenia_attribute_list;
        /// <summary>
        /// Refers to the list's identity id; with IDLang it forms the key, so each list has at most
        /// one row per language.
        /// </summary>
        [Column(Name = @"id_gardenia_attribute_list", Storage = "_id_gardenia_attribute_list", DbType = @"int(10) unsigned", CanBeNull = false, IsPrimaryKey = true)]
        [DebuggerNonUserCode]
        public uint IDGardeniaAttributeList { get { return _id_gardenia_attribute_list; } set { if (_id_gardenia_attribute_list != value) { SendPropertyChanging(); _id_gardenia_attribute_list = value; SendPropertyChanged(@"IDGardeniaAttributeList"); } } }

        private uint _id_lang;
        /// <summary>
        /// Unsigned like the list id, matching the int(10) unsigned column.
        /// </summary>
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
                // Fired before the key field is overwritten, so handlers still see the old pair.
                handler(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                // The name passed in is the property's, for example IDLang, not the column name
                // id_lang.
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

        #endregion
    }
}
