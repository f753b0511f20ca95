/*
 * Code-behind for the navigation control view; the constructor only loads its XAML.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace MultiNavigationTest.Views
{
    public partial class NavigationControl : UserControl
    {
        public NavigationControl()
        {
            InitializeComponent();
        }
    }
}
