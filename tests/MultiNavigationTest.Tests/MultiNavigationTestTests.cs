/*
 * Tests the MultiNavigationTest application, started once, through its navigation control and that
 * control's frame, both found by x:Name. The navigation view model's next, back and forward
 * commands move the frame through pages A1 to A3. The tests check the frame's content and which
 * commands are enabled. A revisited page is the same instance with its state kept. The
 * application's NavigationContentLoader is also tested directly: it accepts only its own pages and
 * gives a null result for a cancelled load. The journal test ends back on PageA1, so the start
 * test's assertions hold whichever test runs first.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MultiNavigationTest.ViewModels;
using MultiNavigationTest.Views;
using SilverlightHost;
using Xunit;

namespace MultiNavigationTest.Tests
{
    public class MultiNavigationTestTests
    {
        // The application's composition is process-wide, so it is started once, as the plug-in does.
        private static readonly Application application = Program.Start(typeof(MainPage).Assembly);

        private static NavigationControl Control
        {
            get { return (NavigationControl)application.RootVisual.FindName("navigationControl"); }
        }

        private static NavigationControlViewModel ViewModel
        {
            get { return (NavigationControlViewModel)Control.DataContext; }
        }

        private static Frame Frame
        {
            get { return (Frame)Control.FindName("frame"); }
        }

        [Fact]
        public void StartShowsPageA1ThroughTheCachingLoader()
        {
            Assert.IsType<MainPageViewModel>(application.RootVisual.DataContext);
            // The application replaces the frame's default loader, which would create a new page
            // instance on every load.
            Assert.IsType<NavigationContentLoader>(Frame.ContentLoader);
            Assert.IsType<PageA1ViewModel>(Assert.IsType<PageA1>(Frame.Content).DataContext);
            Assert.True(ViewModel.GoNextCommand.CanExecute(null));
            Assert.False(ViewModel.GoBackCommand.CanExecute(null));
        }

        [Fact]
        public void NextBackAndForwardFollowTheJournalAndKeepVisitedPages()
        {
            ViewModel.GoNextCommand.Execute(null);
            var pageA2 = Assert.IsType<PageA2>(Frame.Content);
            ((PageA2ViewModel)pageA2.DataContext).Value = "kept";
            ViewModel.GoNextCommand.Execute(null);
            Assert.IsType<PageA3>(Frame.Content);
            // PageA3 is the last page, so going next is disabled there.
            Assert.False(ViewModel.GoNextCommand.CanExecute(null));

            ViewModel.GoBackCommand.Execute(null);
            // Back returns the cached PageA2 instance, not a new one.
            Assert.Same(pageA2, Frame.Content);
            Assert.Equal("kept", ((PageA2ViewModel)pageA2.DataContext).Value);
            Assert.True(ViewModel.GoForwardCommand.CanExecute(null));
            ViewModel.GoForwardCommand.Execute(null);
            Assert.IsType<PageA3>(Frame.Content);

            ViewModel.GoBackCommand.Execute(null);
            ViewModel.GoBackCommand.Execute(null);
            // Two steps back from PageA3 reach PageA1 again, leaving the frame where the start
            // test expects it.
            Assert.IsType<PageA1>(Frame.Content);
        }

        [Fact]
        public void LoaderRefusesOtherPagesAndACancelledLoadEndsInNothing()
        {
            var loader = new NavigationContentLoader();
            var page = new Uri("/Views/PageA2.xaml", UriKind.Relative);
            Assert.True(loader.CanLoad(page, null));
            // PageB1 is not one of the pages this loader serves.
            Assert.False(loader.CanLoad(new Uri("/Views/PageB1.xaml", UriKind.Relative), null));

            var result = loader.BeginLoad(page, null, r => { }, null);
            // Cancelling between BeginLoad and EndLoad makes EndLoad return null, which Frame
            // treats as staying on the current page.
            loader.CancelLoad(result);
            Assert.Null(loader.EndLoad(result));
        }
    }
}
