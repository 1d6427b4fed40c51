// Stand-in for the host's MVVM base classes.
using System.Collections;
using System.ComponentModel;

namespace CYLATRO.Mvvm.ViewModels
{
    public abstract class DeprecatedViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler? PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}

namespace CYLATRO.Mvvm.Command
{
    public abstract class CommandBase<T>
    {
        public abstract void Execute(T parameter);
    }
}

namespace CYLATRO.Mvvm.DataSource
{
    /// <summary>
    /// Calls its function again each time it is read, so it always yields the current items.
    /// </summary>
    public class ObservableDataSource<T>(Func<IEnumerable<T>> items) : IEnumerable<T>
    {
        public IEnumerator<T> GetEnumerator() => items().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
