/*
 * Lists the shared view model's profiles in a filterable list and opens the classic page for a
 * clicked profile. The constructor gives the list the profile collection and a name filter, then
 * calls CheckDisconnected on the view model. The click handler repeats that call before it changes
 * the selection.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace Talvavio
{
    /// <summary>
    /// Interaction logic for ProfilesPageRD.xaml
    /// </summary>
    public partial class ProfilesPageRD : UserControl
    {
        private RemoteDisplayViewModel ViewModel;
        public ProfilesPageRD()
        {
            ViewModel = RemoteDisplayViewModel.Instance;
            this.DataContext = ViewModel;
            InitializeComponent();
            Log.WriteDebugLine("Constructed profiles");
            lvProfiles.SetDataView(ViewModel.Profiles);
            lvProfiles.SetFilter(ProfilesFilter);
            ViewModel.CheckDisconnected();
        }

        /// <summary>
        /// An empty search matches every profile. The name and the search text are lowercased
        /// before comparison.
        /// </summary>
        private bool ProfilesFilter(object item, string textSearch)
        {
            // Example: the search "Ab" matches a profile named "Cabin".
            var profile = item as Profile;
            bool result = true;
            if (textSearch != "")
            {
                result &= profile.Name.ToLower().Contains(textSearch.ToLower());
            }
            return result;
        }
        private void ProfilesSort_Click(object sender, RoutedEventArgs e)
        {
            ((CustomListView)sender).Sort_Click(sender, e);
        }

        private void lvProfiles_MouseUp(object sender, MouseButtonEventArgs e)
        {
            ViewModel.CheckDisconnected();

            // If the sender is not a ListViewItem, or its data is not a Profile, SelectedProfile
            // becomes null; the page switches to Classic either way.
            ViewModel.SelectedProfile = (sender as ListViewItem)?.DataContext as Profile;
            ViewModel.ChangeMainContent(Page.Classic);
        }

    }
}
