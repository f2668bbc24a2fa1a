using SOLVORO.Mobile.Data.Entity;
using Xamarin.Forms;

namespace SOLVORO.Mobile.Core.ViewModels
{
    /// <summary>
    /// One tab of the home page's menu: the feature it opens (its icon comes from it) and, for the
    /// profile tab, the guest's photo shown instead of the icon.
    /// </summary>
    public class TabViewMenuItemViewModel
    {
        public FeatureType Icon { get; set; }

        public ImageSource ProfilePhoto { get; set; }
    }
}
