// Stand-in for Caliburn.Micro, which NuGet here does not serve (UI part): binds a view to its view model by the
// names of its elements. A Button calls the public parameterless method of its name; a TextBox binds Text (two-way
// where the property can be set), a TextBlock Text, an ItemsControl ItemsSource, a ContentControl shows the view of
// that property's view model. An explicit binding wins.
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace Caliburn.Micro
{
    public static class ViewModelBinder
    {
        public static void Bind(object _viewModel, FrameworkElement _view, object _context)
        {
            if (_view.DataContext == _viewModel)
            {
                return;
            }
            _view.DataContext = _viewModel;
            BindNamedElements(_viewModel, _view);
            if (_viewModel is Screen screen)
            {
                screen.AttachView(_view, _context);
                _view.Loaded += (_sender, _e) => screen.ViewLoaded(_view);
            }
        }

        private static void BindNamedElements(object _viewModel, DependencyObject _parent)
        {
            foreach (var element in LogicalTreeHelper.GetChildren(_parent).OfType<FrameworkElement>())
            {
                if (element.Name != "")
                {
                    BindElement(_viewModel, element);
                }
                BindNamedElements(_viewModel, element);
            }
        }

        private static void BindElement(object _viewModel, FrameworkElement _element)
        {
            var method = _viewModel.GetType().GetMethod(_element.Name, Type.EmptyTypes);
            if (method != null && _element is ButtonBase button)
            {
                button.Click += (_sender, _e) => method.Invoke(_viewModel, null);
                return;
            }
            var property = _viewModel.GetType().GetProperty(_element.Name);
            var target = _element is TextBox ? TextBox.TextProperty
                : _element is TextBlock ? TextBlock.TextProperty
                : _element is ItemsControl ? ItemsControl.ItemsSourceProperty
                : _element is ContentControl ? View.ModelProperty
                : null;
            if (property == null || target == null || BindingOperations.IsDataBound(_element, target))
            {
                return;
            }
            BindingOperations.SetBinding(_element, target, new Binding(_element.Name)
            {
                Mode = _element is TextBox && property.CanWrite ? BindingMode.TwoWay : BindingMode.OneWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            });
        }
    }
}
