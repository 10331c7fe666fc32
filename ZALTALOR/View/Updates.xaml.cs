/*
 * Loads the application resource updates_zaltalor.html and streams it into the browser control. If
 * no stream is returned, no page is loaded.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Resources;

namespace ZALTALOR.View
{
    public partial class Updates
    {
        public Updates()
        {
            this.InitializeComponent();

            StreamResourceInfo sri = Application.GetResourceStream(new Uri("updates_zaltalor.html", UriKind.Relative));
            if (sri != null)
            {
                this.webBrowserControl.NavigateToStream(sri.Stream);
            }
        }
    }
}
