/*
 * Maps the per-language name of a feature for LinqToDB, keyed on the feature id and the language
 * id. The name column is mapped as nullable, so a row may exist without a name, and like the keys
 * it raises PropertyChanging before and PropertyChanged after each real change.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Feature name per language, keyed on id_feature and id_lang.
    /// </summary>
    [Table]
    public class PsFeatureLang : INotifyPropertyChanging, INotifyPropertyChanged
    {
        public PsFeatureLang() { }

        private uint _id_feature;
        /// <summary>
        /// With id_lang this forms a composite key: feature 5 in two languages gives two rows, (5,
        /// 1) and (5, 2).
        /// </summary>
        [Column(Name = @"id_feature", Storage = "_id_feature", DbType = @"int(10) unsigned", CanBeNull = false, IsPrimaryKey = true)]
        [DebuggerNonUserCode]
        public uint IDFeature { get { return _id_feature; } set { if (_id_feature != value) { SendPropertyChanging(); _id_feature = value; SendPropertyChanged(@"IDFeature"); } } }

        private uint _id_lang;
        [Column(Name = @"id_lang", Storage = "_id_lang", DbType = @"int(10) unsigned", CanBeNull = false, IsPrimaryKey = true)]
        [DebuggerNonUserCode]
        public uint IDLang { get { return _id_lang; } set { if (_id_lang != value) { SendPropertyChanging(); _id_lang = value; SendPropertyChanged(@"IDLang"); } } }

        private string _name;
        /// <summary>
        /// CanBeNull = true, so a null name reads back as null; the setter's != check counts a
        /// change from null to text as a change.
        /// </summary>
        [Column(Name = @"name", Storage = "_name", DbType = @"varchar(128)", CanBeNull = true)]
        [DebuggerNonUserCode]
        public string Name { get { return _name; } set { if (_name != value) { SendPropertyChanging(); _name = value; SendPropertyChanged(@"Name"); } } }

        #region INotifyPropertyChanged and INotifyPropertyChanging Members

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            // The local copy keeps the null test and the call on the same delegate, even if a
            // listener unsubscribes in between.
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
