/*
 * Maps the link between an attribute list and one attribute for LinqToDB, as a row made only of
 * the two ids that form its key. Either id can be reassigned through its setter, which raises
 * PropertyChanging, stores the value and raises PropertyChanged, but only when the new id differs.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Attribute of an attribute list (GARDENIA module).
    /// Only the key is mapped: the program reads nothing else from this table.
    /// </summary>
    [Table]
    public class PsGardeniaAttributeListAttribute : INotifyPropertyChanging, INotifyPropertyChanged
    {
        public PsGardeniaAttributeListAttribute() { }

        private uint _id_gardenia_attribute_list;
        /// <summary>
        /// Composite key with id_attribute, so one list holds many attributes and one attribute may
        /// sit in many lists, each pair only once; for example, list 2 with attributes 7 and 9 is
        /// two rows.
        /// </summary>
        [Column(Name = @"id_gardenia_attribute_list", Storage = "_id_gardenia_attribute_list", DbType = @"int(10) unsigned", CanBeNull = false, IsPrimaryKey = true)]
        [DebuggerNonUserCode]
        public uint IDGardeniaAttributeList { get { return _id_gardenia_attribute_list; } set { if (_id_gardenia_attribute_list != value) { SendPropertyChanging(); _id_gardenia_attribute_list = value; SendPropertyChanged(@"IDGardeniaAttributeList"); } } }

        private uint _id_attribute;
        /// <summary>
        /// Not an identity column: the caller supplies both ids.
        /// </summary>
        [Column(Name = @"id_attribute", Storage = "_id_attribute", DbType = @"int(10) unsigned", CanBeNull = false, IsPrimaryKey = true)]
        [DebuggerNonUserCode]
        public uint IDAttribute { get { return _id_attribute; } set { if (_id_attribute != value) { SendPropertyChanging(); _id_attribute = value; SendPropertyChanged(@"IDAttribute"); } } }

        #region INotifyPropertyChanged and INotifyPropertyChanging Members

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            // The delegate is copied, so the null check and the invocation see the same
            // subscribers.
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
