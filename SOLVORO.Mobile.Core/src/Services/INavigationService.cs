using SOLVORO.Mobile.Core.Services.EventArguments;
using SOLVORO.Mobile.Core.ViewModels;
using Microsoft.AppCenter.Crashes;
using System;
using System.Threading.Tasks;

namespace SOLVORO.Mobile.Core.Services
{
    /// <summary>
    /// Provides navigation functionality
    /// </summary>
    public interface INavigationService
    {
        /// <summary>
        /// The navigation methods come in generic and Type forms. The generic forms are held to
        /// ViewModelBase by the compiler, while the Type forms accept any Type, so a wrong type is
        /// not caught at compile time. isAnimated defaults to true wherever it appears.
        /// OnNavigation and OnNavigationBack are delegate properties, not events. Assigning one
        /// with = replaces any earlier handler. If handlers are combined with +=, invoking the
        /// delegate returns only the last handler's Task, so the earlier ones cannot be awaited.
        /// </summary>
        Task InitializeAsync();

        /// <summary>
        /// Navigates to the specified ViewModel (Page)
        /// </summary>
        /// <typeparam name="TViewModel"></typeparam>
        Task NavigateToAsync<TViewModel>() where TViewModel : ViewModelBase;

        /// <summary>
        /// Navigates to the specified ViewModel (Page) and provides an object
        /// </summary>
        /// <typeparam name="TViewModel">A predefined ViewModelBase</typeparam>
        /// <param name="parameter">An object that helps define the view</param>
        Task NavigateToAsync<TViewModel>(object parameter, bool isAnimated = true) where TViewModel : ViewModelBase;

        /// <summary>
        /// Navigates to the provided ViewModel (Page)
        /// </summary>
        /// <param name="viewModelType">The ViewModelBase</param>
        Task NavigateToAsync(Type viewModelType);

        /// <summary>
        /// Navigates to the provided ViewModel (Page) and provides an object
        /// </summary>
        /// <param name="viewModelType">A predefined ViewModelBase</param>
        /// <param name="parameter">An object that helps define the view</param>
        Task NavigateToAsync(Type viewModelType, object parameter, bool isAnimated = true);
        /// <summary>
        /// Changes the root page to the provided ViewModel (Page)
        /// </summary>
        /// <param name="viewModelType">A predefined ViewModelBase</param>
        Task NavigateToRootAsync(Type viewModelType);

        /// <summary>
        /// Goes back to the previous page
        /// </summary>
        /// <param name="isAnimated">Determines whether the change is animated</param>
        /// <returns></returns>
        Task NavigateBackAsync(bool isAnimated = true);

        /// <summary>
        /// Removes the last page from the backstack
        /// </summary>
        Task RemoveLastFromBackStackAsync();

        /// <summary>
        /// Updates the page (or partially refresh)
        /// </summary>
        /// <typeparam name="TViewModel">A predefined ViewModelBase</typeparam>
        Task UpdateAsync<TViewModel>() where TViewModel : ViewModelBase;

        /// <summary>
        /// Clears the current navigation hierarchy
        /// </summary>
        Task ClearNavigationStackAsync();

        /// <summary>
        /// Navigating in the navigation stack to find the page with the provided ViewModel type
        /// and removing it once it is found
        /// </summary>
        /// <typeparam name="TViewModel">TViewModel type to search for and delete</typeparam>
        Task RemovePageOfTypeAsync<TViewModel>() where TViewModel : ViewModelBase;

        /// <summary>
        /// Event to subscribe for changed in the navigation service
        /// </summary>
        Func<NavigateEventArgs, Task> OnNavigation { get; set; }

        /// <summary>
        /// Event to subscribe for navigation back events
        /// </summary>
        Func<NavigateBackEventArgs, Task> OnNavigationBack { get; set; }
    }
}
