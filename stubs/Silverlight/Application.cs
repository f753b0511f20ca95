// Stands in for the Silverlight plug-in runtime: the application object, its start and its
// dispatcher. Nothing renders; the host (stubs/SilverlightHost) plays the plug-in's part.
using System.Collections.Generic;
using System.Windows.Threading;
using System.Xml.Linq;

namespace System.Windows
{
    public class Application
    {
        public static Application Current { get; private set; }

        public Application()
        {
            Current = this;
        }

        public event EventHandler<StartupEventArgs> Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public FrameworkElement RootVisual { get; set; }

        /// <summary>
        /// Reads the XAML resource "/Assembly;component/path.xaml" of the component's assembly
        /// into the component.
        /// </summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            var path = resourceLocator.OriginalString;
            path = path.Substring(path.IndexOf(";component/", StringComparison.Ordinal) + ";component/".Length);
            using (var stream = component.GetType().Assembly.GetManifestResourceStream(path))
                XamlLoader.Load(component, XDocument.Load(stream).Root);
        }

        internal void OnStartup()
        {
            Startup?.Invoke(this, new StartupEventArgs());
        }

        internal void OnExit()
        {
            Exit?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Returns whether a handler marked the exception handled.
        /// </summary>
        internal bool OnUnhandledException(Exception exception)
        {
            var args = new ApplicationUnhandledExceptionEventArgs(exception);
            UnhandledException?.Invoke(this, args);
            return args.Handled;
        }
    }

    public class StartupEventArgs : EventArgs
    {
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception exception)
        {
            ExceptionObject = exception;
        }

        public Exception ExceptionObject { get; private set; }
        public bool Handled { get; set; }
    }

    public class Deployment
    {
        public static Deployment Current { get; } = new Deployment();

        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }
}

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        private readonly Queue<Action> queue = new Queue<Action>();

        public void BeginInvoke(Action action)
        {
            queue.Enqueue(action);
        }

        /// <summary>
        /// The plug-in's message loop: runs the queued work until none is left. What throws goes to
        /// Application.UnhandledException and is rethrown when no handler marks it handled.
        /// </summary>
        internal void Run()
        {
            while (queue.Count > 0)
            {
                var action = queue.Dequeue();
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    if (!Application.Current.OnUnhandledException(e))
                        throw;
                }
            }
        }
    }
}
