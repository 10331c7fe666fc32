using LinqToDB.Mapping;
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Representation of the <c>ps_module_access</c> table in the <c>prestashop</c> database
    /// </summary>
    [Table]
    public class PsModuleAccess : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Both columns form the key and there are no others, so a row only records that a role and
        /// profile are paired; every edit changes which pair the object denotes.
        /// </summary>
        private uint _idAuthorizationRole;
        private uint _idProfile;

        /// <inheritdoc cref="PropertyChanging" />
        public PsModuleAccess()
        {
        }

        /// <summary>
        /// Database field <c>ps_module_access.id_authorization_role</c> (Is mandatory: <c>false</c>, Is indentity: <c>false</c>, Is key column: <c>true</c>, Is nullable: <c>false</c>)
        /// </summary>
        [Column(Storage = "_idAuthorizationRole", Name = "id_authorization_role", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint IDAuthorizationRole
        {
            get { return _idAuthorizationRole; }
            set
            {
                // An equal value raises neither event.
                if (_idAuthorizationRole != value)
                {
                    // Raised before the write so listeners can capture the old pair.
                    SendPropertyChanging();
                    _idAuthorizationRole = value;
                    SendPropertyChanged("IDAuthorizationRole");
                }
            }
        }

        /// <summary>
        /// Database field <c>ps_module_access.id_profile</c> (Is mandatory: <c>false</c>, Is indentity: <c>false</c>, Is key column: <c>true</c>, Is nullable: <c>false</c>)
        /// </summary>
        [Column(Storage = "_idProfile", Name = "id_profile", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint IDProfile
        {
            get { return _idProfile; }
            set
            {
                // Editing the profile repoints the whole row, since no non-key column exists.
                if (_idProfile != value)
                {
                    SendPropertyChanging();
                    _idProfile = value;
                    SendPropertyChanged("IDProfile");
                }
            }
        }

        /// <inheritdoc cref="PropertyChanging" />
        public event PropertyChangingEventHandler PropertyChanging;
        /// <inheritdoc cref="PropertyChanging" />
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Method to mark the beginning of a field change (be it a simple field or a foreign key one)
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            // Copying the handler first guards against an unsubscribe between the null check and
            // the call.
            var propertyChanging = PropertyChanging;
            if (null != propertyChanging)
                propertyChanging(this, emptyChangingEventArgs);
        }

        /// <summary>
        /// Method to mark the end of a field change (be it a simple field or a foreign key one)
        /// </summary>
        protected virtual void SendPropertyChanged(string propertyName)
        {
            var propertyChanged = PropertyChanged;
            if (null != propertyChanged)
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// One shared instance with an empty name; listeners learn only that this record will
        /// change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(System.String.Empty);

    }
}
