using System;

namespace SOLVORO.Mobile.Core.Services.EventArguments
{
    /// <summary>
    /// Passed to INavigationService.OnNavigation after a page is shown.
    /// </summary>
    public class NavigateEventArgs : EventArgs
    {
    }
}
