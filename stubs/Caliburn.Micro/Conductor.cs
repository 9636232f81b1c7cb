// Stand-in for Caliburn.Micro, which NuGet here does not serve (non-UI part: no WPF type, so view models load under Mono).
// Conductor<T> keeps one active item; Collection.OneActive keeps its items in Items, one of them active.
using System.Collections.Generic;

namespace Caliburn.Micro
{
    public class Conductor<T> : Screen where T : class
    {
        private T activeItem;

        public T ActiveItem => activeItem;

        /// <summary>
        /// Unlike Caliburn.Micro, this stub never asks the current item's CanClose before
        /// switching, and a new item here leaves the previous one open, where Caliburn's
        /// single-item conductor closes it.
        /// </summary>
        public virtual void ActivateItem(T _item)
        {
            if (_item != null && _item.Equals(activeItem))
            {
                if (IsActive)
                {
                    (_item as Screen)?.Activate();
                }
                OnActivationProcessed(_item, true);
                return;
            }
            ChangeActiveItem(_item, false);
        }

        public virtual void DeactivateItem(T _item, bool _close)
        {
            if (_item != null && _item.Equals(activeItem))
            {
                ChangeActiveItem(null, _close);
            }
        }

        protected virtual void ChangeActiveItem(T _newItem, bool _closePrevious)
        {
            (activeItem as Screen)?.Deactivate(_closePrevious);
            _newItem = EnsureItem(_newItem);
            if (IsActive)
            {
                (_newItem as Screen)?.Activate();
            }
            activeItem = _newItem;
            NotifyOfPropertyChange(() => ActiveItem);
            OnActivationProcessed(_newItem, true);
        }

        protected virtual T EnsureItem(T _newItem)
        {
            return _newItem;
        }

        protected virtual void OnActivationProcessed(T _item, bool _success) { }

        protected override void OnActivate()
        {
            (activeItem as Screen)?.Activate();
        }

        protected override void OnDeactivate(bool _close)
        {
            (activeItem as Screen)?.Deactivate(_close);
        }

        public class Collection
        {
            public class OneActive : Conductor<T>
            {
                private readonly BindableCollection<T> items = new BindableCollection<T>();

                public IObservableCollection<T> Items => items;

                /// <summary>
                /// Closing an item here skips the CanClose check Caliburn.Micro runs first, so a
                /// closed item is always removed.
                /// </summary>
                public override void DeactivateItem(T _item, bool _close)
                {
                    if (_item == null)
                    {
                        return;
                    }
                    if (!_close)
                    {
                        (_item as Screen)?.Deactivate(false);
                        return;
                    }
                    if (_item.Equals(ActiveItem))
                    {
                        ChangeActiveItem(DetermineNextItemToActivate(items, items.IndexOf(_item)), true);
                    }
                    else
                    {
                        (_item as Screen)?.Deactivate(true);
                    }
                    items.Remove(_item);
                }

                protected virtual T DetermineNextItemToActivate(IList<T> _list, int _lastIndex)
                {
                    var toActivate = _lastIndex - 1;
                    if (toActivate == -1 && _list.Count > 1)
                    {
                        return _list[1];
                    }
                    if (toActivate > -1 && toActivate < _list.Count - 1)
                    {
                        return _list[toActivate];
                    }
                    return null;
                }

                protected override T EnsureItem(T _newItem)
                {
                    if (_newItem != null && !items.Contains(_newItem))
                    {
                        items.Add(_newItem);
                    }
                    return _newItem;
                }

                protected override void OnDeactivate(bool _close)
                {
                    if (!_close)
                    {
                        base.OnDeactivate(false);
                        return;
                    }
                    foreach (var item in items)
                    {
                        (item as Screen)?.Deactivate(true);
                    }
                    items.Clear();
                }
            }
        }
    }
}
