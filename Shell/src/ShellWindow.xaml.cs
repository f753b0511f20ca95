/*
 * Code-behind for the main window; it only loads its markup.
 */
using System.Windows;

namespace Shell
{
    public partial class ShellWindow : Window
    {
        public ShellWindow()
        {
            InitializeComponent();
        }
    }
}
