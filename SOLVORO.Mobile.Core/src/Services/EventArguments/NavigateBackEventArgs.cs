using System;

namespace SOLVORO.Mobile.Core.Services.EventArguments
{
    /// <summary>
    /// Passed to INavigationService.OnNavigationBack after a page is left.
    /// </summary>
    public class NavigateBackEventArgs : EventArgs
    {
    }
}
