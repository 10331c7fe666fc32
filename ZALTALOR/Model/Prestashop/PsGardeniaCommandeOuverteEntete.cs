/*
 * Maps a header row, keyed by a generated unsigned id, that carries a client id, a number, a type,
 * an address and two optional dates, as a LinqToDB entity that reports its edits. Every setter
 * follows one pattern: compare with the backing field, and only on a difference raise
 * PropertyChanging, assign, then raise PropertyChanged with the property name. The column
 * attributes give LinqToDB the backing field, the database type and nullability of each column.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
    [Table]
    public class PsGardeniaCommandeOuverteEntete : INotifyPropertyChanging, INotifyPropertyChanged
    {
        public PsGardeniaCommandeOuverteEntete() { }

        private uint _id_entete;
        /// <summary>
        /// As primary key and identity, id_entete is left out of LinqToDB inserts, where the
        /// database generates it. InsertWithIdentity hands the generated number back, and it is the
        /// column used to locate this row for an update or delete.
        /// </summary>
        [Column(Name = @"id_entete", Storage = "_id_entete", DbType = @"int unsigned", CanBeNull = false, IsPrimaryKey = true, IsIdentity = true)]
        [DebuggerNonUserCode]
        public uint IdEntete { get { return _id_entete; } set { if (_id_entete != value) { SendPropertyChanging(); _id_entete = value; SendPropertyChanged(@"IdEntete"); } } }

        private int _id_client;
        [Column(Name = @"id_client", Storage = "_id_client", DbType = @"int(10)", CanBeNull = false)]
        [DebuggerNonUserCode]
        public int IdClient { get { return _id_client; } set { if (_id_client != value) { SendPropertyChanging(); _id_client = value; SendPropertyChanged(@"IdClient"); } } }

        private string _numero;
        /// <summary>
        /// CanBeNull = false describes the column to LinqToDB; it does not stop the C# string from
        /// holding null, so the setter accepts null like any other value.
        /// </summary>
        [Column(Name = @"numero", Storage = "_numero", DbType = @"varchar(255)", CanBeNull = false)]
        [DebuggerNonUserCode]
        public string Numero { get { return _numero; } set { if (_numero != value) { SendPropertyChanging(); _numero = value; SendPropertyChanged(@"Numero"); } } }

        private string _type;
        [Column(Name = @"type", Storage = "_type", DbType = @"varchar(50)", CanBeNull = false)]
        [DebuggerNonUserCode]
        public string Type { get { return _type; } set { if (_type != value) { SendPropertyChanging(); _type = value; SendPropertyChanged(@"Type"); } } }

        /// <summary>
        /// The setter's != on DateTime? is a lifted comparison. Assigning null when the field is
        /// already null raises nothing, while going from null to a date, or from a date to null,
        /// raises both events.
        /// </summary>
        private DateTime? _date;
        [Column(Name = @"date", Storage = "_date", DbType = @"date", CanBeNull = true)]
        [DebuggerNonUserCode]
        public DateTime? Date { get { return _date; } set { if (_date != value) { SendPropertyChanging(); _date = value; SendPropertyChanged(@"Date"); } } }

        private string _adresse;
        [Column(Name = @"adresse", Storage = "_adresse", DbType = @"varchar(255)", CanBeNull = false)]
        [DebuggerNonUserCode]
        public string Adresse { get { return _adresse; } set { if (_adresse != value) { SendPropertyChanging(); _adresse = value; SendPropertyChanged(@"Adresse"); } } }

        private DateTime? _date_modif;
        /// <summary>
        /// Unlike the date column above, this one is typed DateTime, so the time of day is stored
        /// along with the date.
        /// </summary>
        [Column(Name = @"date_modif", Storage = "_date_modif", DbType = @"DateTime", CanBeNull = true)]
        [DebuggerNonUserCode]
        public DateTime? DateModif { get { return _date_modif; } set { if (_date_modif != value) { SendPropertyChanging(); _date_modif = value; SendPropertyChanged(@"DateModif"); } } }

        #region INotifyPropertyChanged and INotifyPropertyChanging Members

        /// <summary>
        /// Occurs when a property value is changing.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;
        /// <summary>
        /// Occurs when a property value has changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the <see cref="PropertyChanging"/> event.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            // The local copy keeps the null check and the call on the same delegate even if
            // subscribers change in between.
            var handler = PropertyChanging;
            if (handler != null)
            {
                // All setters share one args object whose property name is empty, so handlers of
                // this event cannot tell which field is about to change.
                handler(this, emptyChangingEventArgs);
            }
        }
        /// <summary>
        /// Raises the <see cref="PropertyChanged"/> event.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected virtual void SendPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                // A new args object per call carries the name passed by the setter, for example
                // "DateModif" when the modification date is reassigned.
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// The property name of these args cannot be changed after construction, so one shared
        /// instance serves every call on every object.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

        #endregion
    }
}
