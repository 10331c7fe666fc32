/*
 * Holds a product's id, name, reference and last update date, and announces every assignment
 * through PropertyChanged with the nameof-derived property name. No equality check comes before
 * the event, so repeated identical assignments notify each time.
 */
using System;
using System.ComponentModel;

namespace ZALTALOR.Model.Prestashop
{
    public class ProductUpdate : INotifyPropertyChanged
    {
        private uint _id_product;
        private string _name;
        private string _reference;
        private DateTime? _date_upd;

        public uint id_product
        {
            get { return _id_product; }
            set
            {
                _id_product = value;
                OnPropertyChanged(nameof(id_product));
            }
        }

        public string name
        {
            get { return _name; }
            set
            {
                _name = value;
                OnPropertyChanged(nameof(name));
            }
        }

        public string reference
        {
            get { return _reference; }
            set
            {
                _reference = value;
                OnPropertyChanged(nameof(reference));
            }
        }

        /// <summary>
        /// Nullable, unlike DateUpd on PsProduct, so a missing date can be carried as null and is
        /// announced like any other value.
        /// </summary>
        public DateTime? date_upd
        {
            get { return _date_upd; }
            set
            {
                _date_upd = value;
                OnPropertyChanged(nameof(date_upd));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                // Runs only when a handler is attached; otherwise setting a property just stores
                // the value.
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
