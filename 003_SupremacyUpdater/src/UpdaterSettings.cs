/*
 * Registers a WPF attached boolean property that any DependencyObject can carry. Static get and
 * set accessors wrap it and throw ArgumentNullException on a null target.
 */
using System;
using System.Windows;

namespace Supremacy.Updater
{
    public static class UpdaterSettings
    {
        /// <summary>
        /// The metadata default is true, so reading an object that never had the property set
        /// returns true.
        /// </summary>
        public static readonly DependencyProperty CheckForUpdatesOnStartupProperty =
            DependencyProperty.RegisterAttached(
                "CheckForUpdatesOnStartup",
                typeof (bool),
                typeof (UpdaterSettings),
                new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.None));

        [AttachedPropertyBrowsableForType(typeof(DependencyObject))]
        public static bool GetCheckForUpdatesOnStartup(DependencyObject source)
        {
            if (source == null)
                throw new ArgumentNullException("source");

            // The unboxing cast to bool holds because registration declares the type as bool and
            // the default fills any unset value.
            return (bool)source.GetValue(CheckForUpdatesOnStartupProperty);
        }

        public static void SetCheckForUpdatesOnStartup(DependencyObject source, bool value)
        {
            if (source == null)
                throw new ArgumentNullException("source");

            source.SetValue(CheckForUpdatesOnStartupProperty, value);
        }
    }
}
