// Stands in for Prism's regions: named regions in the shell, filled by the modules and shown by
// the adapter of the control that hosts each one.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Microsoft.Practices.Prism.Regions
{
    public interface IRegion
    {
        string Name { get; }
        ObservableCollection<object> Views { get; }
        ObservableCollection<object> ActiveViews { get; }
        void Add(object view);
        void Add(object view, string viewName);
        void Activate(object view);
    }

    public interface IRegionManager
    {
        IDictionary<string, IRegion> Regions { get; }
    }

    /// <summary>
    /// The bootstrapper exports one; nothing here registers views through it.
    /// </summary>
    public interface IRegionViewRegistry
    {
    }

    public class RegionViewRegistry : IRegionViewRegistry
    {
    }

    public class Region : IRegion
    {
        private readonly Dictionary<string, object> named = new Dictionary<string, object>();

        public Region(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
        public ObservableCollection<object> Views { get; } = new ObservableCollection<object>();
        public ObservableCollection<object> ActiveViews { get; } = new ObservableCollection<object>();

        public void Add(object view)
        {
            Views.Add(view);
        }

        public void Add(object view, string viewName)
        {
            // In this stub, a name already used in the region throws ArgumentException from the
            // dictionary; Prism's Region throws InvalidOperationException.
            named.Add(viewName, view);
            Add(view);
        }

        public void Activate(object view)
        {
            if (!Views.Contains(view))
                throw new ArgumentException("The view is not in region " + Name + ".", "view");
            if (!ActiveViews.Contains(view))
                ActiveViews.Add(view);
        }
    }

    public class RegionManager : IRegionManager
    {
        public static readonly DependencyProperty RegionNameProperty = DependencyProperty.RegisterAttached(
            "RegionName", typeof(string), typeof(RegionManager), new PropertyMetadata(null));

        public static string GetRegionName(DependencyObject target)
        {
            return (string)target.GetValue(RegionNameProperty);
        }

        public static void SetRegionName(DependencyObject target, string name)
        {
            target.SetValue(RegionNameProperty, name);
        }

        public IDictionary<string, IRegion> Regions { get; } = new Dictionary<string, IRegion>();

        /// <summary>
        /// Makes a region of each element in the shell's logical tree that has a RegionName,
        /// through the adapter mapped to its type.
        /// </summary>
        internal void CreateRegions(DependencyObject element, RegionAdapterMappings mappings)
        {
            var name = GetRegionName(element);
            if (name != null)
                Regions.Add(name, mappings.GetMapping(element.GetType()).Initialize(element, name));
            foreach (var child in LogicalTreeHelper.GetChildren(element).OfType<DependencyObject>())
                CreateRegions(child, mappings);
        }
    }

    public interface IRegionAdapter
    {
        IRegion Initialize(object regionTarget, string regionName);
    }

    public abstract class RegionAdapterBase<T> : IRegionAdapter where T : class
    {
        public IRegion Initialize(object regionTarget, string regionName)
        {
            var region = new Region(regionName);
            Adapt(region, (T)regionTarget);
            return region;
        }

        protected abstract void Adapt(IRegion region, T regionTarget);
    }

    /// <summary>
    /// The control shows the region's last activated view.
    /// </summary>
    public class ContentControlRegionAdapter : RegionAdapterBase<ContentControl>
    {
        protected override void Adapt(IRegion region, ContentControl regionTarget)
        {
            // Once a view is active, activating it again leaves ActiveViews unchanged, so the
            // control keeps showing the last view added there; Prism's adapter uses a
            // single-active region, where activating a view deactivates the others and shows that
            // view.
            region.ActiveViews.CollectionChanged += (sender, e) => regionTarget.Content = region.ActiveViews.LastOrDefault();
        }
    }

    public class RegionAdapterMappings
    {
        private readonly Dictionary<Type, IRegionAdapter> mappings = new Dictionary<Type, IRegionAdapter>();

        public void RegisterMapping(Type controlType, IRegionAdapter adapter)
        {
            // A control type already mapped throws ArgumentException here; Prism throws
            // InvalidOperationException.
            mappings.Add(controlType, adapter);
        }

        /// <summary>
        /// The adapter of the type or of its nearest base type that has one.
        /// </summary>
        public IRegionAdapter GetMapping(Type controlType)
        {
            for (var type = controlType; type != null; type = type.BaseType)
                if (mappings.ContainsKey(type))
                    return mappings[type];
            throw new KeyNotFoundException("No region adapter for " + controlType + ".");
        }
    }
}
