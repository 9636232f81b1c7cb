// Stand-in for Caliburn.Micro, which NuGet here does not serve (UI part): a ContentControl with View.Model (and
// View.Context) shows the view located for that model and context, bound to the model, and follows either when it
// changes. Locating waits for the element's Dispatcher, so that both values are in place first.
using System;
using System.Windows;
using System.Windows.Controls;

namespace Caliburn.Micro
{
    public static class View
    {
        public static readonly DependencyProperty ModelProperty =
            DependencyProperty.RegisterAttached("Model", typeof(object), typeof(View), new PropertyMetadata(null, OnChanged));

        public static readonly DependencyProperty ContextProperty =
            DependencyProperty.RegisterAttached("Context", typeof(object), typeof(View), new PropertyMetadata(null, OnChanged));

        public static object GetModel(DependencyObject _element)
        {
            return _element.GetValue(ModelProperty);
        }

        public static void SetModel(DependencyObject _element, object _value)
        {
            _element.SetValue(ModelProperty, _value);
        }

        public static object GetContext(DependencyObject _element)
        {
            return _element.GetValue(ContextProperty);
        }

        public static void SetContext(DependencyObject _element, object _value)
        {
            _element.SetValue(ContextProperty, _value);
        }

        private static void OnChanged(DependencyObject _element, DependencyPropertyChangedEventArgs _e)
        {
            _element.Dispatcher.BeginInvoke(new Action(() => Show((ContentControl)_element)));
        }

        private static void Show(ContentControl _host)
        {
            var model = GetModel(_host);
            if (model == null)
            {
                _host.Content = null;
                return;
            }
            var context = GetContext(_host);
            var view = ViewLocator.LocateForModel(model, context);
            if (view.Parent is ContentControl previousHost && previousHost != _host)
            {
                previousHost.Content = null;
            }
            ViewModelBinder.Bind(model, view, context);
            _host.Content = view;
        }
    }
}
