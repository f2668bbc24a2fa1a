/*
 * Builds, in code, an itinerary list view: a grouped, swipeable Syncfusion list inside a stack
 * layout, styled by a dictionary of label styles created at construction. The constructor reads
 * the XAML item template before BuildLayout replaces the view's resources. BuildLayout binds the
 * list's items and swiping to this view's own properties and groups rows by local start day. Taps
 * reach ItemTapped through a behavior that calls it by name. It turns away past days with an
 * alert, caches the binding context as the itinerary view model, and opens either an event modal
 * or a travel-arrangement modal on the main thread.
 */
using System;
using Behaviors;
using SOLVORO.Mobile.Core.Effects;
using SOLVORO.Mobile.Core.Extensions;
using SOLVORO.Mobile.Core.ViewModels.Itinerary;
using Syncfusion.DataSource;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace SOLVORO.Mobile.Core.Controls.Itinerary
{
    /// <summary>
    /// Itinerary List
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ItineraryListPage : ContentView
    {
        #region Fields

        /// <summary>
        /// Null until the first accepted tap, then set again from BindingContext on every tap that
        /// passes the date check; both modal openers read it.
        /// </summary>
        private ItineraryViewModel _itineraryViewModel;

        #endregion

        #region Constructor

        /// <inheritdoc />
        public ItineraryListPage()
        {
            InitializeComponent();
            // Must run before BuildLayout, which replaces Resources with a new dictionary; read
            // after that, this key would no longer be found in Resources.
            _itemTemplate = (DataTemplate)Resources["LoadDataTemplate"];
            BuildLayout();
        }

        #endregion

        #region Events

        /// <summary>
        /// Invoked by name through the behavior added in BuildLayout rather than by a direct event
        /// subscription, so renaming this method breaks the link without a compile error. Being
        /// async void, it hands control back to the caller at its first await.
        /// </summary>
        private async void ItemTapped(object sender, Syncfusion.ListView.XForms.ItemTappedEventArgs e)
        {
            // Taps on anything other than an itinerary entry, such as group headers, are ignored.
            if (!(e.ItemData is ItineraryItemViewModel itineraryItemViewModel))
            {
                return;
            }

            // Compares calendar dates only, so an entry starting earlier today still opens; only
            // entries from a previous day are refused with an alert.
            if (itineraryItemViewModel.LocalStartDay.Date < DateTime.Today)
            {
                // The alert is shown via the main thread, and awaiting it holds this handler until
                // the alert's task completes; the tap then ends without opening anything.
                await Xamarin.Essentials.MainThread.InvokeOnMainThreadAsync(async () =>
                {
                    await Acr.UserDialogs.UserDialogs.Instance.AlertAsync("", AppResources.PastScheduleError);
                });
                return;
            }

            // Cached in the field because OpenEventModal reads it inside a deferred main-thread
            // callback; it must be set before either modal is opened.
            _itineraryViewModel = (ItineraryViewModel)BindingContext;

            // Any row type other than exactly "Event" (case-sensitive) is treated as a travel
            // arrangement.
            if (itineraryItemViewModel.EventRowType == "Event")
            {
                OpenEventModal(itineraryItemViewModel.ScheduleEventViewModel);
            }
            else
            {
                OpenItineraryModal(_itineraryViewModel, itineraryItemViewModel);
            }
        }

        #endregion

        #region Private methods

        private void BuildLayout()
        {
            var resources = new ResourceDictionary();
            var listView = new SfListView();
            var stackLayout = new StackLayout();

            Page = this;
            ListView = listView;
            // Assigned before the dictionary is filled, so from here on GetStaticResource searches
            // this new, initially empty dictionary first. Base styles and sizes not added here are
            // therefore taken from the application resources.
            Resources = resources;

            // Added without a key, so it acts as an implicit style for TabbedPage and, through
            // ApplyToDerivedTypes, for its subclasses too.
            var tabbedPageStyle = new Style(typeof(TabbedPage)) { ApplyToDerivedTypes = true };
            tabbedPageStyle.Setters.Add(new Setter { Property = TabbedPage.BarBackgroundColorProperty, Value = Color.Green });
            tabbedPageStyle.Setters.Add(new Setter { Property = TabbedPage.BarTextColorProperty, Value = Color.Pink });
            resources.Add(tabbedPageStyle);

            // Values fetched through GetStaticResource are resolved once, here. Setters holding a
            // DynamicResource keep following later changes to that key, so colours and font
            // families can update while these sizes stay fixed.
            var nameLabelStyle = new Style(typeof(Label)) { BasedOn = (Style)GetStaticResource("RegularLabelStyle") };
            nameLabelStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = GetStaticResource("BlackColor") });
            nameLabelStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = GetStaticResource("LittleSize") });
            resources.Add("NameLabelStyle", nameLabelStyle);

            var headingLabelStyle = new Style(typeof(Label)) { BasedOn = (Style)GetStaticResource("BoldLabelStyle") };
            headingLabelStyle.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = new DynamicResource("SubHeadingFontFamily") });
            headingLabelStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = new DynamicResource("SecondaryColor") });
            headingLabelStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = Device.GetNamedSize(NamedSize.Micro, typeof(Label)) });
            resources.Add("HeadingLabelStyle", headingLabelStyle);

            var eventTimeLabelStyle = new Style(typeof(Label)) { BasedOn = (Style)GetStaticResource("BoldLabelStyle") };
            eventTimeLabelStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = new DynamicResource("DashboardWidgetTextColor") });
            eventTimeLabelStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = GetStaticResource("LittleSize") });
            resources.Add("EventTimeLabelStyle", eventTimeLabelStyle);

            var eventLocationLabelStyle = new Style(typeof(Label)) { BasedOn = (Style)GetStaticResource("RegularLabelStyle") };
            eventLocationLabelStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = new DynamicResource("DashboardWidgetIconColor") });
            eventLocationLabelStyle.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = new DynamicResource("SubHeadingFontFamily") });
            // A fixed size of 12, whereas the other styles take a named size or a resource size.
            eventLocationLabelStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 12d });
            resources.Add("EventLocationLabelStyle", eventLocationLabelStyle);

            var eventNameLabelStyle = new Style(typeof(Label)) { BasedOn = (Style)GetStaticResource("BoldLabelStyle") };
            // The name, description and welcome styles share this pattern: the lines effect is
            // turned off and word wrap is on, so long text runs onto further lines.
            eventNameLabelStyle.Setters.Add(new Setter { Property = NumberOfLinesEffect.ApplyNumberOfLinesProperty, Value = false });
            eventNameLabelStyle.Setters.Add(new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.WordWrap });
            eventNameLabelStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = new DynamicResource("DashboardWidgetTextColor") });
            eventNameLabelStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = GetStaticResource("MidMediumSize") });
            resources.Add("EventNameLabelStyle", eventNameLabelStyle);

            var eventDescriptionLabelStyle = new Style(typeof(Label)) { BasedOn = (Style)GetStaticResource("RegularLabelStyle") };
            eventDescriptionLabelStyle.Setters.Add(new Setter { Property = NumberOfLinesEffect.ApplyNumberOfLinesProperty, Value = false });
            eventDescriptionLabelStyle.Setters.Add(new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.WordWrap });
            eventDescriptionLabelStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = new DynamicResource("DashboardWidgetTextColor") });
            eventDescriptionLabelStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = Device.GetNamedSize(NamedSize.Small, typeof(Label)) });
            resources.Add("EventDescriptionLabelStyle", eventDescriptionLabelStyle);

            var welcomeLabelStyle = new Style(typeof(Label)) { BasedOn = (Style)GetStaticResource("BoldLabelStyle") };
            welcomeLabelStyle.Setters.Add(new Setter { Property = NumberOfLinesEffect.ApplyNumberOfLinesProperty, Value = false });
            welcomeLabelStyle.Setters.Add(new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.WordWrap });
            welcomeLabelStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = new DynamicResource("DashboardWidgetTextColor") });
            welcomeLabelStyle.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = new DynamicResource("SubHeadingFontFamily") });
            welcomeLabelStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = Device.GetNamedSize(NamedSize.Body, typeof(Label)) });
            resources.Add("WelcomeLabelStyle", welcomeLabelStyle);

            var eventTitleLabelStyle = new Style(typeof(Label)) { BasedOn = (Style)GetStaticResource("BoldLabelStyle") };
            // Tail truncation, unlike the word-wrapped styles, cuts a long title with an ellipsis
            // instead of letting it grow the row.
            eventTitleLabelStyle.Setters.Add(new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.TailTruncation });
            eventTitleLabelStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = new DynamicResource("DashboardWidgetTextColor") });
            eventTitleLabelStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = GetStaticResource("MidMediumSize") });
            resources.Add("EventTitleLabelStyle", eventTitleLabelStyle);

            var travelArrangementDetailLabelStyle = new Style(typeof(Label)) { BasedOn = (Style)GetStaticResource("RegularLabelStyle") };
            travelArrangementDetailLabelStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = new DynamicResource("DashboardWidgetTextColor") });
            travelArrangementDetailLabelStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = GetStaticResource("TinySize") });
            travelArrangementDetailLabelStyle.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = new DynamicResource("FontFamily") });
            travelArrangementDetailLabelStyle.Setters.Add(new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.WordWrap });
            resources.Add("TravelArrangementDetailLabelStyle", travelArrangementDetailLabelStyle);

            listView.Margin = new Thickness(0, 0, 0, 0);
            // Bound with source: this to the view's own ItineraryItems property, not to
            // BindingContext, so items reach the list only through that property.
            listView.SetBinding(SfListView.ItemsSourceProperty, new Binding("ItineraryItems", source: this));
            // Rows size to their content height, which lets the word-wrapped labels grow a row
            // instead of being clipped.
            listView.AutoFitMode = AutoFitMode.Height;
            listView.SelectionMode = Syncfusion.ListView.XForms.SelectionMode.Multiple;
            listView.SetDynamicResource(BackgroundColorProperty, "DashboardWidgetBackgroundColor");
            listView.AllowGroupExpandCollapse = true;
            // Also sourced from this view, so its AllowSwiping property switches the right-swipe
            // template on and off.
            listView.SetBinding(SfListView.AllowSwipingProperty, new Binding("AllowSwiping", source: this));

            // Routes the list's ItemTapped event to the private ItemTapped method; MethodName and
            // EventName are plain strings that are only resolved at runtime.
            var invokeMethodAction = new InvokeMethodAction { MethodName = "ItemTapped", TargetObject = this };
            var eventHandlerBehavior = new EventHandlerBehavior { EventName = "ItemTapped" };
            eventHandlerBehavior.Actions.Add(invokeMethodAction);
            listView.Behaviors.Add(eventHandlerBehavior);

            var dataSource = new DataSource();
            // Creates one group per distinct LocalStartDay value, the same property that
            // ItemTapped compares with today's date.
            dataSource.GroupDescriptors.Add(new GroupDescriptor { PropertyName = "LocalStartDay" });
            listView.SetValue(SfListView.DataSourceProperty, dataSource);

            // All three loaders get the same parent chain (list, stack layout, this view) and
            // root. Each loader's LoadDataTemplate is the factory the list calls whenever it needs
            // a new header, swipe or item view.
            var groupHeaderTemplateLoader = new GroupHeaderTemplateLoader { parentValues = new object[] { listView, stackLayout, this }, root = this };
            listView.GroupHeaderTemplate = new DataTemplate(groupHeaderTemplateLoader.LoadDataTemplate);

            var rightSwipeTemplateLoader = new RightSwipeTemplateLoader { parentValues = new object[] { listView, stackLayout, this }, root = this };
            listView.RightSwipeTemplate = new DataTemplate(rightSwipeTemplateLoader.LoadDataTemplate);

            var itemTemplateLoader = new ItemTemplateLoader { parentValues = new object[] { listView, stackLayout, this }, root = this };
            listView.ItemTemplate = new DataTemplate(itemTemplateLoader.LoadDataTemplate);

            // The list is wrapped in the stack layout already handed to the loaders, and that
            // layout becomes this view's content.
            stackLayout.Children.Add(listView);
            Content = stackLayout;
        }

        /// <summary>
        /// Looks in this view's own dictionary first, then falls back to the application resources;
        /// a key missing from both throws.
        /// </summary>
        private object GetStaticResource(string key)
        {
            // Because BuildLayout replaces Resources, only keys added to the new dictionary before
            // this call are found here.
            if (Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            return Application.Current.Resources[key];
        }

        /// <summary>
        /// Queues the work and returns at once, so the push happens later on the main thread. The
        /// caller passes the cached field, so the parameter and _itineraryViewModel refer to the
        /// same view model.
        /// </summary>
        private void OpenItineraryModal(ItineraryViewModel itineraryViewModel, ItineraryItemViewModel selectedItem)
        {
            Xamarin.Essentials.MainThread.BeginInvokeOnMainThread(async () =>
            {
                // Runs on the main thread just before the modal is pushed, so the modal sees the
                // tapped entry's start date as the default.
                _itineraryViewModel.DefaultDate = selectedItem.StartDate;

                // The modal receives both the whole itinerary view model and the tapped entry.
                var itineraryItemModal = new Itinerary.ModalView.ItineraryItemModalView(itineraryViewModel, selectedItem);

                await Xamarin.Forms.Application.Current.MainPage.Navigation.PushModalAsync(itineraryItemModal);
            });
        }

        /// <summary>
        /// Reads _itineraryViewModel only when the queued callback runs rather than taking it as a
        /// parameter, which is why ItemTapped sets the field before calling this.
        /// </summary>
        private void OpenEventModal(ScheduleEventViewModel selectedEvent)
        {
            Xamarin.Essentials.MainThread.BeginInvokeOnMainThread(() =>
            {
                var scheduleEventModal = new Itinerary.ModalView.ScheduleEventModalView(_itineraryViewModel, selectedEvent);

                Xamarin.Forms.Application.Current.MainPage.Navigation.PushModalAsync(scheduleEventModal);
            });
        }

        #endregion
    }
}
