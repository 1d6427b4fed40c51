/*
 * Drives the mapping dialog's content. It holds the current list of row view models and hands it
 * to the list-view controller through a data source built over a lambda. It rebuilds that data
 * source whenever the list or the search text changes. The view model's two commands call back
 * into it to load by selection and to filter. Deleting asks for confirmation, deletes in the
 * database and then trims the local list rather than reloading it.
 */
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.Amazon.Angebotsmapping.Contracts.Domain;
using CYLATRO.Wawi.Amazon.Angebotsmapping.UI.Command;
using CYLATRO.Wawi.Amazon.Angebotsmapping.Domain;
using CYLATRO.Wawi.Amazon.Angebotsmapping.Repository;
using CYLATRO.Wawi.ListView.Contracts;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Amazon.Angebotsmapping.UI.Resources;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.Dialog;

namespace CYLATRO.Wawi.Amazon.Angebotsmapping.UI;
public class AngebotsmappingController : WawiContentControllerBase<AngebotsmappingViewModel>
{
    private readonly IListViewController<MappingViewModel> _mappingListViewController;
    /// <summary>
    /// This field is replaced, not mutated, by loads and deletes; the data sources read it through
    /// a closure, so each refresh sees the newest value.
    /// </summary>
    private IEnumerable<MappingViewModel> _mappingList;

    public AngebotsmappingController(IListViewController<MappingViewModel> mappingListViewController)
    {
        // Runs the unmapped query during construction, which matches the view model's ShowUnmapped
        // starting as true.
        _mappingList = GetMappingList();
        _mappingListViewController = mappingListViewController;
        _mappingListViewController.DataSource = new ObservableDataSource<MappingViewModel>(() => _mappingList);
        
        // The commands receive this controller before ViewModel is assigned; they only call back
        // later, when view model properties are set.
        ViewModel = new AngebotsmappingViewModel(
            _mappingListViewController.ViewModel,
            new MappingCommandSet(
                new LoadMappingListCommand(this),
                new SearchMappingListCommand(this)
            )
        );
        
        _mappingListViewController.RefreshData(false);
    }    
    
    protected override void OnInitialize()
    {
        base.OnInitialize();
        _mappingListViewController.RefreshData(false);
    }

    private IEnumerable<MappingViewModel> GetMappingList()
    {
        return AggregateListToViewModelList(MappingRepository.LoadUnmapped());
    }
    
    private IEnumerable<MappingViewModel> AggregateListToViewModelList(IEnumerable<MappingAggregate> list)
    {
        return list.Select(aggregate => new MappingViewModel(aggregate));
    }

    public void LoadMappingListFromSelection(MappingSelection selection)
    {
        // Any selection other than All, including Unmapped, loads only unmapped mappings.
        IList<MappingAggregate> mappingAggregateList = selection switch
        {
            MappingSelection.All => MappingRepository.Load(),
            _ => MappingRepository.LoadUnmapped()
        };
        
        // ToList materializes the rows once, so the same view model instances persist across
        // refreshes and filters.
        _mappingList = AggregateListToViewModelList(mappingAggregateList).ToList();
        
        // Reapplies the current search text so a reload keeps the filter.
        FilterMappingList(ViewModel.SearchBox);
    }
    
    public void DeleteMappingListFromSelection(IList<MappingAggregate> aggregateList)
    {
        // Database rows are deleted first; the local list is then filtered lazily, so the Where
        // runs again on every enumeration of _mappingList.
        MappingRepository.DeleteByAggregateList(aggregateList);
        
        // Nur lokale Liste anpassen ohne DataBase Request
        _mappingList = _mappingList.Where(vm => 
            !aggregateList.Any(aggregate => aggregate.Equals(vm.MappingAggregate))
        );
        
        // Rebuilds the data source so the list view shows the trimmed list under the current
        // filter.
        FilterMappingList(ViewModel.SearchBox);
    }

    public void FilterMappingList(string? search)
    {
        // A null or empty search shows the whole current list.
        if (string.IsNullOrEmpty(search))
        {
            _mappingListViewController.DataSource = new ObservableDataSource<MappingViewModel>(() => _mappingList);
            _mappingListViewController.RefreshData(false);
            return;
        }
        
        // Both sides are lowered with the current culture, so matching ignores case: "ab" matches
        // "XAB-1".
        var searchLowerCase = search.ToLower();
        
        // The filter runs inside the lambda, so it is evaluated against _mappingList as it stands
        // at each refresh.
        _mappingListViewController.DataSource = new ObservableDataSource<MappingViewModel>(() =>
            _mappingList.Where(vm =>
            {
                var amazonSkuMatch = vm.AmazonSku?.ToLower().Contains(searchLowerCase) == true;
                var skuMatch = vm.Sku?.ToLower().Contains(searchLowerCase) == true;
                var userNameMatch = vm.UserName?.ToLower().Contains(searchLowerCase) == true;
                
                // A row matches when its article name, article number, user name or seller SKU
                // contains the text; a null field counts as no match.
                return vm.ArticleName?.ToLower().Contains(searchLowerCase) == true || skuMatch || userNameMatch || amazonSkuMatch;
            })
        );
        
        _mappingListViewController.RefreshData(false);
    }

    public void DeleteMapping(IMessageWindowService messageWindowService)
    {
        var selected = ViewModel.MappingListViewModel.SelectedItems;
        // With nothing selected, it returns without showing the confirmation.
        if (selected.Count == 0)
        {
            return;
        }
        var result = messageWindowService.ShowMessage(
            AngebotsmappingResources.Button_Delete_Confirm,
            AngebotsmappingResources.Button_Delete_Confirm_Caption,
            MessageBoxButton.YesNo);
        
        if (result == DialogResult.Yes)
        {
            // Collects the underlying aggregates, which carry the article, seller SKU and user
            // values that the delete matches on.
            var deleteAggregateList = selected.Select(vm => vm.MappingAggregate).ToList();
            DeleteMappingListFromSelection(deleteAggregateList);
        }
    }
}
