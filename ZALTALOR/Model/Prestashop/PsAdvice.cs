/*
 * Maps a LinqToDB table of advice entries, holding html-free settings such as tab ids, a selector,
 * a day range, flags and an optional weight, keyed by a database-generated id. The setters follow
 * one pattern: compare, then raise PropertyChanging, store, and raise PropertyChanged with the
 * property name. Nullable columns (text, selector, weight) are left without CanBeNull, while the
 * rest are declared non-null.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
    [global::LinqToDB.Mapping.TableAttribute()]
    public class PsAdvice : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// A tinyint(1) column held as sbyte rather than bool, so callers compare against numbers.
        /// The setter accepts any value from -128 to 127.
        /// </summary>
        private sbyte _hide;

        private int _idAdvice;

        private int _idPsAdvice;

        private string _idsTab;

        private int _idTab;

        private string _selector;

        private int _startDay;

        private int _stopDay;

        /// <summary>
        /// An unsigned tinyint column held as byte, range 0 to 255. This differs from the sbyte
        /// used for Hide even though both columns are tinyint(1).
        /// </summary>
        private byte _validated;

        /// <summary>
        /// Nullable so the row can carry no weight; the default for a new object is null.
        /// </summary>
        private Nullable<int> _weight;

        public PsAdvice()
        {
        }

        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_hide", Name = "hide", DbType = "tinyint(1)", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public sbyte Hide
        {
            get
            {
                return this._hide;
            }
            set
            {
                if ((this._hide != value))
                {
                    this.SendPropertyChanging();
                    this._hide = value;
                    this.SendPropertyChanged("Hide");
                }
            }
        }

        /// <summary>
        /// Identity primary key assigned by the database on insert. It is 0 on a new object until
        /// the row is loaded or an id is assigned.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idAdvice", Name = "id_advice", DbType = "int", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
        [DebuggerNonUserCode()]
        public int IDAdvice
        {
            get
            {
                return this._idAdvice;
            }
            set
            {
                if ((this._idAdvice != value))
                {
                    this.SendPropertyChanging();
                    this._idAdvice = value;
                    this.SendPropertyChanged("IDAdvice");
                }
            }
        }

        /// <summary>
        /// A separate plain int column, not part of the key and not generated. It is stored
        /// independently of IDAdvice.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idPsAdvice", Name = "id_ps_advice", DbType = "int", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public int IDPsAdvice
        {
            get
            {
                return this._idPsAdvice;
            }
            set
            {
                if ((this._idPsAdvice != value))
                {
                    this.SendPropertyChanging();
                    this._idPsAdvice = value;
                    this.SendPropertyChanged("IDPsAdvice");
                }
            }
        }

        /// <summary>
        /// CanBeNull is not set, so the mapping's default for a string column applies and null may
        /// be stored. The name IDSTab is used exactly as the property declares it.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idsTab", Name = "ids_tab", DbType = "text")]
        [DebuggerNonUserCode()]
        public string IDSTab
        {
            get
            {
                return this._idsTab;
            }
            set
            {
                if ((this._idsTab != value))
                {
                    this.SendPropertyChanging();
                    this._idsTab = value;
                    this.SendPropertyChanged("IDSTab");
                }
            }
        }

        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idTab", Name = "id_tab", DbType = "int", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public int IDTab
        {
            get
            {
                return this._idTab;
            }
            set
            {
                if ((this._idTab != value))
                {
                    this.SendPropertyChanging();
                    this._idTab = value;
                    this.SendPropertyChanged("IDTab");
                }
            }
        }

        /// <summary>
        /// Like IDSTab, this column has no CanBeNull setting, and the varchar(255) limit is not
        /// checked in the setter.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_selector", Name = "selector", DbType = "varchar(255)")]
        [DebuggerNonUserCode()]
        public string Selector
        {
            get
            {
                return this._selector;
            }
            set
            {
                if ((this._selector != value))
                {
                    this.SendPropertyChanging();
                    this._selector = value;
                    this.SendPropertyChanged("Selector");
                }
            }
        }

        /// <summary>
        /// StartDay and StopDay are set independently. No setter compares them, so any pair of ints
        /// can be stored, including a start after the stop.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_startDay", Name = "start_day", DbType = "int", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public int StartDay
        {
            get
            {
                return this._startDay;
            }
            set
            {
                if ((this._startDay != value))
                {
                    this.SendPropertyChanging();
                    this._startDay = value;
                    this.SendPropertyChanged("StartDay");
                }
            }
        }

        /// <summary>
        /// Set on its own with no link to StartDay; each property raises only its own pair of
        /// events.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_stopDay", Name = "stop_day", DbType = "int", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public int StopDay
        {
            get
            {
                return this._stopDay;
            }
            set
            {
                if ((this._stopDay != value))
                {
                    this.SendPropertyChanging();
                    this._stopDay = value;
                    this.SendPropertyChanged("StopDay");
                }
            }
        }

        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_validated", Name = "validated", DbType = "tinyint(1) unsigned", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public byte Validated
        {
            get
            {
                return this._validated;
            }
            set
            {
                if ((this._validated != value))
                {
                    this.SendPropertyChanging();
                    this._validated = value;
                    this.SendPropertyChanged("Validated");
                }
            }
        }

        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_weight", Name = "weight", DbType = "int")]
        [DebuggerNonUserCode()]
        public Nullable<int> Weight
        {
            get
            {
                return this._weight;
            }
            set
            {
                // The lifted != on Nullable<int> decides when events fire. null to null gives
                // false, so nothing is raised. null to 5 and 5 to null both give true, so clearing
                // or filling the weight raises both events. 5 to 5 gives false.
                if ((this._weight != value))
                {
                    this.SendPropertyChanging();
                    this._weight = value;
                    this.SendPropertyChanged("Weight");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Reading the handler into a local avoids calling a delegate that became null between the
        /// test and the invocation.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            PropertyChangingEventHandler propertyChangingEvent = this.PropertyChanging;
            if ((propertyChangingEvent != null))
            {
                propertyChangingEvent(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Builds a fresh args object on each call so the property name reaches listeners.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            PropertyChangedEventHandler propertyChangedEvent = this.PropertyChanged;
            if ((propertyChangedEvent != null))
            {
                propertyChangedEvent(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Shared by all instances with an empty property name. No per-change allocation is needed
        /// for PropertyChanging.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }
}
