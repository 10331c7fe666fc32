/*
 * Bindable model pairing the integer SageMarq with the label Intitule. Each setter stores its
 * value and then raises PropertyChanged with the property's name, so bound views refresh. ToString
 * returns Intitule for display in lists and combo boxes.
 */
using System.ComponentModel;

namespace ZALTALOR.Model.Internal
{
    public class CategorieComptable : INotifyPropertyChanged
    {
        #region Colonnes
        private int sageMarq;
        public int SageMarq
        {
            get { return sageMarq; }
            set
            {
                sageMarq = value;
                OnPropertyChanged("SageMarq");
            }
        }
        private string intitule;
        public string Intitule
        {
            get { return intitule; }
            set
            {
                intitule = value;
                OnPropertyChanged("Intitule");
            }
        }
        #endregion Colonnes

        #region Constructeurs
        public CategorieComptable()
        {
            // Values are set through the properties, so no subscriber exists yet when the events
            // fire. Intitule starts as "", so ToString does not return null unless the label is
            // later set to null.
            SageMarq = 0;
            Intitule = "";
        }
        #endregion Constructeurs

        #region Events
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string propertyName)
        {
            // With no subscriber the event is null, and raising it does nothing.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion Events

        #region Methodes
        public override string ToString()
        {
            // Only the label is shown; SageMarq does not appear in the displayed text.
            return this.Intitule;
        }
        #endregion Methodes

    }
}
