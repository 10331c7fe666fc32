/*
 * Maps one slide row: a database-generated id, an active column stored as an unsigned tinyint, and
 * a position number. Setters compare, raise PropertyChanging, store and raise PropertyChanged,
 * only on a real change. The generated id is the value PsHomeslider rows hold in their
 * id_homeslider_slides key column.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq.Expressions;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
    [LinqToDB.Mapping.Table]
    public class PsHomesliderSlides : INotifyPropertyChanging, INotifyPropertyChanged
    {
        private byte _active;
        private uint _idHomeSliderSlides;
        private uint _position;

        public PsHomesliderSlides()
        {
        }


        /// <summary>
        /// tinyint(1) unsigned maps to byte, so Active can hold 0 to 255 even though the display
        /// width is 1. The setter accepts any of those values.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_active", Name = "active", DbType = "tinyint(1) unsigned", CanBeNull = false)]
        [DebuggerNonUserCode]
        public byte Active
        {
            get
            {
                return this._active;
            }
            set
            {
                // Worked case: with 1 stored, setting 1 raises nothing. Setting 0 raises both
                // events, the second carrying "Active".
                if ((this._active != value))
                {
                    this.SendPropertyChanging();
                    this._active = value;
                    this.SendPropertyChanged("Active");
                }
            }
        }

        /// <summary>
        /// IsIdentity marks this key as assigned by the database, so a slide built in code holds 0
        /// here at first.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_idHomeSliderSlides", Name = "id_homeslider_slides", DbType = "int unsigned", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint IDHomeSliderSlides
        {
            get
            {
                return this._idHomeSliderSlides;
            }
            set
            {
                if ((this._idHomeSliderSlides != value))
                {
                    this.SendPropertyChanging();
                    this._idHomeSliderSlides = value;
                    this.SendPropertyChanged("IDHomeSliderSlides");
                }
            }
        }

        /// <summary>
        /// A plain uint with no uniqueness or ordering enforced in this class, so two slides can
        /// hold the same position value here.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_position", Name = "position", DbType = "int unsigned", CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint Position
        {
            get
            {
                return this._position;
            }
            set
            {
                if ((this._position != value))
                {
                    this.SendPropertyChanging();
                    this._position = value;
                    this.SendPropertyChanged("Position");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;


        public event PropertyChangedEventHandler PropertyChanged;


        protected virtual void SendPropertyChanging()
        {
            if ((PropertyChanging != null))
            {
                // The shared args carry an empty property name, so PropertyChanging handlers
                // cannot tell which of the three properties is changing.
                PropertyChanging(this, emptyChangingEventArgs);
            }
        }


        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((PropertyChanged != null))
            {
                // The name comes from the setter, e.g. "Position", so PropertyChanged handlers can
                // react per property.
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// One static instance shared by all slide objects, created once for the class.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
    }
}
