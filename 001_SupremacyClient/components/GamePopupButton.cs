/*
 * A WPF Button subclass that declares no members of its own.
 */
using System.Windows.Controls;

namespace Supremacy.Client.Controls
{
    public class GamePopupButton : Button
    {
    }
}
