/*
 * Maps one row of a table pairing a slide id with a shop id, the two columns forming a composite
 * primary key. The column id_homeslider_slides is also the generated key of PsHomesliderSlides. No
 * association between the two classes is declared, so matching them is left to queries that
 * compare the values. Setters raise change events only when the value differs.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq.Expressions;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
    [LinqToDB.Mapping.Table]
    public class PsHomeslider : INotifyPropertyChanging, INotifyPropertyChanged
    {
        private uint _idHomeSliderSlides;
        private uint _idShop;

        public PsHomeslider()
        {
        }


        /// <summary>
        /// Unlike in PsHomesliderSlides, this column has no IsIdentity, so the caller must assign
        /// the slide id itself. An object built in code starts at 0.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_idHomeSliderSlides", Name = "id_homeslider_slides", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint IDHomeSliderSlides
        {
            get
            {
                return this._idHomeSliderSlides;
            }
            set
            {
                if ((this._idHomeSliderSlides != value))
                {
                    this.SendPropertyChanging();
                    this._idHomeSliderSlides = value;
                    this.SendPropertyChanged("IDHomeSliderSlides");
                }
            }
        }

        /// <summary>
        /// The second half of the key: one slide id may appear once per shop id.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_idShop", Name = "id_shop", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint IDShop
        {
            get
            {
                return this._idShop;
            }
            set
            {
                // Equal value leaves both events unraised; a new value raises PropertyChanging,
                // stores it, then raises PropertyChanged with "IDShop".
                if ((this._idShop != value))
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
            if ((PropertyChanging != null))
            {
                // Handlers receive the shared empty-name args, not the property's name.
                PropertyChanging(this, emptyChangingEventArgs);
            }
        }


        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((PropertyChanged != null))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// Built once for the class and reused for every PropertyChanging raise.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
    }
}
