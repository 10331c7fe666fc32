/*
 * Maps one row of a role table through LinqToDB: a numeric id the database generates, plus a text
 * slug. The setters compare the new value with the backing field and, on a difference, raise
 * PropertyChanging, store the value, then raise PropertyChanged with the property name, so
 * listeners are told only about real changes.
 */
using System;
using System.ComponentModel;
using System.Data;
using LinqToDB.Common;
using LinqToDB.Mapping;

#nullable disable

namespace ZALTALOR.Model.Prestashop
{
    [global::LinqToDB.Mapping.TableAttribute]
    public class PsAuthorizationRole : INotifyPropertyChanging, INotifyPropertyChanged
    {
        
        /// <summary>
        /// Slug starts as null, even though its column is declared non-null, until it is set.
        /// </summary>
        public PsAuthorizationRole()
        {
        }

        private uint _idAuthorizationRole;
        
        /// <summary>
        /// IsIdentity marks this key as produced by the database, so a caller normally leaves it at
        /// 0 on insert and reads it back afterwards.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_idAuthorizationRole", Name="id_authorization_role", DbType="int unsigned", IsPrimaryKey=true, IsIdentity=true, CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public uint IDAuthorizationRole
        {
            get
            {
                return _idAuthorizationRole;
            }
            set
            {
                if ((_idAuthorizationRole != value))
                {
                    this.SendPropertyChanging();
                    this._idAuthorizationRole = value;
                    this.SendPropertyChanged("IDAuthorizationRole");
                }
            }
        }

        private string _slug;
        
        /// <summary>
        /// CanBeNull=false describes the column only; this property still accepts and holds null in
        /// memory.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_slug", Name="slug", DbType="varchar(255)", CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public string Slug
        {
            get
            {
                return _slug;
            }
            set
            {
                // String != compares by content. Assigning a different string object with the same
                // text fires no events, while going from null to "" does fire them.
                if ((_slug != value))
                {
                    this.SendPropertyChanging();
                    this._slug = value;
                    this.SendPropertyChanged("Slug");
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

        /// <summary>
        /// The empty name applies to every PropertyChanging notice from this class, so handlers
        /// must not rely on it to identify the property.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }
}
