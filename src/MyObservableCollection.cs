using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Talvavio
{
    /// <summary>
    /// ObservableCollection that can take a batch of changes with one notification.
    /// </summary>
    public class MyObservableCollection<T> : ObservableCollection<T>
    {
        /// <summary>
        /// State of the column headers of the list that shows this collection.
        /// </summary>
        public HeaderElements HeaderElements { get; } = new HeaderElements();

        /// <summary>
        /// The action changes the items without notifications; one Reset follows at the end.
        /// </summary>
        public void Execute(Action<IList<T>> action)
        {
            CheckReentrancy();
            action(Items);
            OnPropertyChanged(new PropertyChangedEventArgs("Count"));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }

    /// <summary>
    /// Column header state shared by a CustomListView and its CustomColHeaders.
    /// </summary>
    public class HeaderElements : NotifyChangedBase
    {
        private string isColumnSelected = "";
        /// <summary>
        /// ColumnName of the column the list is sorted by.
        /// </summary>
        public string IsColumnSelected
        {
            get => isColumnSelected;
            set => SetProperty(ref isColumnSelected, value);
        }
    }
}
