using LinqToDB.Mapping;
using System;
using System.ComponentModel;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Mapped without an explicit name, so linq2db takes the table name from the class name. Both
    /// columns are keys, so a row is identified by the pair: one account can link to several shops,
    /// and one shop can link to several accounts.
    /// </summary>
    [Table]
    public class PsWebServiceAccountShop : INotifyPropertyChanging, INotifyPropertyChanged
    {
        public PsWebServiceAccountShop()
        {
        }

        private uint _idShop;

        private uint _idWebServiceAccount;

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
                // Assigning the current value again raises neither event.
                if ((this._idShop != value))
                {
                    this.SendPropertyChanging();
                    this._idShop = value;
                    this.SendPropertyChanged("IDShop");
                }
            }
        }

        [Column(Storage = "_idWebServiceAccount", Name = "id_webservice_account", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public uint IDWebServiceAccount
        {
            get
            {
                return this._idWebServiceAccount;
            }
            set
            {
                if ((this._idWebServiceAccount != value))
                {
                    this.SendPropertyChanging();
                    this._idWebServiceAccount = value;
                    this.SendPropertyChanged("IDWebServiceAccount");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Every changing notification carries an empty property name, so listeners only learn that
        /// something is about to change. The name arrives afterwards, through PropertyChanged.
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

        /// <summary>
        /// One instance is shared by all objects of this class, because its empty name never
        /// varies.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }
}
