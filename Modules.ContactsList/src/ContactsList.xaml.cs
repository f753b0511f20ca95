/*
 * Code-behind for a WPF user control whose constructor only builds its XAML-defined content.
 */
using System.Windows.Controls;

namespace Modules.ContactsList
{
    public partial class ContactsList : UserControl
    {
        public ContactsList()
        {
            InitializeComponent();
        }
    }
}
