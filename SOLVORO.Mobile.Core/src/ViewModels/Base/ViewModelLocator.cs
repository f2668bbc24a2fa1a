using System;
using AutoMapper;
using Microsoft.Extensions.DependencyInjection;
using SOLVORO.Mobile.Core.DataServices;
using SOLVORO.Mobile.Core.DataServices.Base;
using SOLVORO.Mobile.Core.DataServices.Interfaces;
using SOLVORO.Mobile.Core.MappingProfile;
using SOLVORO.Mobile.Core.Services;
using SOLVORO.Mobile.Core.ViewModels.Authentication;

namespace SOLVORO.Mobile.Core.ViewModels.Base
{
    /// <summary>
    /// The composition root: creates the services and view models. Data services are transient,
    /// because they read Settings.LocalEventUserId when they are built.
    /// </summary>
    public static class ViewModelLocator
    {
        private static IServiceProvider _container;

        /// <summary>
        /// Builds the container; called once when the app starts.
        /// </summary>
        public static void RegisterDependencies()
        {
            var services = new ServiceCollection();

            services.AddSingleton<INavigationService, NavigationService>();
            services.AddSingleton<IDialogService, DialogService>();

            // Services
            services.AddSingleton<IMapper>(AutoMapperConfiguration.CreateMapper());
            services.AddSingleton<IRequestProvider, RequestProvider>();
            services.AddTransient<IContactService, ContactService>();
            services.AddTransient<ICouponService, CouponsService>();
            services.AddTransient<ILocationsService, LocationsService>();
            services.AddTransient<IMessageService, MessageService>();
            services.AddTransient<INoteService, NoteService>();
            services.AddTransient<IPhraseService, PhraseService>();
            services.AddTransient<ISocialFeedService, SocialFeedService>();
            services.AddTransient<ISurveyService, SurveyService>();
            services.AddTransient<ITabItemService, TabItemService>();

            // Sign up
            services.AddTransient<IGuestService, GuestService>();
            services.AddTransient<ICustomFieldService, CustomFieldService>();
            services.AddTransient<IGuestGroupService, GuestGroupService>();
            services.AddTransient<CompleteSignUpViewModel>();

            // Itinerary: the day-by-day list, item details, adding a personal activity
            services.AddTransient<IActivityService, ActivityService>();
            services.AddTransient<SOLVORO.Mobile.Core.ViewModels.Itinerary.ItineraryViewModel>();
            services.AddTransient<SOLVORO.Mobile.Core.ViewModels.Itinerary.AddActivityViewModel>();

            // Documents: the guest's documents and uploading media
            services.AddTransient<IGuestDocumentService, GuestDocumentService>();
            services.AddTransient<DocumentsViewModel>();
            services.AddTransient<SOLVORO.Mobile.Core.ViewModels.Documents.UploadMediaViewModel>();

            // Home page: menu tabs, upcoming events, news feed, weather
            services.AddTransient<IWeatherService, WeatherService>();
            services.AddTransient<HomePageViewModel>();

            // Surveys: answering a survey and submitting it
            services.AddTransient<SOLVORO.Mobile.Core.ViewModels.Surveys.SurveysViewModel>();

            // Share with a friend and the profile page
            services.AddTransient<GuestShareViewModel>();
            services.AddTransient<ProfileViewModel>();

            // Activity detail: RSVP, check-in, directions, wallet; bookable activities; the location map
            services.AddTransient<EventViewModel>();
            services.AddTransient<BookableActivityDetailViewModel>();
            services.AddTransient<SOLVORO.Mobile.Core.ViewModels.LocationMap.MapDetailsViewModel>();

            // Tickets: the ticket wallet and the ticket detail
            services.AddTransient<ITicketService, TicketService>();
            services.AddTransient<SOLVORO.Mobile.Core.ViewModels.TicketWallet.TicketWalletPageViewModel>();
            services.AddTransient<TicketDetailViewModel>();

            // Host check-in: searching, checking in and creating guests, group check-in
            services.AddTransient<HostCheckinViewModel>();
            services.AddTransient<HostGroupCheckinViewModel>();

            // Host chat: the chat list and a conversation
            services.AddTransient<HostChatViewModel>();
            services.AddTransient<SOLVORO.Mobile.Core.ViewModels.Chat.ChatViewModel>();

            // View models
            services.AddTransient<SignUpViewModel>();

            _container = services.BuildServiceProvider();
        }

        public static T Resolve<T>()
        {
            return _container.GetRequiredService<T>();
        }

        public static object Resolve(Type type)
        {
            return _container.GetRequiredService(type);
        }
    }
}
