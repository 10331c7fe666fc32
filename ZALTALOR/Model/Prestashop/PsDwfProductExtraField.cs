/*
 * Maps an extra product field definition for LinqToDB: a generated id, the field's name, its type
 * text and an active flag. Every property follows the same pattern: it compares the new value with
 * the stored one and, only when they differ, raises PropertyChanging, writes the backing field and
 * raises PropertyChanged with the property's name.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Extra product field declared by the DWF product extra fields module.
    /// </summary>
    [Table]
    public class PsDwfProductExtraField : INotifyPropertyChanging, INotifyPropertyChanged
    {
        public PsDwfProductExtraField() { }

        private uint _id_dwfproductextrafields;
        /// <summary>
        /// Identity key assigned by the database on insert; the Storage name points LinqToDB at the
        /// private field, so loaded values are written there directly.
        /// </summary>
        [Column(Name = @"id_dwfproductextrafields", Storage = "_id_dwfproductextrafields", DbType = @"int(10) unsigned", CanBeNull = false, IsPrimaryKey = true, IsIdentity = true)]
        [DebuggerNonUserCode]
        public uint IdDWFProductExtraFields { get { return _id_dwfproductextrafields; } set { if (_id_dwfproductextrafields != value) { SendPropertyChanging(); _id_dwfproductextrafields = value; SendPropertyChanged(@"IdDWFProductExtraFields"); } } }

        private string _fieldName;
        /// <summary>
        /// Not nullable in the mapping; the setter compares strings by value, not by reference, so
        /// assigning equal text raises no events.
        /// </summary>
        [Column(Name = @"fieldname", Storage = "_fieldName", DbType = @"varchar(255)", CanBeNull = false)]
        [DebuggerNonUserCode]
        public string FieldName { get { return _fieldName; } set { if (_fieldName != value) { SendPropertyChanging(); _fieldName = value; SendPropertyChanged(@"FieldName"); } } }

        private string _type;
        /// <summary>
        /// Free text of up to 255 characters; nothing here restricts which type names are allowed.
        /// </summary>
        [Column(Name = @"type", Storage = "_type", DbType = @"varchar(255)", CanBeNull = false)]
        [DebuggerNonUserCode]
        public string Type { get { return _type; } set { if (_type != value) { SendPropertyChanging(); _type = value; SendPropertyChanged(@"Type"); } } }

        private int _active;
        /// <summary>
        /// The tinyint(1) column is exposed as an int, so callers compare it with numbers rather
        /// than with a bool.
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
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

        #endregion
    }
}
