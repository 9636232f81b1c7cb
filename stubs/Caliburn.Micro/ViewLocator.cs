// Stand-in for Caliburn.Micro, which NuGet here does not serve (UI part): finds a view model's view by name.
// N.ViewModels.XViewModel shows N.Views.XView, and with a context C shows N.Views.X.C.
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;

namespace Caliburn.Micro
{
    public static class ViewLocator
    {
        public static FrameworkElement LocateForModel(object _model, object _context)
        {
            if ((_model as Screen)?.GetView(_context) is FrameworkElement shownBefore)
            {
                return shownBefore;
            }
            var modelType = _model.GetType();
            var viewName = Regex.Replace(modelType.FullName.Replace(".ViewModels.", ".Views."), "ViewModel$", _context == null ? "View" : "." + _context);
            var viewType = modelType.Assembly.GetType(viewName);
            if (viewType == null)
            {
                return new TextBlock { Text = "Cannot find view for " + viewName };
            }
            return (FrameworkElement)Activator.CreateInstance(viewType);
        }
    }
}
