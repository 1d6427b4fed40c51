/*
 * Backs the mapping view: it exposes the list view model, the search text and the unmapped-only
 * toggle, and turns changes to the last two into command calls on the controller. Setting either
 * property runs its command before raising the change notification.
 */
using CYLATRO.Mvvm.ViewModels;
using CYLATRO.Wawi.Amazon.Angebotsmapping.Contracts.Domain;
using CYLATRO.Wawi.Amazon.Angebotsmapping.UI.Command;
using CYLATRO.Wawi.Amazon.Angebotsmapping.UI.Resources;
using CYLATRO.Wawi.ListView.Contracts;

namespace CYLATRO.Wawi.Amazon.Angebotsmapping.UI;
public class AngebotsmappingViewModel : DeprecatedViewModelBase
{
    private bool _showUnmapped;
    /// <summary>
    /// Null until first set; the controller's filter treats null the same as empty.
    /// </summary>
    private string _searchQuery;
    private readonly MappingCommandSet _mappingCommandSet;
    
    public string SearchBoxNullText { get; } = AngebotsmappingResources.SearchBox_NullText;
    public AngebotsmappingViewModel(IListViewModel<MappingViewModel> mappingListViewModel, MappingCommandSet commandSet)
    {
        MappingListViewModel = mappingListViewModel;
        _mappingCommandSet = commandSet;
        // Starts as true to match the controller's initial unmapped load; the field is set
        // directly, so no command runs during construction.
        _showUnmapped = true;
    }

    public IListViewModel<MappingViewModel> MappingListViewModel { get; }

    public string SearchBox
    {
        get => _searchQuery;
        set
        {
            _searchQuery = value;
            // Every assignment filters the list at once.
            SearchMappingListCommand.Execute(value);
            
            RaisePropertyChanged(nameof(SearchBox));
        }
    }
    
    public bool ShowUnmapped
    {
        get => _showUnmapped;
        set
        {
            _showUnmapped = value;
            // True loads only unmapped mappings; false loads all of them.
            MappingSelection selection = value ? MappingSelection.Unmapped : MappingSelection.All;
            
            LoadMappingListCommand.Execute(selection);
            
            RaisePropertyChanged(nameof(ShowUnmapped));
        }
    }

    public LoadMappingListCommand LoadMappingListCommand => _mappingCommandSet.LoadMappingListCommand;
    public SearchMappingListCommand SearchMappingListCommand => _mappingCommandSet.SearchMappingListCommand;
}
