/*
 * Maps view-model types to page types and keeps a NavigationPage as the application's main page,
 * pushing, popping and removing pages on its stack. Every forward navigation creates the page
 * through CreatePage, which also gives it a view model. It then awaits the view model's
 * InitializeAsync and the OnNavigation callback. Going back raises OnNavigationBack. The back,
 * update and removal methods do nothing when the main page is not a NavigationPage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SOLVORO.Mobile.Core.Pages;
using SOLVORO.Mobile.Core.Services.EventArguments;
using SOLVORO.Mobile.Core.ViewModels;
using SOLVORO.Mobile.Core.ViewModels.Authentication;
using SOLVORO.Mobile.Core.ViewModels.Base;
using Xamarin.Forms;

namespace SOLVORO.Mobile.Core.Services
{
    /// <summary>
    /// Navigates by view-model type: creates the page mapped to the view model, binds it to a view
    /// model from the ViewModelLocator (unless the page builds its own), shows it and calls the
    /// view model's InitializeAsync with the navigation parameter.
    /// </summary>
    public class NavigationService : INavigationService
    {
        /// <summary>
        /// One page type per view model; navigating to a view model missing here makes CreatePage
        /// throw ArgumentException.
        /// </summary>
        private static readonly Dictionary<Type, Type> _pagesByViewModel = new Dictionary<Type, Type>
        {
            { typeof(SignUpViewModel), typeof(SignUpPage) },
            { typeof(CompleteSignUpViewModel), typeof(CompleteSignUpPage) },
            { typeof(ViewModels.Itinerary.ItineraryViewModel), typeof(ItineraryPage) },
            { typeof(ViewModels.Itinerary.AddActivityViewModel), typeof(Pages.Itinerary.AddActivityPage) },
            { typeof(DocumentsViewModel), typeof(DocumentsPage) },
            { typeof(ViewModels.Documents.UploadMediaViewModel), typeof(Pages.Documents.UploadMediaPage) },
            { typeof(HomePageViewModel), typeof(HomePage) },
            // Activity detail, bookable activities, the location map
            { typeof(EventViewModel), typeof(EventPage) },
            { typeof(BookableActivityDetailViewModel), typeof(BookableActivityDetailPage) },
            { typeof(ViewModels.LocationMap.MapDetailsViewModel), typeof(MapDetailPage) },
            { typeof(GuestShareViewModel), typeof(Pages.GuestShare.GuestSharePage) },
            { typeof(ProfileViewModel), typeof(ProfilePage) },
            { typeof(ViewModels.Surveys.SurveysViewModel), typeof(SurveysPage) },
            // Tickets
            { typeof(ViewModels.TicketWallet.TicketWalletPageViewModel), typeof(Pages.TicketWallet.TicketWalletPage) },
            { typeof(TicketDetailViewModel), typeof(TicketDetailPage) },
            // Host chat: the chat list and a conversation
            { typeof(HostChatViewModel), typeof(Pages.HostChat.HostChatPage) },
            { typeof(ViewModels.Chat.ChatViewModel), typeof(Pages.Chat.ChatPage) },
            // Host check-in
            { typeof(HostCheckinViewModel), typeof(Pages.HostCheckin.HostCheckinPage) },
            { typeof(HostGroupCheckinViewModel), typeof(Pages.HostCheckin.HostGroupCheckinPage) },
        };

        public Func<NavigateEventArgs, Task> OnNavigation { get; set; }

        public Func<NavigateBackEventArgs, Task> OnNavigationBack { get; set; }

        private static Application CurrentApplication => Application.Current;

        /// <summary>
        /// Null whenever the main page is not a NavigationPage, which the methods below check
        /// before touching the stack.
        /// </summary>
        private static NavigationPage MainNavigationPage => CurrentApplication.MainPage as NavigationPage;

        /// <summary>
        /// Shows the first page: SignUpPage while no guest is registered on this device, else HomePage.
        /// </summary>
        public Task InitializeAsync()
        {
            // HomePage is the first page for a guest registered on this device.
            var isRegistered = Helpers.Settings.GuestReference != Guid.Empty && Helpers.Settings.LocalEventUserId > 0;
            // The root navigation replaces the whole stack, so no back navigation leads to an
            // earlier page.
            return NavigateToRootAsync(isRegistered ? typeof(HomePageViewModel) : typeof(SignUpViewModel));
        }

        public Task NavigateToAsync<TViewModel>() where TViewModel : ViewModelBase
        {
            return NavigateToAsync(typeof(TViewModel), null);
        }

        public Task NavigateToAsync<TViewModel>(object parameter, bool isAnimated = true) where TViewModel : ViewModelBase
        {
            return NavigateToAsync(typeof(TViewModel), parameter, isAnimated);
        }

        public Task NavigateToAsync(Type viewModelType)
        {
            return NavigateToAsync(viewModelType, null);
        }

        public async Task NavigateToAsync(Type viewModelType, object parameter, bool isAnimated = true)
        {
            var page = CreatePage(viewModelType);

            // With no NavigationPage yet, the page becomes the root of a new one instead of being
            // pushed.
            if (MainNavigationPage == null)
                CurrentApplication.MainPage = new NavigationPage(page);
            else
                await MainNavigationPage.PushAsync(page, isAnimated);

            // The view model is initialised only after the page is already on the stack.
            await InitializePageAsync(page, parameter);
        }

        public async Task NavigateToRootAsync(Type viewModelType)
        {
            var page = CreatePage(viewModelType);
            CurrentApplication.MainPage = new NavigationPage(page);
            await InitializePageAsync(page, null);
        }

        public async Task NavigateBackAsync(bool isAnimated = true)
        {
            // A lone page is the root and is never popped.
            if (MainNavigationPage == null || MainNavigationPage.Navigation.NavigationStack.Count < 2)
                return;

            await MainNavigationPage.PopAsync(isAnimated);

            if (OnNavigationBack != null)
                await OnNavigationBack(new NavigateBackEventArgs());
        }

        public Task RemoveLastFromBackStackAsync()
        {
            var stack = MainNavigationPage?.Navigation.NavigationStack;
            if (stack != null && stack.Count > 1)
                MainNavigationPage.Navigation.RemovePage(stack[stack.Count - 2]);

            return Task.CompletedTask;
        }

        public async Task UpdateAsync<TViewModel>() where TViewModel : ViewModelBase
        {
            // A null list means there is no NavigationPage. An empty list means no page has that
            // view model, and nothing is reinitialised.
            var pages = MainNavigationPage?.Navigation.NavigationStack.Where(p => p.BindingContext is TViewModel).ToList();
            if (pages == null)
                return;

            foreach (var page in pages)
                await ((ViewModelBase)page.BindingContext).InitializeAsync(null);
        }

        /// <summary>
        /// Leaves only the page on top in the stack.
        /// </summary>
        public Task ClearNavigationStackAsync()
        {
            var navigation = MainNavigationPage?.Navigation;
            if (navigation == null)
                return Task.CompletedTask;

            // The pages are copied to a list before removal because RemovePage changes
            // NavigationStack while it is being enumerated.
            foreach (var page in navigation.NavigationStack.Take(navigation.NavigationStack.Count - 1).ToList())
                navigation.RemovePage(page);

            return Task.CompletedTask;
        }

        public async Task RemovePageOfTypeAsync<TViewModel>() where TViewModel : ViewModelBase
        {
            var navigation = MainNavigationPage?.Navigation;
            // When several pages have that view model, the topmost one is picked.
            var page = navigation?.NavigationStack.LastOrDefault(p => p.BindingContext is TViewModel);
            if (page == null)
                return;

            // The top page is popped through NavigateBackAsync, which also raises
            // OnNavigationBack; a page lower down is removed without it.
            if (page == navigation.NavigationStack.Last())
                await NavigateBackAsync();
            else
                navigation.RemovePage(page);
        }

        private static Page CreatePage(Type viewModelType)
        {
            if (!_pagesByViewModel.TryGetValue(viewModelType, out var pageType))
                throw new ArgumentException($"No page is mapped to {viewModelType.Name}.", nameof(viewModelType));

            // A page that takes its view model in its constructor (HostCheckinPage) gets it from the locator.
            var page = pageType.GetConstructor(new[] { viewModelType }) != null
                ? (Page)Activator.CreateInstance(pageType, ViewModelLocator.Resolve(viewModelType))
                : (Page)Activator.CreateInstance(pageType);
            // A page that already set a ViewModelBase binding context keeps it; any other page
            // gets one from the locator.
            if (!(page.BindingContext is ViewModelBase))
                page.BindingContext = ViewModelLocator.Resolve(viewModelType);

            return page;
        }

        private async Task InitializePageAsync(Page page, object parameter)
        {
            // The cast needs a ViewModelBase binding context, which CreatePage ensures for every
            // page it creates.
            await ((ViewModelBase)page.BindingContext).InitializeAsync(parameter);

            if (OnNavigation != null)
                await OnNavigation(new NavigateEventArgs());
        }
    }
}
