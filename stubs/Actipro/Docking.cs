// Stands in for Actipro Docking: a dock site that lists its tool and document windows in order;
// docking records where a tool window goes instead of laying it out.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace ActiproSoftware.Windows.Controls.Docking
{
    public enum Direction
    {
        Left,
        Content
    }

    public enum DockingWindowItemType
    {
        DocumentWindow,
        ToolWindow
    }

    public class ToolWindowCollection : Collection<ToolWindow>
    {
        /// <summary>
        /// Every window listed here has been opened, so openOnly changes nothing.
        /// </summary>
        public ToolWindow[] ToArray(bool openOnly)
        {
            return Enumerable.ToArray(this);
        }
    }

    /// <summary>
    /// Shows its windows one after the other.
    /// </summary>
    public class DockSite : ItemsControl
    {
        public ToolWindowCollection ToolWindows { get; } = new ToolWindowCollection();
        public List<DockingWindow> DocumentWindows { get; } = new List<DockingWindow>();
    }

    public abstract class DockingWindow : ContentControl
    {
        protected DockingWindow(DockSite dockSite)
        {
            DockSite = dockSite;
        }

        public string Title { get; set; }
        public DockSite DockSite { get; private set; }

        /// <summary>
        /// Puts the window among the dock site's documents, in the MDI area.
        /// </summary>
        public void MoveToMdi()
        {
            DockSite.ToolWindows.Remove(this as ToolWindow);
            if (!DockSite.DocumentWindows.Contains(this))
                DockSite.DocumentWindows.Add(this);
        }
    }

    public class DocumentWindow : DockingWindow
    {
        public DocumentWindow(DockSite dockSite)
            : base(dockSite)
        {
        }
    }

    public class ToolWindow : DockingWindow
    {
        public ToolWindow(DockSite dockSite)
            : base(dockSite)
        {
        }

        public FrameworkElement DockTarget { get; private set; }
        public Direction DockDirection { get; private set; }

        /// <summary>
        /// Places the window beside the target (Left) or with it in one container (Content).
        /// </summary>
        public void Dock(FrameworkElement target, Direction direction)
        {
            DockTarget = target;
            DockDirection = direction;
        }
    }
}
