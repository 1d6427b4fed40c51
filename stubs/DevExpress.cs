// Stand-in for the vendor's MVVM command, grid control and text editor, which are not served here.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/grid", "DevExpress.Xpf.Grid")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/editors", "DevExpress.Xpf.Editors")]

namespace DevExpress.Mvvm
{
    public class DelegateCommand(Action execute) : ICommand
    {
        /// <summary>
        /// Handlers added here are dropped, so this stub never raises CanExecuteChanged, unlike
        /// DevExpress's DelegateCommand, which raises it through RaiseCanExecuteChanged.
        /// </summary>
        public event EventHandler? CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object? parameter) => true;

        public void Execute(object? parameter) => execute();
    }
}

namespace DevExpress.Xpf.Grid
{
    public class GridControl : Control
    {
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register(nameof(ItemsSource), typeof(object), typeof(GridControl));

        public static readonly DependencyProperty SelectedItemsProperty =
            DependencyProperty.Register(nameof(SelectedItems), typeof(object), typeof(GridControl));

        public object ItemsSource
        {
            get => GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public object SelectedItems
        {
            get => GetValue(SelectedItemsProperty);
            set => SetValue(SelectedItemsProperty, value);
        }
    }
}

namespace DevExpress.Xpf.Editors
{
    /// <summary>
    /// A text box that shows NullText while its value is empty.
    /// </summary>
    public class TextEdit : Control
    {
        /// <summary>
        /// This stub has no template and draws nothing, unlike DevExpress's TextEdit.
        /// </summary>
        public static readonly DependencyProperty EditValueProperty =
            DependencyProperty.Register(nameof(EditValue), typeof(object), typeof(TextEdit));

        public static readonly DependencyProperty NullTextProperty =
            DependencyProperty.Register(nameof(NullText), typeof(string), typeof(TextEdit));

        public object EditValue
        {
            get => GetValue(EditValueProperty);
            set => SetValue(EditValueProperty, value);
        }

        public string NullText
        {
            get => (string)GetValue(NullTextProperty);
            set => SetValue(NullTextProperty, value);
        }
    }
}
