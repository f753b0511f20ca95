using System.Windows.Controls;

namespace A.Views
{
    public partial class ExtensionA1 : UserControl
    {
        public ExtensionA1()
        {
            // Loads ExtensionA1.xaml into this instance; keep it first in the constructor so the
            // markup is loaded before other code runs.
            this.InitializeComponent();
        }
    }
}
