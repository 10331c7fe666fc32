/*
 * Maps one row of a table pairing a group id with a shop id. The two columns together form the
 * primary key, and the row carries no other data. Each setter raises PropertyChanging before it
 * stores the new value and PropertyChanged after, and only when the value differs, so reassigning
 * the same id is silent.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq.Expressions;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
    [LinqToDB.Mapping.Table]
    public class PsGroupShop : INotifyPropertyChanging, INotifyPropertyChanged
    {
        private uint _idGroup;
        private uint _idShop;

        public PsGroupShop()
        {
        }


        /// <summary>
        /// Together with IDShop this forms the key, so the same group id may repeat once for each
        /// shop id.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_idGroup", Name = "id_group", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint IDGroup
        {
            get
            {
                return this._idGroup;
            }
            set
            {
                // Worked case: with 5 stored, setting 5 skips both events. Setting 6 raises
                // PropertyChanging, stores 6, then raises PropertyChanged with "IDGroup".
                if ((this._idGroup != value))
                {
                    this.SendPropertyChanging();
                    this._idGroup = value;
                    this.SendPropertyChanged("IDGroup");
                }
            }
        }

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
            // With no subscribers the event field is null and the method does nothing.
            if ((PropertyChanging != null))
            {
                PropertyChanging(this, emptyChangingEventArgs);
            }
        }


        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((PropertyChanged != null))
            {
                // Only PropertyChanged carries the property name; PropertyChanging always gets the
                // shared empty-name args.
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");

    }
}
