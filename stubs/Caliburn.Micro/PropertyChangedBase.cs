// Stand-in for Caliburn.Micro, which NuGet here does not serve (non-UI part: no WPF type, so view models load under Mono).
using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Caliburn.Micro
{
    public class PropertyChangedBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void NotifyOfPropertyChange<TProperty>(Expression<Func<TProperty>> _property)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(((MemberExpression)_property.Body).Member.Name));
        }
    }
}
