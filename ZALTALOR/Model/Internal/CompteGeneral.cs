/*
 * Bindable holder of a general account's Intitule and SageMarq that raises PropertyChanged on
 * every set and shows the Intitule when rendered as text.
 */
using System.ComponentModel;

namespace ZALTALOR.Model.Internal
{
    public class CompteGeneral : INotifyPropertyChanged
    {
        private int sageMarq;
        private string intitule;

        public int SageMarq
        {
            get { return sageMarq; }
            set
            {
                sageMarq = value;
                OnPropertyChanged(nameof(SageMarq));
            }
        }

        public string Intitule
        {
            get { return intitule; }
            set
            {
                intitule = value;
                OnPropertyChanged(nameof(Intitule));
            }
        }

        /// <summary>
        /// Starts at 0 and an empty string, so ToString does not return null for a fresh instance.
        /// These assignments raise PropertyChanged, but no handler can be attached yet.
        /// </summary>
        public CompteGeneral()
        {
            SageMarq = 0;
            Intitule = "";
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public override string ToString()
        {
            return Intitule;
        }
    }
}
