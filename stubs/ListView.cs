// Stand-in for the host's list view: its contracts, column attribute and controller.
using System.Collections.ObjectModel;
using CYLATRO.Mvvm.DataSource;

namespace CYLATRO.Wawi.ListView.Contracts
{
    public interface IListViewModel<T>
    {
        ObservableCollection<T> Items { get; }
        ObservableCollection<T> SelectedItems { get; }
    }

    public interface IListViewController<T>
    {
        ObservableDataSource<T> DataSource { get; set; }
        IListViewModel<T> ViewModel { get; }
        void RefreshData(bool keepSelection);
    }

    public class ListViewModel<T> : IListViewModel<T>
    {
        public ObservableCollection<T> Items { get; } = [];
        public ObservableCollection<T> SelectedItems { get; } = [];
    }

    /// <summary>
    /// The host's list view controller: a refresh reads the data source into the rows.
    /// </summary>
    public class ListViewController<T> : IListViewController<T>
    {
        public ObservableDataSource<T> DataSource { get; set; } = new(() => []);
        public IListViewModel<T> ViewModel { get; } = new ListViewModel<T>();

        public void RefreshData(bool keepSelection)
        {
            var rows = DataSource.ToList();
            ViewModel.Items.Clear();
            rows.ForEach(ViewModel.Items.Add);
            if (!keepSelection)
            {
                ViewModel.SelectedItems.Clear();
            }
        }
    }
}

namespace CYLATRO.Wawi.ListView.Contracts.Annotations
{
    [AttributeUsage(AttributeTargets.Property)]
    public class ListViewColumnSettingsAttribute : Attribute
    {
        public ListViewColumnSettingsAttribute(bool visible, bool readOnly, int visibleIndex, double minWidth = double.NaN) => Visible = visible;

        public bool Visible { get; }
        public double ColumnWidth { get; set; }
    }
}
