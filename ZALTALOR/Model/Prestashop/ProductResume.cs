/*
 * Holds a four-field product summary for data binding. Each setter stores its value and then
 * raises PropertyChanged with the property's name taken from nameof, so renaming a property keeps
 * the event name in step. Setters do not compare the old and new values, so assigning the same
 * value still notifies listeners.
 */
using System.ComponentModel;

namespace ZALTALOR.Model.Prestashop
{
    public class ProductResume : INotifyPropertyChanged
    {
        private uint _id_product;
        private string _name;
        private string _reference;
        private string _default_category;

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

        public string default_category
        {
            get { return _default_category; }
            set
            {
                _default_category = value;
                OnPropertyChanged(nameof(default_category));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                // Skipped when no handler is attached, so setting properties before any binding
                // exists raises nothing.
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
