using LinqToDB.Mapping;
using System;
using System.ComponentModel;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Link table keyed on the shop and zone pair. A zone can belong to several shops, and
    /// inserting the same pair twice clashes with the key.
    /// </summary>
    [Table]
    public class PsZoneShop : INotifyPropertyChanging, INotifyPropertyChanged
    {
        public PsZoneShop()
        {
        }

        private uint _idShop;

        private uint _idZone;

        [Column(Storage = "_idShop", Name = "id_shop", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public uint IDShop
        {
            get
            {
                return this._idShop;
            }
            set
            {
                if ((this._idShop != value))
                {
                    this.SendPropertyChanging();
                    this._idShop = value;
                    this.SendPropertyChanged("IDShop");
                }
            }
        }

        /// <summary>
        /// Unsigned like PsZone.IDZone, so the two compare without conversion.
        /// </summary>
        [Column(Storage = "_idZone", Name = "id_zone", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public uint IDZone
        {
            get
            {
                return this._idZone;
            }
            set
            {
                if ((this._idZone != value))
                {
                    this.SendPropertyChanging();
                    this._idZone = value;
                    this.SendPropertyChanged("IDZone");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The property name is always empty here; PropertyChanged carries it afterwards.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }
}
