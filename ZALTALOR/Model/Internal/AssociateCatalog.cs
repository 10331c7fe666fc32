/*
 * Presents one local catalog node in a tree that links a single article to catalogs. It exposes a
 * tick flag stored on the node's local record and a flag marking the article's own catalog, which
 * cannot be unticked. It also exposes an IsDeployed flag that is true when any descendant is
 * ticked or deployed.
 */
using ZALTALOR.Model.Local;
using System.Linq;

namespace ZALTALOR.Model.Internal
{
    public sealed class AssociateCatalog : HierarchicalCatalog<AssociateCatalog>
    {
        public Article Item { get; set; }

        public bool ToAssociate
        {
            get { return Local.Cat_AssociateArticle; }
            set
            {
                Local.Cat_AssociateArticle = value;
                OnPropertyChanged("ToAssociate");
                OnPropertyChanged("IsDeployed");
            }
        }
        public bool IsDefault
        {
            get { return Local.Cat_Id.Equals(Item.Cat_Id); }
            set
            {
                // Nothing is stored here. Any assignment only tells bindings to re-read IsDefault
                // and CanUnselect, which are computed by comparing the node's Cat_Id with the
                // article's.
                OnPropertyChanged("IsDefault");
                OnPropertyChanged("CanUnselect");
            }
        }
        public bool CanUnselect { get { return !IsDefault; } }

        public string Name
        {
            get
            {
                if (!ExistToLocal)
                    return string.Empty;

                return Local.Cat_Name;
            }
        }
        public bool IsDeployed
        {
            // Vrai, si un des enfants est sélectionné ou déployé
            get { return Children.Any(c => c.ToAssociate || c.IsDeployed); }
        }
        public AssociateCatalog(Article item, Model.Local.Catalog localParent) : base(null, localParent)
        {
            Item = item;
        }
    }
}
