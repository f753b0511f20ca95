/*
 * A user control whose constructor builds its XAML-defined content, tagged with
 * ExportMyControlPlugin as "ExtensionA1".
 */
using System.Windows.Controls;
using MEFDeploymentTest;

namespace A.Views
{
    [ExportMyControlPlugin("ExtensionA1")]
    public partial class ExtensionA1 : UserControl
    {
        public ExtensionA1()
        {
            this.InitializeComponent();
        }
    }
}
