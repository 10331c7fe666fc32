using System.ComponentModel;

namespace ZALTALOR.Contexts
{
    /// <summary>
    /// Base des contextes liés aux fenêtres : notification des changements de propriété
    /// </summary>
    public abstract class Context : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
