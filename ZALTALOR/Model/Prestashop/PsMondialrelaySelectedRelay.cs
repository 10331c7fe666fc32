/*
 * Maps one row of a relay-point selection table to an object for LinqToDB, with one private field
 * per column and one public property per field. Each ColumnAttribute gives the column name, its
 * database type and whether it can be null, and points Storage at the backing field. Every setter
 * follows the same order: it compares the new value with the stored one, raises PropertyChanging,
 * assigns the value, then raises PropertyChanged. A listener therefore sees the old value during
 * the first event and the new one during the second. Assigning a value equal to the current one
 * raises no events.
 */
using LinqToDB.Mapping;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq.Expressions;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// No table name is given, so the mapper's default naming decides which table this class reads
    /// and writes.
    /// </summary>
    [global::LinqToDB.Mapping.TableAttribute]
    public class PsMondialrelaySelectedRelay : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Primary key backing field; it is a plain int, so a new object holds 0 until a value is
        /// assigned.
        /// </summary>
        private int _id_mondialrelay_selected_relay;

        /// <summary>
        /// The nullable ints mirror columns marked CanBeNull = true, where null stands for an
        /// absent reference and is distinct from 0.
        /// </summary>
        private System.Nullable<int> _id_address_delivery;

        private System.Nullable<int> _id_customer;

        private System.Nullable<int> _id_mondialrelay_carrier_method;

        private System.Nullable<int> _id_cart;

        private System.Nullable<int> _id_order;

        /// <summary>
        /// Weight is kept as text to match the varchar(7) column; nothing in this class parses or
        /// checks it.
        /// </summary>
        private string _package_weight;

        /// <summary>
        /// Unsigned to match the int(1) unsigned column, so a negative level cannot be held here.
        /// </summary>
        private uint _insurance_level;

        private string _selected_relay_num;

        private string _selected_relay_adr1;

        private string _selected_relay_adr2;

        private string _selected_relay_adr3;

        private string _selected_relay_adr4;

        private string _selected_relay_postcode;

        private string _selected_relay_city;

        private string _selected_relay_country_iso;

        private string _tracking_url;

        private string _label_url;

        private string _expedition_num;

        /// <summary>
        /// Nullable, unlike the add and update dates, so a row can have no label generation date.
        /// </summary>
        private System.Nullable<System.DateTime> _date_label_generation;

        /// <summary>
        /// Held as a short for a tinyint(1) column; the setter does not limit the value to 0 and 1.
        /// </summary>
        private short _hide_history;

        /// <summary>
        /// The two non-nullable dates hold DateTime.MinValue on a new object until they are
        /// assigned.
        /// </summary>
        private System.DateTime _date_add;

        private System.DateTime _date_upd;

        /// <summary>
        /// Leaves every field at its default (0, null or DateTime.MinValue); no change events fire
        /// because no setter runs.
        /// </summary>
        public PsMondialrelaySelectedRelay()
        {
        }

        /// <summary>
        /// IsPrimaryKey marks this column as the row identity that LinqToDB matches on when it
        /// updates or deletes this object.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_id_mondialrelay_selected_relay", Name = "id_mondialrelay_selected_relay", DbType = "int(10)", IsPrimaryKey = true, CanBeNull = false)]
        [DebuggerNonUserCode()]
        public int IdMondialrelaySelectedRelay
        {
            get
            {
                return this._id_mondialrelay_selected_relay;
            }
            set
            {
                // Reassigning the same id is skipped, so listeners never see an edit that did not
                // change anything.
                if ((this._id_mondialrelay_selected_relay != value))
                {
                    // PropertyChanging fires before the assignment so that a listener can still
                    // read the old value.
                    this.SendPropertyChanging();
                    this._id_mondialrelay_selected_relay = value;
                    this.SendPropertyChanged("IdMondialrelaySelectedRelay");
                }
            }
        }

        /// <summary>
        /// Storage names the backing field, which lets LinqToDB write the field directly when it
        /// loads a row, bypassing the setter and its events.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_id_address_delivery", Name = "id_address_delivery", DbType = "int(10)", CanBeNull = true)]
        [DebuggerNonUserCode()]
        public System.Nullable<int> IdAddressDelivery
        {
            get
            {
                return this._id_address_delivery;
            }
            set
            {
                // Lifted comparison on int?: null against null counts as equal and raises nothing,
                // while null against 5 differs and raises both events.
                if ((this._id_address_delivery != value))
                {
                    this.SendPropertyChanging();
                    this._id_address_delivery = value;
                    this.SendPropertyChanged("IdAddressDelivery");
                }
            }
        }

        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_id_customer", Name = "id_customer", DbType = "int(10)", CanBeNull = true)]
        [DebuggerNonUserCode()]
        public System.Nullable<int> IdCustomer
        {
            get
            {
                return this._id_customer;
            }
            set
            {
                if ((this._id_customer != value))
                {
                    this.SendPropertyChanging();
                    this._id_customer = value;
                    this.SendPropertyChanged("IdCustomer");
                }
            }
        }

        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_id_mondialrelay_carrier_method", Name = "id_mondialrelay_carrier_method", DbType = "int(10)", CanBeNull = true)]
        [DebuggerNonUserCode()]
        public System.Nullable<int> IdMondialrelayCarrierMethod
        {
            get
            {
                return this._id_mondialrelay_carrier_method;
            }
            set
            {
                if ((this._id_mondialrelay_carrier_method != value))
                {
                    this.SendPropertyChanging();
                    this._id_mondialrelay_carrier_method = value;
                    this.SendPropertyChanged("IdMondialrelayCarrierMethod");
                }
            }
        }

        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_id_cart", Name = "id_cart", DbType = "int(10)", CanBeNull = true)]
        [DebuggerNonUserCode()]
        public System.Nullable<int> IdCart
        {
            get
            {
                return this._id_cart;
            }
            set
            {
                if ((this._id_cart != value))
                {
                    this.SendPropertyChanging();
                    this._id_cart = value;
                    this.SendPropertyChanged("IdCart");
                }
            }
        }

        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_id_order", Name = "id_order", DbType = "int(10)", CanBeNull = true)]
        [DebuggerNonUserCode()]
        public System.Nullable<int> IdOrder
        {
            get
            {
                return this._id_order;
            }
            set
            {
                if ((this._id_order != value))
                {
                    this.SendPropertyChanging();
                    this._id_order = value;
                    this.SendPropertyChanged("IDOrder");
                }
            }
        }

        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_package_weight", Name = "package_weight", DbType = "varchar(7)", CanBeNull = true)]
        [DebuggerNonUserCode()]
        public string PackageWeight
        {
            get
            {
                return this._package_weight;
            }
            set
            {
                // String != compares contents, so assigning a different instance with the same
                // text raises no events.
                if ((this._package_weight != value))
                {
                    this.SendPropertyChanging();
                    this._package_weight = value;
                    this.SendPropertyChanged("PackageWeight");
                }
            }
        }

        /// <summary>
        /// Mapped as non-nullable, so every row must supply a value for this column.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_insurance_level", Name = "insurance_level", DbType = "int(1) unsigned", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public uint InsuranceLevel
        {
            get
            {
                return this._insurance_level;
            }
            set
            {
                if ((this._insurance_level != value))
                {
                    this.SendPropertyChanging();
                    this._insurance_level = value;
                    this.SendPropertyChanged("InsuranceLevel");
                }
            }
        }

        /// <summary>
        /// The varchar(6) length exists only in the mapping; the setter accepts a string of any
        /// length.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_selected_relay_num", Name = "selected_relay_num", DbType = "varchar(6)", CanBeNull = true)]
        [DebuggerNonUserCode()]
        public string SelectedRelayNum
        {
            get
            {
                return this._selected_relay_num;
            }
            set
            {
                if ((this._selected_relay_num != value))
                {
                    this.SendPropertyChanging();
                    this._selected_relay_num = value;
                    this.SendPropertyChanged("SelectedRelayNum");
                }
            }
        }

        /// <summary>
        /// Each of the four address lines maps to its own varchar(36) column, and their setters
        /// work independently of one another.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_selected_relay_adr1", Name = "selected_relay_adr1", DbType = "varchar(36)", CanBeNull = true)]
        [DebuggerNonUserCode()]
        public string SelectedRelayAdr1
        {
            get
            {
                return this._selected_relay_adr1;
            }
            set
            {
                if ((this._selected_relay_adr1 != value))
                {
                    this.SendPropertyChanging();
                    this._selected_relay_adr1 = value;
                    this.SendPropertyChanged("SelectedRelayAdr1");
                }
            }
        }

        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_selected_relay_adr2", Name = "selected_relay_adr2", DbType = "varchar(36)", CanBeNull = true)]
        [DebuggerNonUserCode()]
        public string SelectedRelayAdr2
        {
            get
            {
                return this._selected_relay_adr2;
            }
            set
            {
                if ((this._selected_relay_adr2 != value))
                {
                    this.SendPropertyChanging();
                    this._selected_relay_adr2 = value;
                    this.SendPropertyChanged("SelectedRelayAdr2");
                }
            }
        }

        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_selected_relay_adr3", Name = "selected_relay_adr3", DbType = "varchar(36)", CanBeNull = true)]
        [DebuggerNonUserCode()]
        public string SelectedRelayAdr3
        {
            get
            {
                return this._selected_relay_adr3;
            }
            set
            {
                if ((this._selected_relay_adr3 != value))
                {
                    this.SendPropertyChanging();
                    this._selected_relay_adr3 = value;
                    this.SendPropertyChanged("SelectedRelayAdr3");
                }
            }
        }

        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_selected_relay_adr4", Name = "selected_relay_adr4", DbType = "varchar(36)", CanBeNull = true)]
        [DebuggerNonUserCode()]
        public string SelectedRelayAdr4
        {
            get
            {
                return this._selected_relay_adr4;
            }
            set
            {
                if ((this._selected_relay_adr4 != value))
                {
                    this.SendPropertyChanging();
                    this._selected_relay_adr4 = value;
                    this.SendPropertyChanged("SelectedRelayAdr4");
                }
            }
        }

        /// <summary>
        /// Postcode is text (varchar(10)), so leading zeros are kept as given.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_selected_relay_postcode", Name = "selected_relay_postcode", DbType = "varchar(10)", CanBeNull = true)]
        [DebuggerNonUserCode()]
        public string SelectedRelayPostcode
        {
            get
            {
                return this._selected_relay_postcode;
            }
            set
            {
                if ((this._selected_relay_postcode != value))
                {
                    this.SendPropertyChanging();
                    this._selected_relay_postcode = value;
                    this.SendPropertyChanged("SelectedRelayPostcode");
                }
            }
        }

        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_selected_relay_city", Name = "selected_relay_city", DbType = "varchar(32)", CanBeNull = true)]
        [DebuggerNonUserCode()]
        public string SelectedRelayCity
        {
            get
            {
                return this._selected_relay_city;
            }
            set
            {
                if ((this._selected_relay_city != value))
                {
                    this.SendPropertyChanging();
                    this._selected_relay_city = value;
                    this.SendPropertyChanged("SelectedRelayCity");
                }
            }
        }

        /// <summary>
        /// Two-character column for a country code; the setter checks neither the length nor the
        /// case.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_selected_relay_country_iso", Name = "selected_relay_country_iso", DbType = "varchar(2)", CanBeNull = true)]
        [DebuggerNonUserCode()]
        public string SelectedRelayCountryIso
        {
            get
            {
                return this._selected_relay_country_iso;
            }
            set
            {
                if ((this._selected_relay_country_iso != value))
                {
                    this.SendPropertyChanging();
                    this._selected_relay_country_iso = value;
                    this.SendPropertyChanged("SelectedRelayCountryIso");
                }
            }
        }

        /// <summary>
        /// Both URL columns are varchar(1000), and the setters apply no format check to them.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_tracking_url", Name = "tracking_url", DbType = "varchar(1000)", CanBeNull = true)]
        [DebuggerNonUserCode()]
        public string TrackingUrl
        {
            get
            {
                return this._tracking_url;
            }
            set
            {
                if ((this._tracking_url != value))
                {
                    this.SendPropertyChanging();
                    this._tracking_url = value;
                    this.SendPropertyChanged("TrackingUrl");
                }
            }
        }

        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_label_url", Name = "label_url", DbType = "varchar(1000)", CanBeNull = true)]
        [DebuggerNonUserCode()]
        public string LabelUrl
        {
            get
            {
                return this._label_url;
            }
            set
            {
                if ((this._label_url != value))
                {
                    this.SendPropertyChanging();
                    this._label_url = value;
                    this.SendPropertyChanged("LabelUrl");
                }
            }
        }

        /// <summary>
        /// Stored as text up to eight characters in the mapping; the setter does not check the
        /// format.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_expedition_num", Name = "expedition_num", DbType = "varchar(8)", CanBeNull = true)]
        [DebuggerNonUserCode()]
        public string ExpeditionNum
        {
            get
            {
                return this._expedition_num;
            }
            set
            {
                if ((this._expedition_num != value))
                {
                    this.SendPropertyChanging();
                    this._expedition_num = value;
                    this.SendPropertyChanged("ExpeditionNum");
                }
            }
        }

        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_date_label_generation", Name = "date_label_generation", DbType = "datetime", CanBeNull = true)]
        [DebuggerNonUserCode()]
        public System.Nullable<System.DateTime> DateLabelGeneration
        {
            get
            {
                return this._date_label_generation;
            }
            set
            {
                // Two dates with the same ticks but a different DateTimeKind compare equal, so
                // that case raises no events, while null against any date raises both.
                if ((this._date_label_generation != value))
                {
                    this.SendPropertyChanging();
                    this._date_label_generation = value;
                    this.SendPropertyChanged("DateLabelGeneration");
                }
            }
        }

        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_hide_history", Name = "hide_history", DbType = "tinyint(1)", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public short HideHistory
        {
            get
            {
                return this._hide_history;
            }
            set
            {
                // Setting 1 and then 1 again raises the event pair only the first time.
                if ((this._hide_history != value))
                {
                    this.SendPropertyChanging();
                    this._hide_history = value;
                    this.SendPropertyChanged("HideHistory");
                }
            }
        }

        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_date_add", Name = "date_add", DbType = "datetime", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public System.DateTime DateAdd
        {
            get
            {
                return this._date_add;
            }
            set
            {
                // DateTime equality compares ticks only, so re-setting the same instant with
                // another Kind is ignored.
                if ((this._date_add != value))
                {
                    this.SendPropertyChanging();
                    this._date_add = value;
                    this.SendPropertyChanged("DateAdd");
                }
            }
        }

        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_date_upd", Name = "date_upd", DbType = "datetime", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public System.DateTime DateUpd
        {
            get
            {
                return this._date_upd;
            }
            set
            {
                // Nothing in this class refreshes DateUpd when other properties change; the caller
                // must set it.
                if ((this._date_upd != value))
                {
                    this.SendPropertyChanging();
                    this._date_upd = value;
                    this.SendPropertyChanged("DateUpd");
                }
            }
        }

        /// <summary>
        /// Raised before each effective change; every call passes the same shared args object.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        /// <summary>
        /// Raised after each effective change, carrying the name string that the setter passes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called by every setter before the assignment; with no subscribers it does nothing.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Allocates new args on each call, because the name differs from one setter to the next.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Static, so one args object serves every instance and every PropertyChanging call, which
        /// avoids an allocation per change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }
}
