/*
 * Groups the load and search commands so the view model receives both through one constructor
 * argument; both fields are public and writable.
 */
namespace CYLATRO.Wawi.Amazon.Angebotsmapping.UI.Command;

public class MappingCommandSet
{
    public LoadMappingListCommand LoadMappingListCommand;
    public SearchMappingListCommand SearchMappingListCommand;
    
    public MappingCommandSet(LoadMappingListCommand loadCommand, SearchMappingListCommand searchCommand)
    {
        LoadMappingListCommand = loadCommand;
        SearchMappingListCommand = searchCommand;
    }
}
