/*
 * Maps a guide rate row for LinqToDB with a generated id, a name and an active flag. Each setter
 * ignores an assignment that changes nothing, so PropertyChanging and PropertyChanged fire as a
 * pair only when the stored value really changes, with PropertyChanged naming the changed
 * property.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Guide rate declared by the DWF product guide rates module.
    /// </summary>
    [Table]
    public class PsDwfProductGuiderates : INotifyPropertyChanging, INotifyPropertyChanged
    {
        public PsDwfProductGuiderates() { }

        private uint _id_dwfproductguiderates;
        /// <summary>
        /// Identity key filled in by the database on insert; the uint matches the unsigned int(10)
        /// column.
        /// </summary>
        [Column(Name = @"id_dwfproductguiderates", Storage = "_id_dwfproductguiderates", DbType = @"int(10) unsigned", CanBeNull = false, IsPrimaryKey = true, IsIdentity = true)]
        [DebuggerNonUserCode]
        public uint IdDWFProductGuiderates { get { return _id_dwfproductguiderates; } set { if (_id_dwfproductguiderates != value) { SendPropertyChanging(); _id_dwfproductguiderates = value; SendPropertyChanged(@"IdDWFProductGuiderates"); } } }

        private string _name;
        /// <summary>
        /// The setter does no trimming, so the text is stored exactly as assigned, within the 255
        /// characters the column holds.
        /// </summary>
        [Column(Name = @"name", Storage = "_name", DbType = @"varchar(255)", CanBeNull = false)]
        [DebuggerNonUserCode]
        public string Name { get { return _name; } set { if (_name != value) { SendPropertyChanging(); _name = value; SendPropertyChanged(@"Name"); } } }

        private int _active;
        /// <summary>
        /// Mapped from tinyint(1) to int, so it reads as a number, not a bool.
        /// </summary>
        [Column(Name = @"active", Storage = "_active", DbType = @"tinyint(1)", CanBeNull = false)]
        [DebuggerNonUserCode]
        public int Active { get { return _active; } set { if (_active != value) { SendPropertyChanging(); _active = value; SendPropertyChanged(@"Active"); } } }

        #region INotifyPropertyChanged and INotifyPropertyChanging Members

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            var handler = PropertyChanging;
            if (handler != null)
            {
                handler(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                // A new args object per change carries the property name, unlike the shared
                // changing args.
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

        #endregion
    }
}
