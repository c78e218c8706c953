using System;
using System.Collections;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace Talvavio
{
    /// <summary>
    /// ListView that sorts by a clicked column, filters with a search box and opens the
    /// ElementMenu / EmptyMenu resources on a right click.
    /// </summary>
    public class CustomListView : ListView
    {
        public static readonly DependencyProperty HeaderElementsProperty = DependencyProperty.Register(
            nameof(HeaderElements), typeof(HeaderElements), typeof(CustomListView));

        public HeaderElements HeaderElements
        {
            get => (HeaderElements)GetValue(HeaderElementsProperty);
            set => SetValue(HeaderElementsProperty, value);
        }

        public static readonly DependencyProperty SearchTextProperty = DependencyProperty.Register(
            nameof(SearchText), typeof(string), typeof(CustomListView),
            new PropertyMetadata("", (d, e) => ((CustomListView)d).dataView?.Refresh()));

        /// <summary>
        /// Text of the search box that SetFilter adds above the list.
        /// </summary>
        public string SearchText
        {
            get => (string)GetValue(SearchTextProperty);
            set => SetValue(SearchTextProperty, value);
        }

        private ICollectionView dataView;
        private string sortColumn;
        private ListSortDirection sortDirection;

        public void SetDataView(IEnumerable source)
        {
            ItemsSource = source;
            dataView = CollectionViewSource.GetDefaultView(source);
        }

        /// <summary>
        /// Shows a search box above the list; an item stays while filter(item, SearchText) is true.
        /// </summary>
        public void SetFilter(Func<object, string, bool> filter)
        {
            Template = SearchTemplate();
            dataView.Filter = item => filter(item, SearchText);
        }

        /// <summary>
        /// The template of a GridView list with a search box on top.
        /// </summary>
        private static ControlTemplate SearchTemplate()
        {
            var box = new FrameworkElementFactory(typeof(TextBox));
            box.SetValue(DockPanel.DockProperty, Dock.Top);
            box.SetBinding(TextBox.TextProperty, new Binding(nameof(SearchText))
            {
                RelativeSource = RelativeSource.TemplatedParent,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
            });
            var scroll = new FrameworkElementFactory(typeof(ScrollViewer));
            scroll.SetValue(FocusableProperty, false);
            scroll.SetResourceReference(StyleProperty, GridView.GridViewScrollViewerStyleKey);
            scroll.AppendChild(new FrameworkElementFactory(typeof(ItemsPresenter)));
            var panel = new FrameworkElementFactory(typeof(DockPanel));
            panel.AppendChild(box);
            panel.AppendChild(scroll);
            var border = new FrameworkElementFactory(typeof(Border));
            border.SetValue(Border.BackgroundProperty, new TemplateBindingExtension(BackgroundProperty));
            border.SetValue(Border.BorderBrushProperty, new TemplateBindingExtension(BorderBrushProperty));
            border.SetValue(Border.BorderThicknessProperty, new TemplateBindingExtension(BorderThicknessProperty));
            border.AppendChild(panel);
            return new ControlTemplate(typeof(ListView)) { VisualTree = border };
        }

        /// <summary>
        /// Sorts by the clicked column, the other way on a second click of the same column.
        /// </summary>
        public void Sort_Click(object sender, RoutedEventArgs e)
        {
            var header = e.OriginalSource as GridViewColumnHeader;
            if (header?.Column == null)
            {
                return;
            }
            var colHeader = header.Column.Header as CustomColHeader;
            // The property shown in the column, else the header's Tag (the sort key of a templated
            // column), else its ColumnName.
            string column = (header.Column.DisplayMemberBinding as Binding)?.Path.Path ?? colHeader?.Tag as string ?? colHeader?.ColumnName;
            if (column == null)
            {
                return;
            }
            sortDirection = column == sortColumn && sortDirection == ListSortDirection.Ascending
                ? ListSortDirection.Descending : ListSortDirection.Ascending;
            sortColumn = column;
            Items.SortDescriptions.Clear();
            Items.SortDescriptions.Add(new SortDescription(column, sortDirection));
            if (HeaderElements != null)
            {
                HeaderElements.IsColumnSelected = colHeader?.ColumnName;
            }
        }

        /// <summary>
        /// ElementMenu on an item, with the item as its commands' parameter; EmptyMenu elsewhere.
        /// </summary>
        protected override void OnPreviewMouseRightButtonUp(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseRightButtonUp(e);
            var item = ContainerFromElement((DependencyObject)e.OriginalSource) as ListViewItem;
            var menu = Resources[item != null ? "ElementMenu" : "EmptyMenu"] as ContextMenu;
            if (menu == null)
            {
                return;
            }
            foreach (object menuItem in menu.Items)
            {
                if (menuItem is MenuItem mi)
                {
                    mi.CommandParameter = item?.DataContext;
                }
            }
            menu.PlacementTarget = this;
            menu.IsOpen = true;
            e.Handled = true;
        }
    }

    /// <summary>
    /// Column header of a CustomListView; bold while the list is sorted by it.
    /// </summary>
    public class CustomColHeader : TextBlock
    {
        public static readonly DependencyProperty ColumnNameProperty = DependencyProperty.Register(
            nameof(ColumnName), typeof(string), typeof(CustomColHeader), new PropertyMetadata(null, OnChanged));

        /// <summary>
        /// Name of the column, shown as the header text.
        /// </summary>
        public string ColumnName
        {
            get => (string)GetValue(ColumnNameProperty);
            set => SetValue(ColumnNameProperty, value);
        }

        public static readonly DependencyProperty IsColumnSelectedProperty = DependencyProperty.Register(
            nameof(IsColumnSelected), typeof(string), typeof(CustomColHeader), new PropertyMetadata(null, OnChanged));

        /// <summary>
        /// ColumnName of the sorted column (HeaderElements.IsColumnSelected).
        /// </summary>
        public string IsColumnSelected
        {
            get => (string)GetValue(IsColumnSelectedProperty);
            set => SetValue(IsColumnSelectedProperty, value);
        }

        private static void OnChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var header = (CustomColHeader)d;
            if (e.Property == ColumnNameProperty)
            {
                header.SetCurrentValue(TextProperty, header.ColumnName);
            }
            header.FontWeight = header.ColumnName != null && header.ColumnName == header.IsColumnSelected
                ? FontWeights.Bold : FontWeights.Normal;
        }
    }
}
