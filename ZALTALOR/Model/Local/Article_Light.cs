/*
 * Bindable pair of ids, Art_Id and Sag_Id; each setter stores the value and then raises
 * PropertyChanged with the property's name.
 */
using System.ComponentModel;

namespace ZALTALOR.Model.Local
{
    public class Article_Light : INotifyPropertyChanged
    {
        /// <summary>
        /// The backing fields are public, so writing them directly skips the change notification
        /// that the properties raise.
        /// </summary>
        public int _Art_Id;
        public int _Sag_Id;

        public int Art_Id 
        { 
            get { return _Art_Id; }
            set { _Art_Id = value; OnPropertyChanged("Art_Id"); }            
        }
        public int Sag_Id 
        { 
            get { return _Sag_Id; }
            set { _Sag_Id = value; OnPropertyChanged("Sag_Id"); }            
        }
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
