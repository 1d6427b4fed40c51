using CYLATRO.Wawi.Contracts.Windows.Dialog;

namespace CYLATRO.Wawi.Amazon.Angebotsmapping.Contracts.UI;

/// <summary>
/// The mapping dialog as the host resolves and opens it.
/// </summary>
public interface IAngebotsmappingDialogController : IDialogController
{
}
