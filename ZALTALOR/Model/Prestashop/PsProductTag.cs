/*
 * Maps one row of a product-tag link table to a LinqToDB entity with three unsigned id columns.
 * The primary key is the pair of product id and tag id, and the language id is an ordinary column.
 * Each setter raises PropertyChanging, writes its field and raises PropertyChanged with the
 * property's name, but only when the new value differs.
 */
using System;
using System.ComponentModel;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// No Name on the attribute, so the table is found through LinqToDB's default naming.
    /// </summary>
    [Table]
    public class PsProductTag : INotifyPropertyChanging, INotifyPropertyChanged
    {
        public PsProductTag()
        {

        }

        #region INotifyPropertyChanging and INotifyPropertyChanged

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Uses the shared empty-name args, so the event does not say which property is about to
        /// change.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((PropertyChanging != null))
            {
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

        static readonly PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");

        #endregion
        private uint _idLang;
        private uint _idProduct;
        private uint _idTag;

        /// <summary>
        /// Not part of the key, so a given product id and tag id pair identifies a row whatever its
        /// language id.
        /// </summary>
        [Column(Storage="_idLang", Name="id_lang", DbType="int unsigned", CanBeNull=false)]
        public uint IDLang
        {
            get
            {
                return this._idLang;
            }
            set
            {
                if ((_idLang != value))
                {
                    this.SendPropertyChanging();
                    this._idLang = value;
                    this.SendPropertyChanged("IDLang");
                }
            }
        }

        /// <summary>
        /// First part of the composite key formed with IDTag.
        /// </summary>
        [Column(Storage="_idProduct", Name="id_product", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
        public uint IDProduct
        {
            get
            {
                return this._idProduct;
            }
            set
            {
                if ((_idProduct != value))
                {
                    this.SendPropertyChanging();
                    this._idProduct = value;
                    this.SendPropertyChanged("IDProduct");
                }
            }
        }

        /// <summary>
        /// Second key part; LinqToDB needs both IDProduct and IDTag to target a row for update or
        /// delete.
        /// </summary>
        [Column(Storage="_idTag", Name="id_tag", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
        public uint IDTag
        {
            get
            {
                return this._idTag;
            }
            set
            {
                if ((_idTag != value))
                {
                    this.SendPropertyChanging();
                    this._idTag = value;
                    this.SendPropertyChanged("IDTag");
                }
            }
        }
    }
}
