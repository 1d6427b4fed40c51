/*
 * Command that hands the search text to the controller, which rebuilds the list's filtered data
 * source.
 */
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Amazon.Angebotsmapping.UI.Command;

public class SearchMappingListCommand(AngebotsmappingController controller) : CommandBase<string>
{
    private readonly AngebotsmappingController _controller = controller;

    public override void Execute(string searchQuery)
    {
        _controller.FilterMappingList(searchQuery);
    }
}
