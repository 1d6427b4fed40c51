/*
 * Wraps the mapping list controller in a dialog with a title, a subtitle, a delete button and a
 * close button. The delete button forwards to the content controller's DeleteMapping with the
 * injected message window service. ConfirmClosing keeps the dialog open when the closing request
 * comes from that delete button.
 */
using DevExpress.Mvvm;
using CYLATRO.Wawi.Amazon.Angebotsmapping.Contracts.UI;
using CYLATRO.Wawi.Amazon.Angebotsmapping.UI.Resources;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using System.Windows;

namespace CYLATRO.Wawi.Amazon.Angebotsmapping.UI;
public class AngebotsmappingDialogController : DialogController<AngebotsmappingController>, IAngebotsmappingDialogController
{
    private readonly IMessageWindowService _messageWindowService;
    
    private DialogCommandViewModel? DeleteCommand { get; set; }
    
    public AngebotsmappingDialogController(
        AngebotsmappingController dialogContentController,
        IMessageWindowService messageWindowService
    ) : base(
        dialogContentController
    )
    {
        _messageWindowService = messageWindowService;
        
        HeaderInformation.Title = AngebotsmappingResources.Dialog_Header_Title;
        HeaderInformation.SubTitle = AngebotsmappingResources.Dialog_Header_SubTitle;
        
        DeleteCommand = new DialogCommandViewModel(AngebotsmappingResources.Button_Delete_Mapping, new DelegateCommand(DeleteMapping), false, true);
        DialogCommands.Add(DeleteCommand);
        DialogCommands.Add(DialogCommandViewModel.CloseCommand());
    }

    /// <summary>
    /// Declared with new, so it hides the base member only when accessed through this type; each
    /// read builds a new fixed 1000 by 800 setting.
    /// </summary>
    public new WindowSettings DefaultWindowSettings => 
        new WindowSettings()
            .WithFixedSize(new Size(1000, 800))
        ;
    
    public override void ConfirmClosing(object? callSource, Action<bool> continuationCall)
    {
        //Prevent Close by Delete Command
        if (callSource != null && callSource.Equals(DeleteCommand))
        {
            // Reporting false tells the caller not to close, so a delete leaves the dialog open.
            continuationCall(false);
            return;
        }
        
        // Every other close source goes through the base logic.
        base.ConfirmClosing(callSource, continuationCall);
    }
    
    public void DeleteMapping()
    {
        DialogContentController.DeleteMapping(_messageWindowService);
    }
}
