using System.Collections.Generic;
using SOLVORO.Mobile.Data.Entity;
using Xamarin.Forms;
using Xamarin.Forms.Maps;

namespace SOLVORO.Mobile.Core.Controls
{
    /// <summary>
    /// A map showing a set of locations as markers, with or without their names.
    /// </summary>
    public class CustomMap : Map
    {
        public static readonly BindableProperty IsShowMarkerTextProperty =
            BindableProperty.Create(nameof(IsShowMarkerText), typeof(bool), typeof(CustomMap), true);

        public static readonly BindableProperty LocationsProperty =
            BindableProperty.Create(nameof(Locations), typeof(IList<Location>), typeof(CustomMap));

        public bool IsShowMarkerText
        {
            get => (bool)GetValue(IsShowMarkerTextProperty);
            set => SetValue(IsShowMarkerTextProperty, value);
        }

        /// <summary>
        /// The locations marked on the map.
        /// </summary>
        public IList<Location> Locations
        {
            get => (IList<Location>)GetValue(LocationsProperty);
            set => SetValue(LocationsProperty, value);
        }
    }
}
