/*
 * Maps a LinqToDB table row that ties an order id to a service id and a pickup-point id, plus a
 * small migration value, as an entity that reports its own edits. Each setter compares the new
 * value with its backing field. Only when they differ does it raise PropertyChanging, store the
 * value, then raise PropertyChanged with the property's name. Subscribers therefore see one pair
 * of events for each real change and none when the same value is assigned again.
 */
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
    [Table]
    public class PsColissimoOrder : INotifyPropertyChanging, INotifyPropertyChanged
    {
        public PsColissimoOrder() { }

        private int _idColissimoOrder;
        /// <summary>
        /// Storage points LinqToDB at the backing field, so rows materialized from the database
        /// fill _idColissimoOrder directly rather than through the setter, and loading raises no
        /// change events.
        /// </summary>
        [Column(Name = @"id_colissimo_order", Storage = "_idColissimoOrder", DbType = @"int(10)")]
        [DebuggerNonUserCode]
        public int IdColissimoOrder { get { return _idColissimoOrder; } set { if (_idColissimoOrder != value) { SendPropertyChanging(); _idColissimoOrder = value; SendPropertyChanged(@"IdColissimoOrder"); } } }

        private int _idOrder;
        [Column(Name = @"id_order", Storage = "_idOrder", DbType = @"int(10)")]
        [DebuggerNonUserCode]
        public int IdOrder { get { return _idOrder; } set { if (_idOrder != value) { SendPropertyChanging(); _idOrder = value; SendPropertyChanged(@"IdOrder"); } } }

        private int _idColissimoService;
        [Column(Name = @"id_colissimo_service", Storage = "_idColissimoService", DbType = @"int(10)")]
        [DebuggerNonUserCode]
        public int IdColissimoService { get { return _idColissimoService; } set { if (_idColissimoService != value) { SendPropertyChanging(); _idColissimoService = value; SendPropertyChanged(@"IdColissimoService"); } } }

        private int _idColissimoPickupPoint;
        [Column(Name = @"id_colissimo_pickup_point", Storage = "_idColissimoPickupPoint", DbType = @"int(10)")]
        [DebuggerNonUserCode]
        public int IdColissimoPickupPoint { get { return _idColissimoPickupPoint; } set { if (_idColissimoPickupPoint != value) { SendPropertyChanging(); _idColissimoPickupPoint = value; SendPropertyChanged(@"IdColissimoPickupPoint"); } } }

        private short _migration;
        /// <summary>
        /// A tinyint(3) column is exposed as short, whose range is wider than the column's, so
        /// every stored value fits.
        /// </summary>
        [Column(Name = @"migration", Storage = "_migration", DbType = @"tinyint(3)")]
        [DebuggerNonUserCode]
        public short Migration { get { return _migration; } set { if (_migration != value) { SendPropertyChanging(); _migration = value; SendPropertyChanged(@"Migration"); } } }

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
            // Copying the delegate to a local first means that a subscriber removed on another
            // thread, between the null check and the call, cannot turn the invocation into a
            // NullReferenceException.
            var handler = PropertyChanging;
            if (handler != null)
            {
                // The shared args carry an empty property name, so PropertyChanging subscribers
                // learn that something on this object is about to change but not which property.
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
                // Unlike the changing event, a fresh args object names the exact property: setting
                // IdOrder from 5 to 7 passes "IdOrder" here.
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Static, so one instance is reused by every object and every setter instead of being
        /// allocated on each change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

        #endregion
    }
}
