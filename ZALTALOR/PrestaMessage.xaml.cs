/*
 * Shows a message window that stands in for MessageBox. The constructor fills in the text, the
 * optional detail and the icon, then hides or relabels the buttons to fit the MessageBoxButton
 * value. OK doubles as Yes, and the yesNo flag set in the constructor tells its click handler
 * which result to report. Each click handler sets Result before DialogResult, because setting
 * DialogResult closes a window shown with ShowDialog.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media.Imaging;

namespace ZALTALOR
{
    /// <summary>
    /// Boîte de message de ZaltaLor. DialogResult vaut true pour OK/Oui, false pour Non/Annuler.
    /// Avec editable, le texte peut être modifié et se relit dans TextBoxContent.Text ; detail
    /// s'affiche dans une zone dépliable.
    /// </summary>
    public partial class PrestaMessage : Window
    {
        /// <summary>
        /// Stays None when the window is closed without a button, for example from the title bar,
        /// in which case ShowDialog returns false.
        /// </summary>
        public MessageBoxResult Result { get; private set; } = MessageBoxResult.None;

        public PrestaMessage(string message, string title, MessageBoxButton buttons, MessageBoxImage image, bool editable)
            : this(message, title, buttons, image, editable, 0, null)
        {
        }

        public PrestaMessage(string message, string title, MessageBoxButton buttons, MessageBoxImage image, bool editable, string detail)
            : this(message, title, buttons, image, editable, 0, detail)
        {
        }

        /// <summary>
        /// The two shorter constructors pass width 0, which keeps the Width that
        /// InitializeComponent set.
        /// </summary>
        public PrestaMessage(string message, string title, MessageBoxButton buttons, MessageBoxImage image, bool editable, int width, string detail = null)
        {
            // Must run first: the named controls used below are null until the markup is loaded.
            InitializeComponent();
            Title = title;
            if (width > 0)
                Width = width;

            TextBoxContent.Text = message;
            TextBoxContent.IsReadOnly = !editable;
            // Read-only text also loses its border.
            if (!editable)
                TextBoxContent.BorderThickness = new Thickness(0);

            // An empty detail is treated as no detail, so the expander keeps the visibility set by
            // the markup.
            if (!string.IsNullOrEmpty(detail))
            {
                TextBoxDetail.Text = detail;
                ExpanderDetail.Visibility = Visibility.Visible;
            }

            switch (buttons)
            {
                case MessageBoxButton.OK:
                    ButtonNo.Visibility = Visibility.Collapsed;
                    ButtonCancel.Visibility = Visibility.Collapsed;
                    break;
                case MessageBoxButton.OKCancel:
                    ButtonNo.Visibility = Visibility.Collapsed;
                    break;
                case MessageBoxButton.YesNo:
                    ButtonOk.Content = "Oui";
                    // With YesNo only two buttons remain, Oui (true) and No (false).
                    ButtonCancel.Visibility = Visibility.Collapsed;
                    break;
                case MessageBoxButton.YesNoCancel:
                    ButtonOk.Content = "Oui";
                    // YesNoCancel keeps all three buttons, with OK relabelled Oui; No and Cancel
                    // both give DialogResult false.
                    break;
            }
            // Stored so that ButtonOk_Click reports Yes instead of OK whenever the OK button shows
            // Oui.
            this.yesNo = buttons == MessageBoxButton.YesNo || buttons == MessageBoxButton.YesNoCancel;

            System.Drawing.Icon systemIcon = GetSystemIcon(image);
            if (systemIcon != null)
                ImageIcon.Source = Imaging.CreateBitmapSourceFromHIcon(systemIcon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
            else
                ImageIcon.Visibility = Visibility.Collapsed;
        }

        private readonly bool yesNo;

        private static System.Drawing.Icon GetSystemIcon(MessageBoxImage image)
        {
            // Hand = Stop = Error, Exclamation = Warning, Asterisk = Information.
            switch (image)
            {
                case MessageBoxImage.Error: return System.Drawing.SystemIcons.Error;
                case MessageBoxImage.Warning: return System.Drawing.SystemIcons.Warning;
                case MessageBoxImage.Information: return System.Drawing.SystemIcons.Information;
                case MessageBoxImage.Question: return System.Drawing.SystemIcons.Question;
                // MessageBoxImage.None, and any other value, gives no icon, so the image is
                // collapsed.
                default: return null;
            }
        }

        private void ButtonOk_Click(object sender, RoutedEventArgs e)
        {
            Result = yesNo ? MessageBoxResult.Yes : MessageBoxResult.OK;
            // Setting DialogResult closes a window opened with ShowDialog; on a window opened with
            // Show it throws InvalidOperationException.
            DialogResult = true;
        }

        private void ButtonNo_Click(object sender, RoutedEventArgs e)
        {
            Result = MessageBoxResult.No;
            // No and Cancel both give DialogResult false; only Result tells them apart.
            DialogResult = false;
        }

        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            Result = MessageBoxResult.Cancel;
            DialogResult = false;
        }
    }
}
