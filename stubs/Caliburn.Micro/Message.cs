// Stand-in for Caliburn.Micro, which NuGet here does not serve (UI part): Message.Attach="Method($dataContext)" calls
// the method on a Click, "[Event E] = [Action Method]" on the routed event E. The target is the nearest DataContext up
// the visual tree that has the method; $dataContext passes the element's own DataContext.
using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Media;

namespace Caliburn.Micro
{
    public static class Message
    {
        public static readonly DependencyProperty AttachProperty =
            DependencyProperty.RegisterAttached("Attach", typeof(string), typeof(Message), new PropertyMetadata(null, OnAttachChanged));

        public static string GetAttach(DependencyObject _element)
        {
            return (string)_element.GetValue(AttachProperty);
        }

        public static void SetAttach(DependencyObject _element, string _value)
        {
            _element.SetValue(AttachProperty, _value);
        }

        private static void OnAttachChanged(DependencyObject _element, DependencyPropertyChangedEventArgs _e)
        {
            var element = (FrameworkElement)_element;
            var trigger = Regex.Match((string)_e.NewValue, @"^\s*\[Event\s+(\w+)\]\s*=\s*\[Action\s+(.+)\]\s*$");
            var action = Regex.Match(trigger.Success ? trigger.Groups[2].Value : (string)_e.NewValue, @"^\s*(\w+)\s*(?:\((.*)\))?\s*$");
            var routedEvent = (RoutedEvent)element.GetType()
                .GetField((trigger.Success ? trigger.Groups[1].Value : "Click") + "Event", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy)
                .GetValue(null);
            var parameters = action.Groups[2].Value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()).ToArray();
            element.AddHandler(routedEvent, new RoutedEventHandler((_sender, _args) => Invoke(element, action.Groups[1].Value, parameters)));
        }

        private static void Invoke(FrameworkElement _element, string _methodName, string[] _parameters)
        {
            for (DependencyObject current = _element; current != null; current = VisualTreeHelper.GetParent(current) ?? LogicalTreeHelper.GetParent(current))
            {
                var target = (current as FrameworkElement)?.DataContext;
                // Unlike Caliburn.Micro, no CanX guard property is consulted to enable or disable
                // the element.
                var method = target?.GetType().GetMethods().FirstOrDefault(x => x.Name == _methodName && x.GetParameters().Length == _parameters.Length);
                if (method != null)
                {
                    // Arguments other than $dataContext are passed as raw text, and nothing
                    // happens when no DataContext up the tree has the method, whereas
                    // Caliburn.Micro converts arguments to the parameter types and throws when no
                    // target is found.
                    method.Invoke(target, _parameters.Select(x => x == "$dataContext" ? _element.DataContext : x).ToArray());
                    return;
                }
            }
        }
    }
}
