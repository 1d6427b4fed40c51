// Stand-in for the host's content controllers, views, message boxes and dialog framework.
using System.Collections.ObjectModel;
using System.Windows.Input;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;

namespace CYLATRO.Wawi.Contracts.Mvcvm.Controller
{
    public interface IWawiContentController
    {
        void Initialize();
    }

    public abstract class WawiContentControllerBase<T> : IWawiContentController
    {
        public T ViewModel { get; protected set; } = default!;

        /// <summary>
        /// Called by the host once the content is shown.
        /// </summary>
        public void Initialize() => OnInitialize();

        protected virtual void OnInitialize()
        {
        }
    }
}

namespace CYLATRO.Wawi.Contracts.Mvcvm.View
{
    public interface IViewFor<T>
    {
    }
}

namespace CYLATRO.Wawi.Contracts.Windows.MessageBox
{
    public enum MessageBoxButton
    {
        YesNo
    }

    public enum DialogResult
    {
        Yes,
        No
    }
}

namespace CYLATRO.Wawi.Contracts.Windows
{
    public interface IMessageWindowService
    {
        DialogResult ShowMessage(string text, string caption, MessageBoxButton buttons);
    }

    public class WindowSettings
    {
        public System.Windows.Size? FixedSize { get; private set; }

        public WindowSettings WithFixedSize(System.Windows.Size size)
        {
            FixedSize = size;
            return this;
        }
    }
}

namespace CYLATRO.Wawi.Contracts.Windows.Dialog
{
    public class HeaderInformation
    {
        public string? Title { get; set; }
        public string? SubTitle { get; set; }
    }

    public class DialogCommandViewModel
    {
        public DialogCommandViewModel(string caption, ICommand? command, bool isDefault, bool closesDialog)
        {
            Caption = caption;
            Command = command;
            ClosesDialog = closesDialog;
        }

        public string Caption { get; }
        public ICommand? Command { get; }
        public bool ClosesDialog { get; }

        /// <summary>
        /// The host's own close button: it runs nothing and closes the dialog.
        /// </summary>
        public static DialogCommandViewModel CloseCommand() => new("Schließen", null, false, true);
    }

    public interface IDialogController
    {
        HeaderInformation HeaderInformation { get; }
        ObservableCollection<DialogCommandViewModel> DialogCommands { get; }
        WindowSettings DefaultWindowSettings { get; }
        void ConfirmClosing(object? callSource, Action<bool> continuationCall);
        void Initialize();
    }

    public abstract class DialogController<TContent>(TContent dialogContentController) : IDialogController
        where TContent : IWawiContentController
    {
        public TContent DialogContentController { get; } = dialogContentController;
        public HeaderInformation HeaderInformation { get; } = new();
        public ObservableCollection<DialogCommandViewModel> DialogCommands { get; } = [];
        public WindowSettings DefaultWindowSettings => new();

        /// <summary>
        /// Lets the dialog close.
        /// </summary>
        public virtual void ConfirmClosing(object? callSource, Action<bool> continuationCall) => continuationCall(true);

        public void Initialize() => DialogContentController.Initialize();
    }

    /// <summary>
    /// The host's dialog window: opening initializes the dialog, a pressed command runs, and where it
    /// closes the dialog, ConfirmClosing is asked first with the command as the source.
    /// </summary>
    public class DialogWindow(IDialogController dialog)
    {
        public bool IsClosed { get; private set; }

        public void Open() => dialog.Initialize();

        public void Press(DialogCommandViewModel command)
        {
            command.Command?.Execute(null);
            if (command.ClosesDialog)
            {
                dialog.ConfirmClosing(command, close => IsClosed |= close);
            }
        }
    }
}
