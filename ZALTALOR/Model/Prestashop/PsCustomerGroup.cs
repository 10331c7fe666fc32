/*
 * Describes one row of a link table between customer ids and group ids for LinqToDB. The row is
 * identified only by the pair id_customer and id_group, so one customer id can appear once per
 * group id. Each setter notifies before and after a real change and is silent for an equal value.
 */
using System;
using System.Data;
using System.ComponentModel;
using LinqToDB.Mapping;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;


namespace ZALTALOR.Model.Prestashop
{
    [Table]
    public class PsCustomerGroup : INotifyPropertyChanging, INotifyPropertyChanged
    {

        private uint _idCustomer;

        private uint _idGroup;

        /// <summary>
        /// Both keys start at 0, and neither is an identity column.
        /// </summary>
        public PsCustomerGroup()
        {
        }

        [Column(Storage = "_idCustomer", Name = "id_customer", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
        [DebuggerNonUserCode()]
        public uint IDCustomer
        {
            get
            {
                return this._idCustomer;
            }
            set
            {
                // Writing 4 over 4 leaves the field and listeners untouched.
                if ((this._idCustomer != value))
                {
                    this.SendPropertyChanging();
                    this._idCustomer = value;
                    this.SendPropertyChanged("IDCustomer");
                }
            }
        }

        [Column(Storage = "_idGroup", Name = "id_group", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
        [DebuggerNonUserCode()]
        public uint IDGroup
        {
            get
            {
                return this._idGroup;
            }
            set
            {
                if ((this._idGroup != value))
                {
                    this.SendPropertyChanging();
                    this._idGroup = value;
                    this.SendPropertyChanged("IDGroup");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                // Sends the shared empty-name arguments, so the changing property is not
                // identified.
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            // Reading the event into a local once avoids a null call if the last handler is
            // removed after the check.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if ((handler != null))
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
    }
}
