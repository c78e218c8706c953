using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace Talvavio
{
    /// <summary>
    /// Interakční logika pro EventsPageRD.xaml
    /// </summary>
    public partial class EventsPageRD : UserControl
    {
        // model dat okna
        public RemoteDisplayViewModel ViewModel;

        // konstruktor okna
        public EventsPageRD()
        {
            // získání reference na modelu dat
            ViewModel = RemoteDisplayViewModel.Instance;
            // nastavení datového kontextu okna na viewModel
            this.DataContext = ViewModel;
            // vnitřní inicializace okna
            InitializeComponent();
            // lvEvents exists only after InitializeComponent, so the default view can be taken
            // only from here on; filtering and refreshing go through this same view.
            ViewModel.EventsDataView = CollectionViewSource.GetDefaultView(lvEvents.ItemsSource);
            ViewModel.EventsDataView.Filter = UserFilter;

            Log.WriteDebugLine("Vytvořeno okno událostí.");
            ViewModel.CheckConnectedProfile();

            // pokud se neprobíhá stahování událostí a aktuální pole událostí je prázdné, pak se událost pošle
            if (!ViewModel.CieWorker.IsEventDownloadRequested() && ViewModel.CieEvents.Count == 0)
            {
                // A request goes out only when no download is pending and the list is empty, so
                // reopening the page does not ask for the events again.
                ViewModel.CieWorker.SendFindEventRequest();
            }
        }

        // filtr pro události
        private bool UserFilter(object item)
        {
            // Every item in the view must be an EventItem, since the fields of evnt are read
            // without a null check.
            EventItem evnt = item as EventItem;
            // Each non-blank box among the three must match, and a box matches when any of five
            // columns contains its text, case-insensitively. With "alarm" and "12" set, only rows
            // holding both remain.
            for (int i = 0; i < RemoteDisplayViewModel.EventFiltersCount; i++)
            {
                // projdi sloupce a aplikuj nastavený filtr
                if (!string.IsNullOrWhiteSpace(ViewModel.Filter[i]))
                {
                    string filter = ViewModel.Filter[i].ToLower();
                    // The date is matched in its ToString form for the current culture.
                    string dateTime = evnt.DateTime.ToString();
                    if (!evnt.AddressText.ToLower().Contains(filter) &&
                        !evnt.EventText.ToLower().Contains(filter) &&
                        !evnt.EventTypeText.ToLower().Contains(filter) &&
                        !evnt.UserText.ToLower().Contains(filter) &&
                        !dateTime.ToLower().Contains(filter))
                    {
                        return false;
                    }
                }
            }
            // předpokladem pro existenci události je mít uvedenou adresu
            return evnt.AddressText != "---";
        }

        // překresli list při kliknutí na sloupec
        private void EventsSort_Click(object sender, RoutedEventArgs e)
        {
            ((CustomListView)sender).Sort_Click(sender, e);
        }

        // handler pro notifikaci ViewModelu o změně fitrovacího pole
        private void EventsFilterUpdatedEventHandler(object sender, KeyEventArgs e)
        {
            // KeyUp fires on every key, so each keystroke filters the whole list again.
            ViewModel.OnPropertyChanged("Filter");
            ViewModel.EventsDataView.Refresh();
        }

        // pokud je otevřena záložka s událostmi při propadnutí scrollbaru na konec
        private void View_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            ListView listView = (ListView)sender;
            // počet položek v rámci scrollbaru
            int currentCount = listView.Items.Count;
            // výpočet posuvu na konec a naplnění viewdatamodelu tímto výsledkem
            if ((currentCount - ViewModel.ScrollLastCountEvent) + (e.VerticalOffset + e.ViewportHeight) >= e.ExtentHeight)
            {
                ViewModel.IsScrolledToBottomEvent = true;
            }
            else
            {
                ViewModel.IsScrolledToBottomEvent = false;
            }
            // This is the baseline for the next call's growth count.
            ViewModel.ScrollLastCountEvent = currentCount;
        }

    }
}
