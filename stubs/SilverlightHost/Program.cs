// Stands in for the Silverlight plug-in: starts an application assembly and prints its elements.
using System;
using System.Linq;
using System.Reflection;
using System.Windows;

namespace SilverlightHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: SilverlightHost path/to/Application.dll");
                return 2;
            }
            var application = Start(Assembly.LoadFrom(args[0]));
            Print(application.RootVisual, 0);
            application.OnExit();
            return 0;
        }

        /// <summary>
        /// Creates the assembly's Application, raises Startup, raises Loaded over the RootVisual
        /// tree and runs the dispatcher queue.
        /// </summary>
        public static Application Start(Assembly assembly)
        {
            // The Application type is taken as the one subclass in the assembly, not named by an
            // application manifest as Silverlight's plug-in does; none or several throw here.
            var type = assembly.GetTypes().Single(t => typeof(Application).IsAssignableFrom(t));
            var application = (Application)Activator.CreateInstance(type);
            application.OnStartup();
            RaiseLoaded(application.RootVisual);
            RunDispatcher();
            return application;
        }

        public static void RunDispatcher()
        {
            Deployment.Current.Dispatcher.Run();
        }

        private static void RaiseLoaded(FrameworkElement element)
        {
            element.OnLoaded();
            foreach (var child in element.VisualChildren().ToList())
                RaiseLoaded(child);
        }

        private static void Print(FrameworkElement element, int depth)
        {
            Console.WriteLine(new string(' ', depth * 2) + element.GetType().FullName
                + (element.Name == null ? "" : " x:Name=" + element.Name)
                + (element.DataContext == null ? "" : " DataContext=" + element.DataContext.GetType().FullName));
            foreach (var child in element.VisualChildren())
                Print(child, depth + 1);
        }
    }
}
