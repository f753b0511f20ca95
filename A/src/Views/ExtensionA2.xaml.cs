/*
 * Same shape as ExtensionA1: a XAML user control tagged with ExportMyControlPlugin as
 * "ExtensionA2".
 */
using System.Windows.Controls;
using MEFDeploymentTest;

namespace A.Views
{
    [ExportMyControlPlugin("ExtensionA2")]
    public partial class ExtensionA2 : UserControl
    {
        public ExtensionA2()
        {
            this.InitializeComponent();
        }
    }
}
