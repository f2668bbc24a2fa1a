/*
 * Pause and resume hooks that a location provider's owner calls.
 */
namespace SOLVORO.Mobile.Droid.Providers
{
    public interface ILocationProvider
    {
        void OnResume();
        void OnPause();
    }
}
