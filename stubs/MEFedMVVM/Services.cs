// Stands in for MEFedMVVM's service contracts and its default services.
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows;
using MEFedMVVM.ViewModelLocator;

namespace MEFedMVVM.Services.Contracts
{
    /// <summary>
    /// The locator hands the view to a view model, or a service it received, that implements this.
    /// </summary>
    public interface IContextAware
    {
        void InjectContext(object context);
    }

    public interface IContainerStatus
    {
        event Action ContainerLoaded;
    }

    public interface IMediator
    {
        void Register(string key, Action<object> handler);
        void NotifyColleagues(string key, object argument);
    }

    /// <summary>
    /// Has no members in this stub; MEFedMVVM's contract declares a method for moving the view to a
    /// named visual state.
    /// </summary>
    public interface IVisualStateManager
    {
    }

    /// <summary>
    /// Has no members in this stub; MEFedMVVM's contract declares dispatching operations such as
    /// BeginInvoke.
    /// </summary>
    public interface IDispatcherService
    {
    }
}

namespace MEFedMVVM.Services.CommonServices
{
    using MEFedMVVM.Services.Contracts;

    /// <summary>
    /// One for each view: raises ContainerLoaded when the view has loaded.
    /// </summary>
    [ExportService(ServiceType.Both, typeof(IContainerStatus))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ContainerStatus : IContainerStatus, IContextAware
    {
        public event Action ContainerLoaded;

        public void InjectContext(object context)
        {
            ((FrameworkElement)context).Loaded += (sender, e) => ContainerLoaded?.Invoke();
        }
    }

    [ExportService(ServiceType.Both, typeof(IMediator))]
    public class Mediator : IMediator
    {
        private readonly Dictionary<string, List<Action<object>>> handlers = new Dictionary<string, List<Action<object>>>();

        public void Register(string key, Action<object> handler)
        {
            if (!handlers.ContainsKey(key))
                handlers[key] = new List<Action<object>>();
            handlers[key].Add(handler);
        }

        public void NotifyColleagues(string key, object argument)
        {
            List<Action<object>> registered;
            if (handlers.TryGetValue(key, out registered))
                foreach (var handler in registered.ToArray())
                    handler(argument);
        }
    }

    [ExportService(ServiceType.Both, typeof(IVisualStateManager))]
    public class VisualStateManagerService : IVisualStateManager
    {
    }

    [ExportService(ServiceType.Both, typeof(IDispatcherService))]
    public class DispatcherService : IDispatcherService
    {
    }
}
