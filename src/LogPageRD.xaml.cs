/*
 * Shows the log list and keeps it following new entries only while the user is at the bottom.
 * ScrollChanged decides that position and stores it in IsScrolledToBottomLog, and TargetUpdated
 * reads the flag when the bound data changes.
 */
using System.Windows.Controls;
using System.Windows;
using System.Windows.Data;

namespace Talvavio
{
    /// <summary>
    /// Interaction logic for LogPageRD.xaml
    /// </summary>
    public partial class LogPageRD : UserControl
    {
        public RemoteDisplayViewModel ViewModel = RemoteDisplayViewModel.Instance;
        public LogPageRD()
        {

            this.DataContext = ViewModel;
            InitializeComponent();
            Log.WriteDebugLine("Vytvořeno okno logu.");
        }

        private void View_TargetUpdated(object sender, DataTransferEventArgs e)
        {
            var list = (ListView)sender;
            // The last item is brought into view only when the list is non-empty and the flag says
            // the view was at the bottom, so a user reading older entries is not moved.
            if (list.Items.Count > 0)
            {
                if (ViewModel.IsScrolledToBottomLog)
                    list.ScrollIntoView(list.Items[list.Items.Count - 1]);
            }
        }



        private void View_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            var list = (ListView)sender;
            int itemsCount = list.Items.Count;
            // The number of items added since the last event is added to offset plus viewport, so
            // growth of the list by itself does not clear the flag. Example: last count 10, offset
            // 5, viewport 5, extent 10 gives at bottom; after two new items, count 12, extent 12,
            // offset 5: 2+5+5=12 ≥ 12, still at bottom.
            if (itemsCount - ViewModel.ScrollLastCount + e.VerticalOffset + e.ViewportHeight >= e.ExtentHeight)
            {
                ViewModel.IsScrolledToBottomLog = true;
            }
            else
            {
                ViewModel.IsScrolledToBottomLog = false;
            }
            // Remembered for the next event, so the item difference above counts only new
            // arrivals.
            ViewModel.ScrollLastCount = itemsCount;
        }
    }
}
