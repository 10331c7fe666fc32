/*
 * Maps the per-language row of an extra product field for LinqToDB, keyed on the field id and the
 * language id, and raises change events from each key's setter when its value changes.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Language row of a DWF extra product field.
    /// </summary>
    [Table]
    public class PsDwfProductExtraFieldsLang : INotifyPropertyChanging, INotifyPropertyChanged
    {
        public PsDwfProductExtraFieldsLang() { }

        private uint _id_dwfproductextrafields;
        /// <summary>
        /// First half of the composite key; it refers to the field's identity id, and there is one
        /// row per language for the same field.
        /// </summary>
        [Column(Name = @"id_dwfproductextrafields", Storage = "_id_dwfproductextrafields", DbType = @"int(10) unsigned", CanBeNull = false, IsPrimaryKey = true)]
        [DebuggerNonUserCode]
        public uint IdDWFProductExtraFields { get { return _id_dwfproductextrafields; } set { if (_id_dwfproductextrafields != value) { SendPropertyChanging(); _id_dwfproductextrafields = value; SendPropertyChanged(@"IdDWFProductExtraFields"); } } }

        private int _id_lang;
        /// <summary>
        /// Second half of the composite key: a row is found only by giving both this and
        /// IdDWFProductExtraFields.
        /// </summary>
        [Column(Name = @"id_lang", Storage = "_id_lang", DbType = @"int(10) unsigned", CanBeNull = false, IsPrimaryKey = true)]
        [DebuggerNonUserCode]
        public int IdLang { get { return _id_lang; } set { if (_id_lang != value) { SendPropertyChanging(); _id_lang = value; SendPropertyChanged(@"IdLang"); } } }

        #region INotifyPropertyChanged and INotifyPropertyChanging Members

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            var handler = PropertyChanging;
            if (handler != null)
            {
                // Called before the field is overwritten, so listeners can still read the old key.
                handler(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                // Listeners receive the exact names passed by the setters, IdDWFProductExtraFields
                // or IdLang.
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

        #endregion
    }
}
