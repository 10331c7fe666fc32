using System.Windows;

namespace ZALTALOR_CONFIG
{
    /// <summary>
    /// Logique d'interaction pour App.xaml
    /// </summary>
    public partial class App : Application
    {
    }
}
