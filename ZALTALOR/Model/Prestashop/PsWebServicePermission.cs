using LinqToDB.Mapping;
using System;
using System.ComponentModel;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Only IDWebServicePermission is a key. One account can therefore hold any number of
    /// permission rows, and nothing here stops two rows from naming the same resource.
    /// </summary>
    [Table]
    public class PsWebServicePermission : INotifyPropertyChanging, INotifyPropertyChanged
    {
        public PsWebServicePermission()
        {
        }

        /// <summary>
        /// This is a signed int, while PsWebServiceAccountShop maps the same column name as uint.
        /// Matching the two needs a conversion.
        /// </summary>
        private int _idWebServiceAccount;

        private int _idWebServicePermission;

        private string _resource;

        [Column(Storage = "_idWebServiceAccount", Name = "id_webservice_account", DbType = "int", CanBeNull = false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public int IDWebServiceAccount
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

        /// <summary>
        /// Identity column: the database assigns the value, and linq2db leaves identity columns out
        /// of a plain insert. A value set here before inserting is not sent.
        /// </summary>
        [Column(Storage = "_idWebServicePermission", Name = "id_webservice_permission", DbType = "int", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public int IDWebServicePermission
        {
            get
            {
                return this._idWebServicePermission;
            }
            set
            {
                if ((this._idWebServicePermission != value))
                {
                    this.SendPropertyChanging();
                    this._idWebServicePermission = value;
                    this.SendPropertyChanged("IDWebServicePermission");
                }
            }
        }

        /// <summary>
        /// The column is non-null and at most 50 characters, yet the field starts as null and
        /// nothing here checks its length. Callers must fill it before saving.
        /// </summary>
        [Column(Storage = "_resource", Name = "resource", DbType = "varchar(50)", CanBeNull = false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public string Resource
        {
            get
            {
                return this._resource;
            }
            set
            {
                // String inequality compares by value, so assigning an equal string raises no
                // events.
                if ((this._resource != value))
                {
                    this.SendPropertyChanging();
                    this._resource = value;
                    this.SendPropertyChanged("Resource");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised before the field is written, with one empty property name shared by every
        /// property.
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
