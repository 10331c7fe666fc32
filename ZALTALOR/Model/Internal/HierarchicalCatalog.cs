using ZALTALOR.Model.Local;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace ZALTALOR.Model.Internal
{
    /// <summary>
    /// Node of a category tree over the local catalog rows. Parent is null for a top node;
    /// Children starts empty and is filled by the builder of the tree.
    /// </summary>
    public abstract class HierarchicalCatalog<T> : INotifyPropertyChanged where T : HierarchicalCatalog<T>
    {
        private Catalog local;

        public T Parent { get; private set; }

        public Catalog Local
        {
            get { return local; }
            set
            {
                local = value;
                OnPropertyChanged("Local");
                OnPropertyChanged("ExistToLocal");
            }
        }

        // Vrai quand le noeud correspond à une catégorie locale
        public bool ExistToLocal
        {
            get { return Local != null; }
        }

        public ObservableCollection<T> Children { get; set; }

        protected HierarchicalCatalog(T parent, Catalog local)
        {
            Parent = parent;
            this.local = local;
            Children = new ObservableCollection<T>();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
