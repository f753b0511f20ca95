// Stands in for Silverlight's XAML parser: builds the elements of a XAML document into a component.
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Xml.Linq;

namespace System.Windows
{
    internal static class XamlLoader
    {
        private const string Presentation = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
        internal const string Xaml = "http://schemas.microsoft.com/winfx/2006/xaml";

        /// <summary>
        /// The root element describes the component itself; x:Name registers an element with it.
        /// </summary>
        public static void Load(object component, XElement root)
        {
            Apply(component, root, component);
        }

        private static object Create(XElement element, object component)
        {
            var instance = Activator.CreateInstance(Resolve(element.Name, component));
            Apply(instance, element, component);
            return instance;
        }

        private static void Apply(object target, XElement element, object component)
        {
            foreach (var attribute in element.Attributes().Where(a => !a.IsNamespaceDeclaration))
            {
                var name = attribute.Name.LocalName;
                if (attribute.Name.NamespaceName == Xaml)
                {
                    if (name == "Name")
                        SetName(target, attribute.Value, component);
                }
                else if (attribute.Value.StartsWith("{"))
                {
                    // A markup extension such as {Binding} stays unevaluated.
                }
                else if (name.Contains('.'))
                {
                    var owner = Resolve(XName.Get(name.Split('.')[0], attribute.Name.NamespaceName), component);
                    var setter = owner.GetMethod("Set" + name.Split('.')[1]);
                    setter.Invoke(null, new[] { target, Convert(attribute.Value, setter.GetParameters()[1].ParameterType) });
                }
                else if (name == "Name")
                    SetName(target, attribute.Value, component);
                else
                {
                    var property = Property(target, name);
                    property.SetValue(target, Convert(attribute.Value, property.PropertyType));
                }
            }
            // A DataTemplate's content is dropped here, not kept for later instantiation as
            // Silverlight does, so a template builds nothing.
            if (target is DataTemplate)
                return;
            foreach (var child in element.Elements())
            {
                var name = child.Name.LocalName;
                if (name.Contains('.'))
                {
                    // Each element inside a property element is set in turn, so the last one wins;
                    // Silverlight adds several items to a collection property instead.
                    foreach (var value in child.Elements())
                        Property(target, name.Split('.')[1]).SetValue(target, Create(value, component));
                }
                else if (target is Panel panel)
                    panel.Children.Add((FrameworkElement)Create(child, component));
                else
                    ((ContentControl)target).Content = Create(child, component);
            }
        }

        private static void SetName(object target, string name, object component)
        {
            if (target is FrameworkElement element)
                element.Name = name;
            (component as FrameworkElement)?.RegisterName(name, target);
        }

        private static PropertyInfo Property(object target, string name)
        {
            // The most derived first, where a control hides an inherited property.
            return target.GetType().GetProperties().First(p => p.Name == name);
        }

        private static object Convert(string value, Type type)
        {
            return type == typeof(string) || type == typeof(object)
                ? value
                : TypeDescriptor.GetConverter(type).ConvertFromInvariantString(value);
        }

        /// <summary>
        /// The presentation namespace names this assembly's controls; clr-namespace:N;assembly=A
        /// names type N.Name of A, of the component's assembly when A is left out, or of this
        /// assembly when A is a Silverlight library.
        /// </summary>
        private static Type Resolve(XName name, object component)
        {
            var own = typeof(XamlLoader).Assembly;
            if (name.NamespaceName == Presentation)
                return own.GetType("System.Windows.Controls." + name.LocalName) ?? own.GetType("System.Windows." + name.LocalName);
            var parts = name.NamespaceName.Substring("clr-namespace:".Length).Split(";assembly=");
            var fullName = parts[0] + "." + name.LocalName;
            var assembly = parts.Length == 1 ? component.GetType().Assembly : Load(parts[1]);
            return assembly?.GetType(fullName) ?? own.GetType(fullName, true);
        }

        private static Assembly Load(string name)
        {
            try
            {
                return Assembly.Load(name);
            }
            catch (System.IO.FileNotFoundException)
            {
                return null;
            }
        }
    }
}
