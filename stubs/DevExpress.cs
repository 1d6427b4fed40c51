// Stand-in for the vendor's MVVM command and grid control, which are not served here.
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/grid", "DevExpress.Xpf.Grid")]

namespace DevExpress.Mvvm
{
    public class DelegateCommand(Action execute) : ICommand
    {
        public event EventHandler? CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object? parameter) => true;

        public void Execute(object? parameter) => execute();
    }
}

namespace DevExpress.Xpf.Grid
{
    public class GridControl : Control
    {
    }
}
