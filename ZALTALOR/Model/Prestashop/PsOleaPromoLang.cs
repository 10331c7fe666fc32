/*
 * Maps the per-language Olea promo table to a LinqToDB object that holds only its two key columns.
 * Both setters raise PropertyChanging before a write and PropertyChanged after it, and stay silent
 * when the value is unchanged.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Olea promotion per language.
    /// Only the key is mapped: the program reads nothing else from this table.
    /// </summary>
    [Table]
    public class PsOleaPromoLang : INotifyPropertyChanging, INotifyPropertyChanged
    {
        public PsOleaPromoLang() { }

        private int _id_oleapromo;
        /// <summary>
        /// IDOleaPromo and IDLang form a composite key with no identity, so the caller sets both
        /// and each promotion has at most one row per language. IDOleaPromo matches the key of
        /// PsOleaPromo in name and type.
        /// </summary>
        [Column(Name = @"id_oleapromo", Storage = "_id_oleapromo", DbType = @"int(10)", CanBeNull = false, IsPrimaryKey = true)]
        [DebuggerNonUserCode]
        public int IDOleaPromo { get { return _id_oleapromo; } set { if (_id_oleapromo != value) { SendPropertyChanging(); _id_oleapromo = value; SendPropertyChanged(@"IDOleaPromo"); } } }

        private int _id_lang;
        /// <summary>
        /// A signed int like the promo key, matching the signed int(10) column.
        /// </summary>
        [Column(Name = @"id_lang", Storage = "_id_lang", DbType = @"int(10)", CanBeNull = false, IsPrimaryKey = true)]
        [DebuggerNonUserCode]
        public int IDLang { get { return _id_lang; } set { if (_id_lang != value) { SendPropertyChanging(); _id_lang = value; SendPropertyChanged(@"IDLang"); } } }

        #region INotifyPropertyChanged and INotifyPropertyChanging Members

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            var handler = PropertyChanging;
            if (handler != null)
            {
                // All instances reuse one static, nameless args object for PropertyChanging.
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
