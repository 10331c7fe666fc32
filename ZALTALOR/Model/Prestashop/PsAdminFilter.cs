/*
 * Maps a LinqToDB table of saved filter texts, each tied to an employee number, a shop number, a
 * controller and an action, under a database-generated id. Each setter raises PropertyChanging,
 * stores the value and raises PropertyChanged only when the new value differs from the current
 * one. Employee, shop and id use signed int here, where most id columns in the neighbouring
 * classes use unsigned int.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
    [global::LinqToDB.Mapping.TableAttribute()]
    public class PsAdminFilter : INotifyPropertyChanging, INotifyPropertyChanged
    {
        private string _action;

        private string _controller;

        private int _employee;

        private string _filter;

        private int _id;

        private int _shop;

        public PsAdminFilter()
        {
        }

        /// <summary>
        /// The varchar(100) limit is not enforced here; the setter accepts a string of any length.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_action", Name = "action", DbType = "varchar(100)", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public string Action
        {
            get
            {
                return this._action;
            }
            set
            {
                if ((this._action != value))
                {
                    this.SendPropertyChanging();
                    this._action = value;
                    this.SendPropertyChanged("Action");
                }
            }
        }

        /// <summary>
        /// Like Action, the varchar(60) length is left to the database; the setter only tests for a
        /// different value.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_controller", Name = "controller", DbType = "varchar(60)", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public string Controller
        {
            get
            {
                return this._controller;
            }
            set
            {
                if ((this._controller != value))
                {
                    this.SendPropertyChanging();
                    this._controller = value;
                    this.SendPropertyChanged("Controller");
                }
            }
        }

        /// <summary>
        /// Employee is a signed int column, so the property is int rather than the uint used for
        /// most ids in neighbouring classes.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_employee", Name = "employee", DbType = "int", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public int Employee
        {
            get
            {
                return this._employee;
            }
            set
            {
                if ((this._employee != value))
                {
                    this.SendPropertyChanging();
                    this._employee = value;
                    this.SendPropertyChanged("Employee");
                }
            }
        }

        /// <summary>
        /// The column is longtext, so the filter text may be much longer than the varchar columns
        /// of this class. It is compared by content on each assignment, so reassigning a long equal
        /// string still costs a full string comparison.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_filter", Name = "filter", DbType = "longtext", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public string Filter
        {
            get
            {
                return this._filter;
            }
            set
            {
                if ((this._filter != value))
                {
                    this.SendPropertyChanging();
                    this._filter = value;
                    this.SendPropertyChanged("Filter");
                }
            }
        }

        /// <summary>
        /// Primary key with IsIdentity: the database generates the value on insert. A new object
        /// therefore holds 0 until a value is loaded or assigned. Setting ID from code raises the
        /// same events as any other property.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_id", Name = "id", DbType = "int", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
        [DebuggerNonUserCode()]
        public int ID
        {
            get
            {
                return this._id;
            }
            set
            {
                if ((this._id != value))
                {
                    this.SendPropertyChanging();
                    this._id = value;
                    this.SendPropertyChanged("ID");
                }
            }
        }

        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_shop", Name = "shop", DbType = "int", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public int Shop
        {
            get
            {
                return this._shop;
            }
            set
            {
                if ((this._shop != value))
                {
                    this.SendPropertyChanging();
                    this._shop = value;
                    this.SendPropertyChanged("Shop");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The local copy of the handler keeps the null check and the invocation consistent even if
        /// the last subscriber leaves concurrently.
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
        /// A new PropertyChangedEventArgs is created for each call because it names the changed
        /// property.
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
        /// This args object is shared by every instance and carries an empty property name, so
        /// PropertyChanging tells listeners that a change is coming but not which property.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }
}
