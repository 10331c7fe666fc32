/*
 * Maps one row of a carrier table into an object that reports its own edits. Each column has a
 * private backing field named in its Column attribute and a public property. The property's setter
 * raises PropertyChanging, stores the value and raises PropertyChanged, in that order, and only
 * when the new value differs from the stored one. The two protected Send methods are the single
 * route for those events, so a subclass can override them to intercept every property at once. One
 * unmapped property, ComboText, joins the id and name into a display string.
 */
using LinqToDB.Mapping;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace ZALTALOR.Model.Prestashop
{
    [Table]
    public class PsCarrier : INotifyPropertyChanging, INotifyPropertyChanged
    {
        #region event
        /// <summary>
        /// Shared by every instance and every property, so changing events carry an empty property
        /// name: a listener learns that something is about to change but not which member, and only
        /// the changed event names the property.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            // The handler is read into a local before the null test, so a subscriber removed on
            // another thread between the test and the call cannot leave a null delegate to invoke.
            PropertyChangingEventHandler h = PropertyChanging;
            if ((h != null))
            {
                h(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            PropertyChangedEventHandler h = PropertyChanged;
            if ((h != null))
            {
                // A new args object is built on each call because the property name differs,
                // unlike the shared changing args.
                h(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion


        private byte _active;
        /// <summary>
        /// Storage names the private field, so LinqToDB reads and writes _active directly when
        /// loading or saving rows, and values loaded that way skip the setter and raise no events.
        /// A tinyint(1) unsigned lands in a byte, which the code does not limit to 0 or 1.
        /// </summary>
        [Column(Storage = "_active", Name = "active", DbType = "tinyint(1) unsigned", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public byte Active
        {
            get => _active;

            set
            {
                // Equal values return early with no events, so assigning the same value again is
                // silent; for example, setting 1 over a stored 1 does nothing.
                if ((_active != value))
                {
                    // Changing fires before the field is written, so handlers still see the old
                    // value; Changed fires after, when the getter already returns the new one.
                    SendPropertyChanging();
                    _active = value;
                    SendPropertyChanged("Active");
                }
            }
        }

        private byte _deleted;
        [Column(Storage = "_deleted", Name = "deleted", DbType = "tinyint(1) unsigned", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public byte Deleted
        {
            get => _deleted;

            set
            {
                if ((_deleted != value))
                {
                    SendPropertyChanging();
                    _deleted = value;
                    SendPropertyChanged("Deleted");
                }
            }
        }

        private string _externalModuleName;
        /// <summary>
        /// A string column with no CanBeNull setting, so the mapping allows null here; the != test
        /// treats null and "" as different, so switching between them raises both events.
        /// </summary>
        [Column(Storage = "_externalModuleName", Name = "external_module_name", DbType = "varchar(64)")]
        [DebuggerNonUserCode()]
        public string ExternalModuleName
        {
            get => _externalModuleName;

            set
            {
                if ((_externalModuleName != value))
                {
                    SendPropertyChanging();
                    _externalModuleName = value;
                    SendPropertyChanged("ExternalModuleName");
                }
            }
        }

        private int? _grade;
        [Column(Storage = "_grade", Name = "grade", DbType = "int(10)")]
        [DebuggerNonUserCode()]
        public int? Grade
        {
            get => _grade;

            set
            {
                // Lifted nullable comparison: null to null is equal and raises nothing, while null
                // to 0 or 0 to null counts as a change.
                if ((_grade != value))
                {
                    SendPropertyChanging();
                    _grade = value;
                    SendPropertyChanged("Grade");
                }
            }
        }

        private uint _idCarrier;
        /// <summary>
        /// IsIdentity marks the key as database-generated, so LinqToDB leaves it out of inserts; a
        /// newly constructed object holds 0 here until a value is assigned or read back.
        /// </summary>
        [Column(Storage = "_idCarrier", Name = "id_carrier", DbType = "int unsigned", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
        [DebuggerNonUserCode()]
        public uint IDCarrier
        {
            get => _idCarrier;

            set
            {
                if ((_idCarrier != value))
                {
                    SendPropertyChanging();
                    _idCarrier = value;
                    SendPropertyChanged("IDCarrier");
                }
            }
        }

        private uint _idReference;
        [Column(Storage = "_idReference", Name = "id_reference", DbType = "int unsigned", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public uint IDReference
        {
            get => _idReference;

            set
            {
                if ((_idReference != value))
                {
                    SendPropertyChanging();
                    _idReference = value;
                    SendPropertyChanged("IDReference");
                }
            }
        }

        private byte _isFree;
        [Column(Storage = "_isFree", Name = "is_free", DbType = "tinyint(1) unsigned", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public byte IsFree
        {
            get => _isFree;

            set
            {
                if ((_isFree != value))
                {
                    SendPropertyChanging();
                    _isFree = value;
                    SendPropertyChanged("IsFree");
                }
            }
        }

        private byte _isModule;
        [Column(Storage = "_isModule", Name = "is_module", DbType = "tinyint(1) unsigned", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public byte IsModule
        {
            get => _isModule;

            set
            {
                if ((_isModule != value))
                {
                    SendPropertyChanging();
                    _isModule = value;
                    SendPropertyChanged("IsModule");
                }
            }
        }

        private int? _maxDepth;
        [Column(Storage = "_maxDepth", Name = "max_depth", DbType = "int(10)")]
        [DebuggerNonUserCode()]
        public int? MaxDepth
        {
            get => _maxDepth;

            set
            {
                if ((_maxDepth != value))
                {
                    SendPropertyChanging();
                    _maxDepth = value;
                    SendPropertyChanged("MaxDepth");
                }
            }
        }

        private int? _maxHeight;
        [Column(Storage = "_maxHeight", Name = "max_height", DbType = "int(10)")]
        [DebuggerNonUserCode()]
        public int? MaxHeight
        {
            get => _maxHeight;

            set
            {
                if ((_maxHeight != value))
                {
                    SendPropertyChanging();
                    _maxHeight = value;
                    SendPropertyChanged("MaxHeight");
                }
            }
        }

        private decimal? _maxWeight;
        /// <summary>
        /// decimal(20,6) keeps up to six fractional digits. Decimal equality ignores trailing
        /// zeros, so with 2.5 stored, assigning 2.500000 counts as no change and the field keeps
        /// its original scale.
        /// </summary>
        [Column(Storage = "_maxWeight", Name = "max_weight", DbType = "decimal(20,6)")]
        [DebuggerNonUserCode()]
        public decimal? MaxWeight
        {
            get => _maxWeight;

            set
            {
                if ((_maxWeight != value))
                {
                    SendPropertyChanging();
                    _maxWeight = value;
                    SendPropertyChanged("MaxWeight");
                }
            }
        }

        private int? _maxWidth;
        [Column(Storage = "_maxWidth", Name = "max_width", DbType = "int(10)")]
        [DebuggerNonUserCode()]
        public int? MaxWidth
        {
            get => _maxWidth;

            set
            {
                if ((_maxWidth != value))
                {
                    SendPropertyChanging();
                    _maxWidth = value;
                    SendPropertyChanged("MaxWidth");
                }
            }
        }

        private string _name;
        /// <summary>
        /// Declared not-null in the mapping, but the setter accepts null like any other string; the
        /// comparison is ordinal, so "Box" and "box" differ and raise events.
        /// </summary>
        [Column(Storage = "_name", Name = "name", DbType = "varchar(64)", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public string Name
        {
            get => _name;

            set
            {
                if ((_name != value))
                {
                    SendPropertyChanging();
                    _name = value;
                    SendPropertyChanged("Name");
                }
            }
        }

        private byte _needRange;
        [Column(Storage = "_needRange", Name = "need_range", DbType = "tinyint(1) unsigned", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public byte NeedRange
        {
            get => _needRange;

            set
            {
                if ((_needRange != value))
                {
                    SendPropertyChanging();
                    _needRange = value;
                    SendPropertyChanged("NeedRange");
                }
            }
        }

        private uint _position;
        [Column(Storage = "_position", Name = "position", DbType = "int unsigned", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public uint Position
        {
            get => _position;

            set
            {
                if ((_position != value))
                {
                    SendPropertyChanging();
                    _position = value;
                    SendPropertyChanged("Position");
                }
            }
        }

        private byte _rangeBehavior;
        [Column(Storage = "_rangeBehavior", Name = "range_behavior", DbType = "tinyint(1) unsigned", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public byte RangeBehavior
        {
            get => _rangeBehavior;

            set
            {
                if ((_rangeBehavior != value))
                {
                    SendPropertyChanging();
                    _rangeBehavior = value;
                    SendPropertyChanged("RangeBehavior");
                }
            }
        }

        private byte _shippingExternal;
        [Column(Storage = "_shippingExternal", Name = "shipping_external", DbType = "tinyint(1) unsigned", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public byte ShippingExternal
        {
            get => _shippingExternal;

            set
            {
                if ((_shippingExternal != value))
                {
                    SendPropertyChanging();
                    _shippingExternal = value;
                    SendPropertyChanged("ShippingExternal");
                }
            }
        }

        private byte _shippingHandling;
        [Column(Storage = "_shippingHandling", Name = "shipping_handling", DbType = "tinyint(1) unsigned", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public byte ShippingHandling
        {
            get => _shippingHandling;

            set
            {
                if ((_shippingHandling != value))
                {
                    SendPropertyChanging();
                    _shippingHandling = value;
                    SendPropertyChanged("ShippingHandling");
                }
            }
        }

        private int _shippingMethod;
        /// <summary>
        /// In int(2) the (2) is only a MySQL display width, not a limit; the property accepts any
        /// int, including negatives.
        /// </summary>
        [Column(Storage = "_shippingMethod", Name = "shipping_method", DbType = "int(2)", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public int ShippingMethod
        {
            get => _shippingMethod;

            set
            {
                if ((_shippingMethod != value))
                {
                    SendPropertyChanging();
                    _shippingMethod = value;
                    SendPropertyChanged("ShippingMethod");
                }
            }
        }

        private string _url;
        /// <summary>
        /// The 255-character length is not checked by the setter.
        /// </summary>
        [Column(Storage = "_url", Name = "url", DbType = "varchar(255)")]
        [DebuggerNonUserCode()]
        public string URL
        {
            get => _url;

            set
            {
                if ((_url != value))
                {
                    SendPropertyChanging();
                    _url = value;
                    SendPropertyChanged("URL");
                }
            }
        }

        /// <summary>
        /// Read-only and without a Column attribute, and it raises no PropertyChanged of its own,
        /// so a binding on ComboText is not refreshed when IDCarrier or Name changes unless it
        /// re-reads the value.
        /// </summary>
        public string ComboText
        {
            // Concatenation treats a null Name as empty: id 7 with name "Express" gives "7 -
            // Express", and id 7 with a null name gives "7 - ".
            get { return IDCarrier.ToString() + " - " + Name; }
        }
    }
}
