// Stand-in for Caliburn.Micro, which NuGet here does not serve (non-UI part: no WPF type, so view models load under Mono).
// The lifecycle: OnInitialize on the first activation, OnActivate, OnDeactivate; the binder reports the view's hooks,
// and a view once bound is kept for its context, so it is shown again rather than built anew.
using System;
using System.Collections.Generic;

namespace Caliburn.Micro
{
    public class Screen : PropertyChangedBase
    {
        private bool isInitialized;
        private bool isActive;
        private readonly Dictionary<object, object> views = new Dictionary<object, object>();

        public bool IsActive => isActive;

        public void Activate()
        {
            if (isActive)
            {
                return;
            }
            if (!isInitialized)
            {
                isInitialized = true;
                OnInitialize();
            }
            isActive = true;
            OnActivate();
        }

        public void Deactivate(bool _close)
        {
            if (!isActive && !_close)
            {
                return;
            }
            isActive = false;
            OnDeactivate(_close);
        }

        public object GetView(object _context)
        {
            views.TryGetValue(_context ?? "", out var view);
            return view;
        }

        public void AttachView(object _view, object _context)
        {
            views[_context ?? ""] = _view;
            OnViewAttached(_view, _context);
        }

        public void ViewLoaded(object _view)
        {
            OnViewLoaded(_view);
            OnViewReady(_view);
        }

        public virtual void CanClose(Action<bool> _callback)
        {
            _callback(true);
        }

        public virtual void TryClose(bool? _dialogResult = null)
        {
            Deactivate(true);
        }

        protected virtual void OnInitialize() { }

        protected virtual void OnActivate() { }

        protected virtual void OnDeactivate(bool _close) { }

        protected virtual void OnViewAttached(object _view, object _context) { }

        protected virtual void OnViewLoaded(object _view) { }

        protected virtual void OnViewReady(object _view) { }
    }
}
