/*
 * A XAML user control registered through the attribute as nRoute navigation content for the given
 * path.
 */
using System.Windows.Controls;
using nRoute.Navigation.Mapping;

namespace Supremacy.Client.Views
{
    [MapNavigationContent("Views/SystemAssault/ChooseAssaultAction")]
    public partial class ChooseAssaultActionView : UserControl
    {
        public ChooseAssaultActionView()
        {
            InitializeComponent();
        }
    }
}
