// Stand-in for Xamarin.Forms.Maps.Map: a map view (no tiles off-device) with the settings the app's CustomMap uses.
namespace Xamarin.Forms.Maps
{
    public class Map : View
    {
        public static readonly BindableProperty IsShowingUserProperty =
            BindableProperty.Create(nameof(IsShowingUser), typeof(bool), typeof(Map), false);

        /// <summary>Whether the user's own location is shown on the map.</summary>
        public bool IsShowingUser
        {
            get => (bool)GetValue(IsShowingUserProperty);
            set => SetValue(IsShowingUserProperty, value);
        }
    }
}
