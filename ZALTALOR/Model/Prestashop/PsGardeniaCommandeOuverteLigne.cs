/*
 * Maps a line row, as a LinqToDB entity that reports its edits. The row holds its own generated
 * id, an id_entete with the same name and unsigned type as the header entity's key, a reference, a
 * designation, a quantity, a price, a purchase-order number and date, and a boolean stock column.
 * Setters raise PropertyChanging, assign, and raise PropertyChanged only when the new value
 * differs from the field. Every column is marked as part of the primary key, so LinqToDB sees one
 * composite key spanning the whole row.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
    [Table]
    public class PsGardeniaCommandeOuverteLigne : INotifyPropertyChanging, INotifyPropertyChanged
    {
        public PsGardeniaCommandeOuverteLigne() { }

        private uint _id;
        /// <summary>
        /// Being an identity column, id is skipped by LinqToDB on insert and filled by the
        /// database; InsertWithIdentity returns the generated value.
        /// </summary>
        [Column(Name = @"id", Storage = "_id", DbType = @"int unsigned", CanBeNull = false, IsPrimaryKey = true, IsIdentity = true)]
        [DebuggerNonUserCode]
        public uint Id { get { return _id; } set { if (_id != value) { SendPropertyChanging(); _id = value; SendPropertyChanged(@"Id"); } } }

        private uint _id_entete;
        /// <summary>
        /// From here to stock, each column also carries IsPrimaryKey. LinqToDB treats all nine
        /// columns, id included, as one composite key, so any operation that locates a row by key
        /// compares every one of them, and changing any of these properties changes the key the
        /// entity matches.
        /// </summary>
        [Column(Name = @"id_entete", Storage = "_id_entete", DbType = @"int(10)", CanBeNull = false, IsPrimaryKey = true)]
        [DebuggerNonUserCode]
        public uint IdEntete { get { return _id_entete; } set { if (_id_entete != value) { SendPropertyChanging(); _id_entete = value; SendPropertyChanged(@"IdEntete"); } } }

        private string _reference;
        /// <summary>
        /// The reference column is varchar(25), much shorter than the other text columns, which are
        /// varchar(255); the setter itself does not check length.
        /// </summary>
        [Column(Name = @"reference", Storage = "_reference", DbType = @"varchar(25)", CanBeNull = false, IsPrimaryKey = true)]
        [DebuggerNonUserCode]
        public string Reference { get { return _reference; } set { if (_reference != value) { SendPropertyChanging(); _reference = value; SendPropertyChanged(@"Reference"); } } }

        private string _designation;
        [Column(Name = @"designation", Storage = "_designation", DbType = @"varchar(255)", CanBeNull = false, IsPrimaryKey = true)]
        [DebuggerNonUserCode]
        public string Designation { get { return _designation; } set { if (_designation != value) { SendPropertyChanging(); _designation = value; SendPropertyChanged(@"Designation"); } } }

        private int _quantite;
        [Column(Name = @"quantite", Storage = "_quantite", DbType = @"int(10)", CanBeNull = false, IsPrimaryKey = true)]
        [DebuggerNonUserCode]
        public int Quantite { get { return _quantite; } set { if (_quantite != value) { SendPropertyChanging(); _quantite = value; SendPropertyChanged(@"Quantite"); } } }

        private decimal _prix;
        /// <summary>
        /// The column keeps two decimal places, so a price set with more digits, such as 12.345, is
        /// not what comes back when the row is read again.
        /// </summary>
        [Column(Name = @"prix", Storage = "_prix", DbType = @"decimal(17,2)", CanBeNull = false, IsPrimaryKey = true)]
        [DebuggerNonUserCode]
        public decimal Prix { get { return _prix; } set { if (_prix != value) { SendPropertyChanging(); _prix = value; SendPropertyChanged(@"Prix"); } } }

        private string _numero_bdc;
        /// <summary>
        /// NumeroBdc is a free-text varchar(255), not a number, so comparisons on it are string
        /// comparisons.
        /// </summary>
        [Column(Name = @"numero_bdc", Storage = "_numero_bdc", DbType = @"varchar(255)", CanBeNull = false, IsPrimaryKey = true)]
        [DebuggerNonUserCode]
        public string NumeroBdc { get { return _numero_bdc; } set { if (_numero_bdc != value) { SendPropertyChanging(); _numero_bdc = value; SendPropertyChanged(@"NumeroBdc"); } } }

        private DateTime _date_bdc;
        /// <summary>
        /// Unlike the header's nullable date, date_bdc is non-null and maps to plain DateTime. An
        /// entity never given a value holds DateTime.MinValue, the first day of year 1, which is
        /// what would be written.
        /// </summary>
        [Column(Name = @"date_bdc", Storage = "_date_bdc", DbType = @"date", CanBeNull = false, IsPrimaryKey = true)]
        [DebuggerNonUserCode]
        public DateTime DateBdc { get { return _date_bdc; } set { if (_date_bdc != value) { SendPropertyChanging(); _date_bdc = value; SendPropertyChanged(@"DateBdc"); } } }

        private bool _stock;
        /// <summary>
        /// The value is stored in a tinyint(1) column but exposed as bool, so the setter's
        /// comparison and events work on true and false only.
        /// </summary>
        [Column(Name = @"stock", Storage = "_stock", DbType = @"tinyint(1)", CanBeNull = false, IsPrimaryKey = true)]
        [DebuggerNonUserCode]
        public bool Stock { get { return _stock; } set { if (_stock != value) { SendPropertyChanging(); _stock = value; SendPropertyChanged(@"Stock"); } } }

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
            // Reading the event into a local first means the null check and the call use the same
            // delegate, even if a handler unsubscribes in between.
            var handler = PropertyChanging;
            if (handler != null)
            {
                // The same empty-named args are passed for every property, so PropertyChanging
                // handlers know that the line is about to change but not which column.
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
                // PropertyChanged gets a new args object naming the property. Setting Quantite
                // from 3 to 4 raises it once with "Quantite", while setting 4 again raises
                // nothing.
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// One static instance shared by all lines, created when the type is first used.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

        #endregion
    }
}
