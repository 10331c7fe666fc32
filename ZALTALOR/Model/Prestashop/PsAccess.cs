/*
 * Maps one row of a LinqToDB table whose primary key is the pair of an authorization role id and a
 * profile id. Every setter compares the incoming value with the stored one. Only when they differ
 * does it raise PropertyChanging, write the field and then raise PropertyChanged with the property
 * name. Listeners therefore see the old value during the first event and the new value during the
 * second. Assigning the value a property already holds produces no events at all.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// No table name is passed to the attribute, so LinqToDB derives the table name from the class
    /// by its default naming.
    /// </summary>
    [global::LinqToDB.Mapping.TableAttribute()]
    public class PsAccess : INotifyPropertyChanging, INotifyPropertyChanged
    {
        private uint _idAuthorizationRole;

        private uint _idProfile;

        public PsAccess()
        {
        }

        /// <summary>
        /// One half of a two-column primary key: a row is identified only by this value together
        /// with IDProfile, so either one alone may repeat across rows. The unsigned int column maps
        /// to uint, covering 0 to 4294967295.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idAuthorizationRole", Name = "id_authorization_role", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
        [DebuggerNonUserCode()]
        public uint IDAuthorizationRole
        {
            get
            {
                return this._idAuthorizationRole;
            }
            set
            {
                if ((this._idAuthorizationRole != value))
                {
                    this.SendPropertyChanging();
                    this._idAuthorizationRole = value;
                    this.SendPropertyChanged("IDAuthorizationRole");
                }
            }
        }

        /// <summary>
        /// The second half of the composite key. Changing it on a loaded object changes which row
        /// the object refers to by key.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idProfile", Name = "id_profile", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
        [DebuggerNonUserCode()]
        public uint IDProfile
        {
            get
            {
                return this._idProfile;
            }
            set
            {
                if ((this._idProfile != value))
                {
                    this.SendPropertyChanging();
                    this._idProfile = value;
                    this.SendPropertyChanged("IDProfile");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The handler is copied into a local before the null test. If another thread removes the
        /// last subscriber between the test and the call, the call still goes to the copied
        /// delegate and never to null.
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
        /// A new args object is built on each call because it carries the name of the property that
        /// changed.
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
        /// One shared args object with an empty property name serves every PropertyChanging call on
        /// every instance, so no allocation happens per change. Listeners cannot learn from it
        /// which property is about to change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }
}
