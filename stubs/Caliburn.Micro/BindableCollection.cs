// Stand-in for Caliburn.Micro, which NuGet here does not serve (non-UI part: no WPF type, so view models load under Mono).
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Caliburn.Micro
{
    public interface IObservableCollection<T> : IList<T>, INotifyCollectionChanged, INotifyPropertyChanged
    {
    }

    public class BindableCollection<T> : ObservableCollection<T>, IObservableCollection<T>
    {
    }
}
