/*
 * Holds one row that links a carrier id to a zone id, mapped through LinqToDB, with both ids
 * forming the primary key. The setters raise PropertyChanging, store the value, then raise
 * PropertyChanged with the property's name, and do nothing when the new value equals the old.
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
    public class PsCarrierZone : INotifyPropertyChanging, INotifyPropertyChanged
    {
        
        /// <summary>
        /// Both ids start at 0.
        /// </summary>
        public PsCarrierZone()
        {
        }

        private uint _idCarrier;
        
        /// <summary>
        /// Together with IDZone this forms the key, so each carrier and zone pair occurs once.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_idCarrier", Name="id_carrier", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public uint IDCarrier
        {
            get
            {
                return _idCarrier;
            }
            set
            {
                // For example, moving from zone 2 to zone 2 fires nothing, while moving from 2 to
                // 3 fires both events.
                if ((_idCarrier != value))
                {
                    this.SendPropertyChanging();
                    this._idCarrier = value;
                    this.SendPropertyChanged("IDCarrier");
                }
            }
        }

        private uint _idZone;
        
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_idZone", Name="id_zone", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public uint IDZone
        {
            get
            {
                return _idZone;
            }
            set
            {
                if ((_idZone != value))
                {
                    this.SendPropertyChanging();
                    this._idZone = value;
                    this.SendPropertyChanged("IDZone");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                // Passes the shared empty-named args, so a handler cannot tell whether IDCarrier
                // or IDZone is about to change.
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
        /// Created once and reused by every instance of this class.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }
}
