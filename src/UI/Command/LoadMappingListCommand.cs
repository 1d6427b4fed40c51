/*
 * Command that passes a mapping selection to the controller, which reloads the list from the
 * database and reapplies the current search.
 */
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Amazon.Angebotsmapping.Contracts.Domain;

namespace CYLATRO.Wawi.Amazon.Angebotsmapping.UI.Command;

public class LoadMappingListCommand(AngebotsmappingController controller) : CommandBase<MappingSelection>
{
    private readonly AngebotsmappingController _controller = controller;

    public override void Execute(MappingSelection selection)
    {
        _controller.LoadMappingListFromSelection(selection);
    }
}
