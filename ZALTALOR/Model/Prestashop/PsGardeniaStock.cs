/*
 * Maps the GARDENIA stock row attached to a stock_available entry to a LinqToDB object. The object
 * holds minimum, maximum, real and future quantities, plus Count_Supply, which is kept in memory
 * only. Each setter, Count_Supply's included, raises PropertyChanging, writes the field and raises
 * PropertyChanged, and does nothing when the value is unchanged.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// GARDENIA stock totals of one stock_available row, keyed on id_stock_available.
    /// </summary>
    [Table]
    public class PsGardeniaStock : INotifyPropertyChanging, INotifyPropertyChanged
    {
        public PsGardeniaStock() { }

        private uint _id_stock_available;
        /// <summary>
        /// The key is not generated, so the caller copies it from the stock_available row, and each
        /// such row can have at most one GARDENIA stock row.
        /// </summary>
        [Column(Name = @"id_stock_available", Storage = "_id_stock_available", DbType = @"int(10) unsigned", CanBeNull = false, IsPrimaryKey = true)]
        [DebuggerNonUserCode]
        public uint IDStockAvailable { get { return _id_stock_available; } set { if (_id_stock_available != value) { SendPropertyChanging(); _id_stock_available = value; SendPropertyChanged(@"IDStockAvailable"); } } }

        private int _minimal_quantity;
        /// <summary>
        /// The quantity columns are signed int(10), so unlike the unsigned key they can hold
        /// negative values, from -2147483648 to 2147483647.
        /// </summary>
        [Column(Name = @"minimal_quantity", Storage = "_minimal_quantity", DbType = @"int(10)", CanBeNull = false)]
        [DebuggerNonUserCode]
        public int MinimalQuantity { get { return _minimal_quantity; } set { if (_minimal_quantity != value) { SendPropertyChanging(); _minimal_quantity = value; SendPropertyChanged(@"MinimalQuantity"); } } }

        private int _maximal_quantity;
        [Column(Name = @"maximal_quantity", Storage = "_maximal_quantity", DbType = @"int(10)", CanBeNull = false)]
        [DebuggerNonUserCode]
        public int MaximalQuantity { get { return _maximal_quantity; } set { if (_maximal_quantity != value) { SendPropertyChanging(); _maximal_quantity = value; SendPropertyChanged(@"MaximalQuantity"); } } }

        private int _quantity_real;
        /// <summary>
        /// QuantityReal and QuantityFuture are separate non-null columns, and one never assigned is
        /// saved as 0.
        /// </summary>
        [Column(Name = @"quantity_real", Storage = "_quantity_real", DbType = @"int(10)", CanBeNull = false)]
        [DebuggerNonUserCode]
        public int QuantityReal { get { return _quantity_real; } set { if (_quantity_real != value) { SendPropertyChanging(); _quantity_real = value; SendPropertyChanged(@"QuantityReal"); } } }

        private int _quantity_future;
        [Column(Name = @"quantity_future", Storage = "_quantity_future", DbType = @"int(10)", CanBeNull = false)]
        [DebuggerNonUserCode]
        public int QuantityFuture { get { return _quantity_future; } set { if (_quantity_future != value) { SendPropertyChanging(); _quantity_future = value; SendPropertyChanged(@"QuantityFuture"); } } }

        /// <summary>
        /// With no Column attribute the mapper does not read this field, so every object loaded
        /// from the database starts with Count_Supply at 0 until code sets it.
        /// </summary>
        private int _count_Supply;
        /// <summary>
        /// Not a column: number of depots added into the totals, used to average the minimum and maximum.
        /// </summary>
        [DebuggerNonUserCode]
        public int Count_Supply { get { return _count_Supply; } set { if (_count_Supply != value) { SendPropertyChanging(); _count_Supply = value; SendPropertyChanged(@"Count_Supply"); } } }

        #region INotifyPropertyChanged and INotifyPropertyChanging Members

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            var handler = PropertyChanging;
            if (handler != null)
            {
                // One static args instance with an empty name serves every PropertyChanging call
                // of every object.
                handler(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                // Fresh args per call carry the name literal passed in by the setter, such as
                // Count_Supply.
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

        #endregion
    }
}
