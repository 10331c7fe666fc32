/*
 * Lets the user change two visibility flags of a customer in a dialog. Each constructor copies the
 * flags into dependency properties and keeps a Customer whose Pre_Id and Sag_Id are used later.
 * Validate reloads the customer by those ids, writes the edited flags and saves it. Cancel only
 * closes, so unsaved edits are dropped.
 */
using ZALTALOR.Model.Local;
using System.Windows;

namespace ZALTALOR.View
{
    public partial class ModifierClientVisualiser : Window
    {
        public static readonly DependencyProperty VisualiserEnCoursProperty = DependencyProperty.Register("VisualiserEnCours", typeof(bool), typeof(ModifierClientVisualiser), new PropertyMetadata(false));
        public bool VisualiserEnCours
        {
            get { return (bool)GetValue(VisualiserEnCoursProperty); }
            set { SetValue(VisualiserEnCoursProperty, value); }
        }

        public static readonly DependencyProperty VisualiserFacturesProperty = DependencyProperty.Register("VisualiserFactures", typeof(bool), typeof(ModifierClientVisualiser), new PropertyMetadata(false));
        public bool VisualiserFactures
        {
            get { return (bool)GetValue(VisualiserFacturesProperty); }
            set { SetValue(VisualiserFacturesProperty, value); }
        }

        public Customer Customer { get; set; }

        public ModifierClientVisualiser(Customer customer)
        {
            this.VisualiserEnCours = customer.VisualiserEnCours;
            this.VisualiserFactures = customer.VisualiserFactures;
            this.Customer = customer;
            // The window is its own binding source, so its XAML binds straight to
            // VisualiserEnCours and VisualiserFactures.
            this.DataContext = this;
            this.InitializeComponent();
        }

        public ModifierClientVisualiser(ZALTALOR.Model.Prestashop.btoc_customer customer)
        {
            this.VisualiserEnCours = customer.VisualiserEnCours;
            this.VisualiserFactures = customer.VisualiserFactures;
            // The flags come from the Prestashop record, but Customer is loaded again by
            // id_customer cast to int.
            this.Customer = Customer.ReadPrestashop((int)customer.id_customer);
            this.DataContext = this;
            this.InitializeComponent();
        }

        private void Validate_Click(object sender, RoutedEventArgs e)
        {
            // The save goes to a freshly read record, not to this.Customer. If that read returns
            // null, the edits are dropped and the window still closes.
            var customer = Customer.ReadPrestashopSage(this.Customer.Pre_Id, this.Customer.Sag_Id);
            if (customer != null)
            {
                customer.VisualiserEnCours = this.VisualiserEnCours;
                customer.VisualiserFactures = this.VisualiserFactures;
                customer.Save();
            }

            this.Close();
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
