/*
 * Describes one row of a link table between contact ids and shop ids for LinqToDB. The row is
 * identified only by the pair id_contact and id_shop and has no other data. Both properties raise
 * PropertyChanging before and PropertyChanged after storing a new value, and stay silent when the
 * value is unchanged.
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
    public class PsContactShop : INotifyPropertyChanging, INotifyPropertyChanged
    {

        private uint _idContact;

        private uint _idShop;

        /// <summary>
        /// Both keys start at 0 until assigned.
        /// </summary>
        public PsContactShop()
        {
        }

        [Column(Storage = "_idContact", Name = "id_contact", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
        [DebuggerNonUserCode()]
        public uint IDContact
        {
            get
            {
                return this._idContact;
            }
            set
            {
                // Comparing first means a repeated assignment, such as writing 5 over 5, notifies
                // no one.
                if ((this._idContact != value))
                {
                    this.SendPropertyChanging();
                    this._idContact = value;
                    this.SendPropertyChanged("IDContact");
                }
            }
        }

        [Column(Storage = "_idShop", Name = "id_shop", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
        [DebuggerNonUserCode()]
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
            if ((this.PropertyChanging != null))
            {
                // The same static arguments with an empty name go out on every call, so no
                // allocation happens here.
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            // The local copy keeps the null check and the invocation on one delegate instance.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if ((handler != null))
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
    }
}
