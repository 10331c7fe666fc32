/*
 * Holds a product id, an optional combination id, a reference, a name and a combination label for
 * binding in a UI. Every setter stores the value and then raises PropertyChanged through
 * OnPropertyChanged, even when the new value equals the old one, so bound views refresh on each
 * assignment.
 */
using System.ComponentModel;

namespace ZALTALOR.Model.Prestashop
{
    public class ProductDeclinaison : INotifyPropertyChanged
    {
        #region Private Fields
        private uint _id_product;
        private uint? _id_product_attribute;
        private string _reference;
        private string _name;
        private string _declinaison;

        #endregion

        public uint id_product
        {
            get
            {
                return _id_product;
            }
            set
            {
                _id_product = value;
                OnPropertyChanged("id_product");
            }
        }

        /// <summary>
        /// Nullable, so a row can carry no combination id at all; assigning null still raises the
        /// event like any other value.
        /// </summary>
        public uint? id_product_attribute
        {
            get
            {
                return _id_product_attribute;
            }
            set
            {
                _id_product_attribute = value;
                OnPropertyChanged("id_product_attribute");
            }
        }

        public string reference
        {
            get
            {
                return _reference;
            }
            set
            {
                _reference = value;
                OnPropertyChanged("reference");
            }
        }

        public string name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
                OnPropertyChanged("name");
            }
        }

        public string declinaison
        {
            get
            {
                return _declinaison;
            }
            set
            {
                _declinaison = value;
                OnPropertyChanged("declinaison");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Each setter passes its own property name as a string literal, which must match the
        /// property for name-based bindings to react; the null check skips raising when nobody has
        /// subscribed.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

}
