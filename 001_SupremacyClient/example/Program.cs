/*
 * Builds a WPF window showing the updater's startup-check setting, a PopupTest control and the
 * view mapped to the assault-action path, then runs that window as the application.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using nRoute.Navigation.Mapping;
using Supremacy.Updater;

namespace Supremacy.Client.Example
{
    static class Program
    {
        /// <summary>
        /// WPF needs its UI thread to be a single-threaded apartment, so Main must carry this
        /// attribute.
        /// </summary>
        [STAThread]
        static void Main()
        {
            var window = new Window { Title = "Supremacy client example" };
            // The setting is made before the label is built, so the label reads it back as False.
            UpdaterSettings.SetCheckForUpdatesOnStartup(window, false);

            // Finds the view mapped to the path, as nRoute's navigation does in the game.
            Type viewType = typeof(PopupTest).Assembly.GetTypes().First(
                t => t.GetCustomAttributes(typeof(MapNavigationContentAttribute), false)
                      .Cast<MapNavigationContentAttribute>()
                      .Any(o => o.Url == "Views/SystemAssault/ChooseAssaultAction"));

            var panel = new StackPanel();
            panel.Children.Add(new TextBlock
                               {
                                   Text = "CheckForUpdatesOnStartup: " +
                                          UpdaterSettings.GetCheckForUpdatesOnStartup(window)
                               });
            panel.Children.Add(new PopupTest());
            // First throws if no type carries the path. CreateInstance needs a public
            // parameterless constructor, and the cast fails if the mapped type isn't a UIElement.
            panel.Children.Add((UIElement)Activator.CreateInstance(viewType));
            window.Content = panel;

            new Application().Run(window);
        }
    }
}
