/*
 * Page that binds its XAML to the shared view model, taken in the field initializer and set as
 * DataContext before InitializeComponent builds the controls.
 */
using System.Windows.Controls;
using System.Windows;

namespace Talvavio
{
    /// <summary>
    /// Interaction logic for LanguagePageRD.xaml
    /// </summary>
    public partial class LanguagePageRD : UserControl
    {

        public RemoteDisplayViewModel ViewModel = RemoteDisplayViewModel.Instance;

        public LanguagePageRD()
        {

            this.DataContext = ViewModel;
            InitializeComponent();
            Log.WriteDebugLine("Vytvořeno okno jazyků.");
        }
    }
}
