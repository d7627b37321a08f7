/*
 * Declares operations to check for updates, cancel a check and clear updater registry data.
 */
namespace Supremacy.Updater
{
    public interface IUpdaterService
    {
        bool CanCheckForUpdates { get; }

        void CheckForUpdates();

        void CancelUpdateCheck();

        void ClearUpdaterRegistry();
    }
}
