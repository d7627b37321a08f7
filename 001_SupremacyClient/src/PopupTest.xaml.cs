/*
 * User control code-behind with no logic beyond loading its XAML markup.
 */
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Supremacy.Client.Controls;

namespace Supremacy.Client
{
    /// <summary>
    /// Interaction logic for PopupTest.xaml
    /// </summary>
    public partial class PopupTest : UserControl
    {
        public PopupTest()
        {
            // Named XAML elements are null until this runs.
            InitializeComponent();
        }
    }
}
