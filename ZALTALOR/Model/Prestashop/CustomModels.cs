/*
 * Defines the shop-database row types that map language tables for country, feature value,
 * attribute and order state names, a small invoice-history record, and two repositories over the
 * balance tables. The mapped classes share one pattern: a property setter does nothing when the
 * value is unchanged, and otherwise raises PropertyChanging, stores the value, then raises
 * PropertyChanged with the property name. Each repository method opens its own
 * DataClassesPrestashop over a new MySqlConnection built from the settings connection string and
 * disposes it before returning, so no connection or context outlives a call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Web;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Threading;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Data;
using System.Linq.Expressions;
using System.Net.NetworkInformation;
using Microsoft.Win32;
using System.Windows.Controls.Primitives;
using LinqToDB;
using LinqToDB.Mapping;
using System.Data.Common;
using System.Security.Cryptography;
using MySqlConnector;
using System.ServiceModel;
using RestSharp;
using System.Runtime.Serialization.Json;
using Newtonsoft.Json;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
    #region Custom Models

    #region PsGardeniaInvoiceHistory_Light

    /// <summary>
    /// Plain record pairing a customer id with an invoice number. It carries no mapping attributes
    /// and raises no change events.
    /// </summary>
    public class PsGardeniaInvoiceHistory_Light
    {
        public uint id_customer;

        /// <summary>
        /// Méthode ToString()
        /// Affiche le client et la pièce
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // With id_customer 42 and invoice_number "FA001" this yields "customer : 42 / piece :
            // FA001". Because invoice_number starts as an empty string, a fresh instance prints
            // "customer : 0 / piece : ".
            return "customer : " + this.id_customer.ToString() + " / piece : " + this.invoice_number;
        }

        public string invoice_number = string.Empty;

        public PsGardeniaInvoiceHistory_Light() { }
    }

    #endregion 

    #region PsCountryLang

    /// <summary>
    /// Only members marked with Column are tied to table columns. IDCountry and IDLang together
    /// form the composite key.
    /// </summary>
    [Table]
    public class PsCountryLang : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Backs ReplaceISOCode, which has no Column attribute and so lives only on the object.
        /// </summary>
        private bool _replace_isocode;

        private uint _idCountry;

        private uint _idLang;

        private string _name;

        public bool ReplaceISOCode
        {
            get
            {
                return this._replace_isocode;
            }
            set
            {
                // Unlike the mapped setters, this one has no equality check and raises no
                // PropertyChanging, so PropertyChanged fires on every assignment, even when the
                // value stays the same.
                this._replace_isocode = value;
                this.SendPropertyChanged("ReplaceISOCode");
            }
        }

        /// <summary>
        /// Méthode ToString()
        /// Affiche le nom
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Returns Name as stored, so the text is null until Name has been set.
            return Name;
        }

        public PsCountryLang()
        {

        }

        /// <summary>
        /// Storage names the backing field by its exact spelling, so renaming _idCountry means
        /// updating this string too.
        /// </summary>
        [Column(Storage = "_idCountry", Name = "id_country", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false), DebuggerNonUserCode()]
        public uint IDCountry
        {
            get
            {
                return this._idCountry;
            }
            set
            {
                // Skipping equal values keeps listeners from seeing a change that did not happen.
                // PropertyChanging must come before the assignment so handlers still see the old
                // value.
                if ((this._idCountry != value))
                {
                    this.SendPropertyChanging();
                    this._idCountry = value;
                    this.SendPropertyChanged("IDCountry");
                }
            }
        }

        [Column(Storage = "_idLang", Name = "id_lang", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false), DebuggerNonUserCode()]
        public uint IDLang
        {
            get
            {
                return this._idLang;
            }
            set
            {
                if ((this._idLang != value))
                {
                    this.SendPropertyChanging();
                    this._idLang = value;
                    this.SendPropertyChanged("IDLang");
                }
            }
        }

        [Column(Storage = "_name", Name = "name", DbType = "varchar(64)", CanBeNull = false), DebuggerNonUserCode()]
        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                // String comparison here is by value, so assigning an equal but separate string
                // raises no events.
                if ((this._name != value))
                {
                    this.SendPropertyChanging();
                    this._name = value;
                    this.SendPropertyChanged("Name");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                // The same static args instance, with an empty property name, is sent for every
                // property. Handlers of PropertyChanging therefore cannot tell which property is
                // about to change.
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
        /// Shared by all instances of the class. It holds no per-change data, so reusing it is fine
        /// as long as it stays unmodified.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }

    #endregion

    #region PsFeatureValueLang

    [Table]
    public class PsFeatureValueLang : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// id_feature and custom are public fields with no Column attribute. Setting them raises no
        /// change events, and DisplayValue does not notify when custom changes.
        /// </summary>
        public uint id_feature;

        public byte custom;

        private uint _idFeatureValue;

        private uint _idLang;

        private string _value;

        /// <summary>
        /// Méthode ToString()
        /// Affiche la valeur
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return Value;
        }

        /// <summary>
        /// Read-only label for display. It raises no PropertyChanged of its own, so a binding to it
        /// is not refreshed when Value or custom change.
        /// </summary>
        public string DisplayValue
        {
            get
            {
                // Only a custom value of exactly 1 gets the suffix: with Value "Red" and custom 1
                // the result is "Red (personnalisée)". Custom values of 0, 2 or any other number
                // return "Red" unchanged.
                if (this.custom == 1)
                {
                    return Value + " (personnalisée)";
                }
                return Value;
            }
        }

        public PsFeatureValueLang()
        {
        }

        [Column(Storage = "_idFeatureValue", Name = "id_feature_value", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false), DebuggerNonUserCode()]
        public uint IDFeatureValue
        {
            get
            {
                return this._idFeatureValue;
            }
            set
            {
                if ((this._idFeatureValue != value))
                {
                    this.SendPropertyChanging();
                    this._idFeatureValue = value;
                    this.SendPropertyChanged("IDFeatureValue");
                }
            }
        }

        [Column(Storage = "_idLang", Name = "id_lang", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false), DebuggerNonUserCode()]
        public uint IDLang
        {
            get
            {
                return this._idLang;
            }
            set
            {
                if ((this._idLang != value))
                {
                    this.SendPropertyChanging();
                    this._idLang = value;
                    this.SendPropertyChanged("IDLang");
                }
            }
        }

        /// <summary>
        /// This column omits CanBeNull = false, unlike the key and name columns, so Value may be
        /// null. DisplayValue and ToString then return null, or just the suffix for custom entries.
        /// </summary>
        [Column(Storage = "_value", Name = "value", DbType = "varchar(255)"), DebuggerNonUserCode()]
        public string Value
        {
            get
            {
                return this._value;
            }
            set
            {
                if ((this._value != value))
                {
                    this.SendPropertyChanging();
                    this._value = value;
                    this.SendPropertyChanged("Value");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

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

    #endregion

    #region PsAttributeLang

    [Table]
    public class PsAttributeLang : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// id_attribute_group and position are plain fields outside the column mapping. Assigning
        /// them raises no change events.
        /// </summary>
        public uint id_attribute_group;

        public uint position;

        private uint _idAttribute;

        private uint _idLang;

        private string _name;

        /// <summary>
        /// Méthode ToString()
        /// Affiche les noms des attributs
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return Name;
        }

        public PsAttributeLang()
        {
        }

        [Column(Storage = "_idAttribute", Name = "id_attribute", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false), DebuggerNonUserCode()]
        public uint IDAttribute
        {
            get
            {
                return this._idAttribute;
            }
            set
            {
                if ((this._idAttribute != value))
                {
                    this.SendPropertyChanging();
                    this._idAttribute = value;
                    this.SendPropertyChanged("IDAttribute");
                }
            }
        }

        [Column(Storage = "_idLang", Name = "id_lang", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false), DebuggerNonUserCode()]
        public uint IDLang
        {
            get
            {
                return this._idLang;
            }
            set
            {
                if ((this._idLang != value))
                {
                    this.SendPropertyChanging();
                    this._idLang = value;
                    this.SendPropertyChanged("IDLang");
                }
            }
        }

        /// <summary>
        /// Name is limited to varchar(128) in the table, twice the length allowed for country and
        /// order-state names in this file.
        /// </summary>
        [Column(Storage = "_name", Name = "name", DbType = "varchar(128)", CanBeNull = false), DebuggerNonUserCode()]
        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                if ((this._name != value))
                {
                    this.SendPropertyChanging();
                    this._name = value;
                    this.SendPropertyChanged("Name");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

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

    #endregion

    #region PsOrderStateLang

    [Table]
    public class PsOrderStateLang : INotifyPropertyChanging, INotifyPropertyChanged
    {
        private uint _idLang;

        private uint _idOrderState;

        private string _name;

        private string _template;

        /// <summary>
        /// Builds the same text as ToString: order state 3 named "Shipped" gives "3 - Shipped".
        /// Being computed, it is not announced when IDOrderState or Name change.
        /// </summary>
        public string ComboText
        {
            get
            {
                return this.IDOrderState.ToString() + " - " + this.Name;
            }
        }

        /// <summary>
        /// Méthode ToString()
        /// Affiche l'état de commande (id + nom)
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // A null Name is rendered as an empty string by concatenation, so an unnamed state 3
            // prints "3 - ".
            return this.IDOrderState.ToString() + " - " + this.Name;
        }

        public PsOrderStateLang()
        {

        }

        [Column(Storage = "_idLang", Name = "id_lang", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false), DebuggerNonUserCode()]
        public uint IDLang
        {
            get
            {
                return this._idLang;
            }
            set
            {
                if ((this._idLang != value))
                {
                    this.SendPropertyChanging();
                    this._idLang = value;
                    this.SendPropertyChanged("IDLang");
                }
            }
        }

        [Column(Storage = "_idOrderState", Name = "id_order_state", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false), DebuggerNonUserCode()]
        public uint IDOrderState
        {
            get
            {
                return this._idOrderState;
            }
            set
            {
                if ((this._idOrderState != value))
                {
                    this.SendPropertyChanging();
                    this._idOrderState = value;
                    this.SendPropertyChanged("IDOrderState");
                }
            }
        }

        [Column(Storage = "_name", Name = "name", DbType = "varchar(64)", CanBeNull = false), DebuggerNonUserCode()]
        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                if ((this._name != value))
                {
                    this.SendPropertyChanging();
                    this._name = value;
                    this.SendPropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// Template is mapped as non-null, like Name. Its setter follows the same change-check
        /// pattern as the other columns.
        /// </summary>
        [Column(Storage = "_template", Name = "template", DbType = "varchar(64)", CanBeNull = false), DebuggerNonUserCode()]
        public string Template
        {
            get
            {
                return this._template;
            }
            set
            {
                if ((this._template != value))
                {
                    this.SendPropertyChanging();
                    this._template = value;
                    this.SendPropertyChanged("Template");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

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

    #endregion

    #region PsGARDENIABalanceAccountingRepository

    /// <summary>
    /// Writes go through DataClassesPrestashop helpers with an explicit table name, while
    /// ListCustomer reads through the context's PsGardeniaBalanceAccounting table property.
    /// </summary>
    public class PsGARDENIABalanceAccountingRepository
    {
        /// <summary>
        /// The table name is built from the configured shop prefix and passed to every write. With
        /// a prefix of "ps_" all writes target "ps_gardenia_balance_accounting". DeleteAll also puts it
        /// straight into raw SQL, so it must stay a plain table name.
        /// </summary>
        String TableName = Core.Global.PsPrefix + "gardenia_balance_accounting";

        /// <summary>
        /// Méthode Add (ajoute un objet à la BD)
        /// </summary>
        /// <param name="Obj"></param>
        /// <returns></returns>
        public PsGardeniaBalanceAccounting Add(PsGardeniaBalanceAccounting Obj)
        {
            // Single insert is the only method here that returns a value on failure. Any exception
            // is logged and null is returned, so callers must check for null rather than catch.
            try
            {
                using (var dataClasses1 = new DataClassesPrestashop((new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString))))
                {
                    return dataClasses1.AddAndReturn<PsGardeniaBalanceAccounting>(Obj, this.TableName);
                }
            }
            catch (Exception e)
            {
                // The exception is logged and not rethrown, so the caller only learns of the
                // failure through the null result.
                Core.Log.WriteLogError(e, false);
                return null;
            }
        }

        /// <summary>
        /// Méthode Add (ajoute un objet à la BD en masse)
        /// </summary>
        /// <param name="list"></param>
        public void Add(IEnumerable<PsGardeniaBalanceAccounting> list)
        {
            // Bulk insert also logs and swallows exceptions, so the caller cannot tell whether
            // any, some or none of the list was stored.
            try
            {
                using (var dataClasses1 = new DataClassesPrestashop((new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString))))
                {
                    dataClasses1.AddAll<PsGardeniaBalanceAccounting>(list, this.TableName);
                }
            }
            catch (Exception e)
            {
                Core.Log.WriteLogError(e, false);
            }
        }

        /// <summary>
        /// Méthode Save (enregistre un objet à la BD)
        /// </summary>
        /// <param name="Obj"></param>
        public void Save(PsGardeniaBalanceAccounting Obj)
        {
            // Save, ListCustomer, Delete and DeleteAll have no try/catch, so database or
            // connection errors reach the caller, unlike the two Add overloads.
            using (var dataClasses1 = new DataClassesPrestashop((new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString))))
            {
                dataClasses1.Save<PsGardeniaBalanceAccounting>(Obj, this.TableName);
            }
        }

        /// <summary>
        /// Méthode ListCustomer (liste des balances du client)
        /// </summary>
        /// <param name="Customer"></param>
        public IEnumerable<PsGardeniaBalanceAccounting> ListCustomer(UInt32 Customer)
        {
            using (var dataClasses1 = new DataClassesPrestashop((new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString))))
            {
                // ToList runs the query before the using block disposes the context. Returning the
                // bare query would defer execution until after the connection is gone. A customer
                // with no rows yields an empty list, not null.
                return (from ba in dataClasses1.PsGardeniaBalanceAccounting
                        where ba.IDCustomer == Customer
                        select ba).ToList();
            }
        }

        /// <summary>
        /// Méthode Delete
        /// </summary>
        /// <param name="list"></param>
        public void Delete(IEnumerable<PsGardeniaBalanceAccounting> list)
        {
            using (var dataClasses = new DataClassesPrestashop((new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString))))
            {
                // Removal is driven by the given objects and the prefixed table name. An empty
                // list hands the helper nothing to remove.
                dataClasses.RemoveAll<PsGardeniaBalanceAccounting>(list, this.TableName);
            }
        }

        /// <summary>
        /// Méthode DeleteAll (vide la table)
        /// </summary>
        public void DeleteAll()
        {
            using (var dataClasses = new DataClassesPrestashop((new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString))))
            {
                // The statement has no WHERE clause, so every row of the table is removed,
                // whatever customer it belongs to.
                dataClasses.ExecuteCommand("DELETE FROM " + TableName);
            }
        }

    }

    #endregion

    #region PsGARDENIABalanceConfigRepository

    /// <summary>
    /// Read-only access to the balance configuration table. It offers no write methods.
    /// </summary>
    public class PsGARDENIABalanceConfigRepository
    {
        /// <summary>
        /// Méthode List (liste des configurations de balance)
        /// </summary>
        public List<PsGardeniaBalanceConfig> List()
        {
            // Like the accounting reads, this call catches nothing, so connection or query errors
            // propagate to the caller.
            using (var dataClasses1 = new DataClassesPrestashop((new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString))))
            {
                // Loads the whole table into memory before the context is disposed. An empty table
                // returns an empty list.
                return dataClasses1.PsGardeniaBalanceConfig.ToList();
            }
        }

    }

    #endregion
    #endregion
}
