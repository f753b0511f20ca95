/*
 * Drives a Frame inside the navigation control. It plugs the imported content loader into the
 * frame, exposes back, forward and next commands, and steps through PageA1, PageA2 and PageA3 in
 * that order. Everything that needs the frame is set up in the view's Loaded handler, so the frame
 * and all three commands are null until then.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MEFedMVVM.Common;
using MEFedMVVM.Services.Contracts;
using MEFedMVVM.ViewModelLocator;

namespace MultiNavigationTest.ViewModels
{
    [ExportViewModel("NavigationControlViewModel")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class NavigationControlViewModel:NotifyPropertyChangedBase, IContextAware
    {
        private Frame frame;
        private INavigationContentLoader contentLoader;

        public ICommand GoBackCommand { get; private set; }
        public ICommand GoForwardCommand { get; private set; }
        public ICommand GoNextCommand { get; private set; }

        /// <summary>
        /// Collects each Page exported with ExportPageA as a lazy entry carrying Name and Position;
        /// NonShared means each entry creates its own page instance.
        /// </summary>
        [ImportMany(RequiredCreationPolicy = CreationPolicy.NonShared)]
        public ObservableCollection<Lazy<Page, IPageAMetadata>> Pages { get; set; }

        [ImportingConstructor]
        public NavigationControlViewModel(INavigationContentLoader contentLoader)
        {
            this.contentLoader = contentLoader;
        }

        /// <summary>
        /// Enabled only on PageA1 and PageA2. CurrentSource is null before the first navigation
        /// finishes, so next stays disabled until then.
        /// </summary>
        private bool CanGoNext(object parameter)
        {
            if (frame.CurrentSource == null) return false;
            switch(frame.CurrentSource.OriginalString)
            {
                case "/Views/PageA1.xaml":
                case "/Views/PageA2.xaml":
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Advances one step: A1 goes to A2 and A2 goes to A3. Any other source throws, which
        /// CanGoNext keeps the command from reaching.
        /// </summary>
        private void GoNext(object parameter)
        {
            switch(frame.CurrentSource.OriginalString)
            {
                case "/Views/PageA1.xaml":
                    frame.Navigate(new Uri("/Views/PageA2.xaml", UriKind.Relative));
                    break;
                case "/Views/PageA2.xaml":
                    frame.Navigate(new Uri("/Views/PageA3.xaml", UriKind.Relative));
                    break;
                default:
                    throw new InvalidOperationException("Keine Folge-URL");
            }
        }

        /// <summary>
        /// The context is cast to FrameworkElement and needs a Frame named "frame", or the casts
        /// inside the Loaded handler throw.
        /// </summary>
        public void InjectContext(object context)
        {
            var control = (FrameworkElement)context;
          
            control.Loaded += (sender, args) =>
            {
                frame = (Frame)control.FindName("frame");
                
                frame.ContentLoader = contentLoader; 
            
                GoBackCommand = new DelegateCommand<object>(o => frame.GoBack(), o => frame.CanGoBack);
                OnPropertyChanged(() => GoBackCommand);

                GoForwardCommand = new DelegateCommand<object>(o => frame.GoForward(), o => frame.CanGoForward);
                OnPropertyChanged(() => GoForwardCommand);   

                GoNextCommand = new DelegateCommand<object>(o => GoNext(o), o => CanGoNext(o));
                OnPropertyChanged(() => GoNextCommand);

                // The commands do not watch the frame, so after each navigation CanExecuteChanged
                // is raised to re-query CanGoBack, CanGoForward and CanGoNext.
                frame.Navigated += (s, a) =>
                {
                    ((DelegateCommand<object>)GoBackCommand).RaiseCanExecuteChanged();
                    ((DelegateCommand<object>)GoForwardCommand).RaiseCanExecuteChanged();
                    ((DelegateCommand<object>)GoNextCommand).RaiseCanExecuteChanged();
                };
            
                // The first navigation starts after the handlers are attached, so its Navigated
                // event already refreshes the commands.
                frame.Navigate(new Uri("/Views/PageA1.xaml", UriKind.Relative));
            };
           
        }
    }
}
