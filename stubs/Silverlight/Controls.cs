// Stands in for Silverlight's element tree and controls: properties, names and the Loaded event,
// without layout or rendering. Markup extensions such as {Binding} are not evaluated.
using System.Collections.Generic;
using System.Windows.Navigation;

namespace System.Windows
{
    public delegate void PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e);
    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class RoutedEventArgs : EventArgs
    {
    }

    public class PropertyMetadata
    {
        public PropertyMetadata(object defaultValue, PropertyChangedCallback propertyChangedCallback)
        {
            DefaultValue = defaultValue;
            PropertyChangedCallback = propertyChangedCallback;
        }

        internal object DefaultValue { get; private set; }
        internal PropertyChangedCallback PropertyChangedCallback { get; private set; }
    }

    public class DependencyPropertyChangedEventArgs
    {
        internal DependencyPropertyChangedEventArgs(DependencyProperty property, object oldValue, object newValue)
        {
            Property = property;
            OldValue = oldValue;
            NewValue = newValue;
        }

        public DependencyProperty Property { get; private set; }
        public object OldValue { get; private set; }
        public object NewValue { get; private set; }
    }

    public class DependencyProperty
    {
        internal PropertyMetadata Metadata { get; private set; }

        public static DependencyProperty Register(string name, Type propertyType, Type ownerType, PropertyMetadata typeMetadata)
        {
            // The name, property type and owner type are ignored, so SetValue accepts a value of
            // any type; Silverlight throws when the value does not fit the property type.
            return new DependencyProperty { Metadata = typeMetadata ?? new PropertyMetadata(null, null) };
        }

        public static DependencyProperty RegisterAttached(string name, Type propertyType, Type ownerType, PropertyMetadata defaultMetadata)
        {
            return Register(name, propertyType, ownerType, defaultMetadata);
        }
    }

    public class DependencyObject
    {
        private readonly Dictionary<DependencyProperty, object> values = new Dictionary<DependencyProperty, object>();

        public object GetValue(DependencyProperty dp)
        {
            object value;
            return values.TryGetValue(dp, out value) ? value : dp.Metadata.DefaultValue;
        }

        public void SetValue(DependencyProperty dp, object value)
        {
            var old = GetValue(dp);
            values[dp] = value;
            if (!Equals(old, value) && dp.Metadata.PropertyChangedCallback != null)
                dp.Metadata.PropertyChangedCallback(this, new DependencyPropertyChangedEventArgs(dp, old, value));
        }
    }

    public class FrameworkElement : DependencyObject
    {
        private readonly Dictionary<string, object> names = new Dictionary<string, object>();

        public string Name { get; set; }
        /// <summary>
        /// A plain property in this stub, so child elements do not see it; in Silverlight,
        /// DataContext is inherited by the elements below the one it is set on.
        /// </summary>
        public object DataContext { get; set; }
        public event RoutedEventHandler Loaded;

        /// <summary>
        /// Finds an element by the x:Name it has in the XAML that this element loaded.
        /// </summary>
        public object FindName(string name)
        {
            object element;
            return names.TryGetValue(name, out element) ? element : null;
        }

        internal void RegisterName(string name, object element)
        {
            names[name] = element;
        }

        internal void OnLoaded()
        {
            Loaded?.Invoke(this, new RoutedEventArgs());
        }

        internal virtual IEnumerable<FrameworkElement> VisualChildren()
        {
            yield break;
        }
    }
}

namespace System.Windows.Controls
{
    public class ContentControl : FrameworkElement
    {
        public object Content { get; set; }

        internal override IEnumerable<FrameworkElement> VisualChildren()
        {
            if (Content is FrameworkElement element)
                yield return element;
        }
    }

    public class UserControl : ContentControl
    {
    }

    public class Panel : FrameworkElement
    {
        public List<FrameworkElement> Children { get; } = new List<FrameworkElement>();

        internal override IEnumerable<FrameworkElement> VisualChildren()
        {
            return Children;
        }
    }

    public class Grid : Panel
    {
    }

    public class StackPanel : Panel
    {
    }

    public class Button : ContentControl
    {
    }

    public class TextBlock : FrameworkElement
    {
    }

    public class TextBox : FrameworkElement
    {
    }

    /// <summary>
    /// Its items are not generated: nothing evaluates ItemsSource here.
    /// </summary>
    public class ItemsControl : FrameworkElement
    {
        /// <summary>
        /// This stub has no Items or ItemsSource property, both of which Silverlight's ItemsControl
        /// provides.
        /// </summary>
        public DataTemplate ItemTemplate { get; set; }
    }

    /// <summary>
    /// Its content is not built.
    /// </summary>
    public class DataTemplate : DependencyObject
    {
    }

    public class Page : UserControl
    {
        protected internal virtual void OnNavigatedTo(NavigationEventArgs e)
        {
        }
    }
}

namespace System.Windows.Navigation
{
    public class NavigationEventArgs : EventArgs
    {
        internal NavigationEventArgs(object content, Uri uri)
        {
            Content = content;
            Uri = uri;
        }

        public object Content { get; private set; }
        public Uri Uri { get; private set; }
    }
}

// The code-behind files import these two namespaces; nothing in them is used.
namespace System.Windows.Ink
{
    public class Stroke
    {
    }
}

namespace System.Windows.Media.Animation
{
    public class Storyboard
    {
    }
}
