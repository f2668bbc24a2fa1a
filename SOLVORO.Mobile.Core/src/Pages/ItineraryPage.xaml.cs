using System.ComponentModel;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Maps;
using Syncfusion.SfSchedule.XForms;
using SkiaSharp;
using SOLVORO.Mobile.Data.Models;
using SOLVORO.Mobile.Core.ViewModels;
using SOLVORO.Mobile.Core.Effects;
using SOLVORO.Mobile.Core.Interfaces.Services;
using Xamarin.Essentials;
using SOLVORO.Mobile.Core.Pages.Tabs;
using SOLVORO.Mobile.Core.Mvvm;
using SOLVORO.Mobile.Data.Enums;
using SOLVORO.Mobile.Core.Animations;
using SOLVORO.Mobile.Core.Extensions;
using SOLVORO.Mobile.Core.Converters;

namespace SOLVORO.Mobile.Core.Pages
{
    public partial class ItineraryPage : ContentPage
    {
        /// <summary>
        /// Builds the item template for the itinerary list. Every binding inside is relative to the
        /// item's binding context, so the property names used here (EventType, Name, RsvpMode,
        /// RsvpAcceptDate, RsvpRejectDate, Location, IsShowLocation, Description) must exist on the
        /// item model. Otherwise the bound values stay at their defaults, with no exception.
        /// </summary>
        private DataTemplate LoadDataTemplate()
        {
            // The factory runs once for each realised cell. Every card therefore gets its own view
            // tree and its own converter instances, and nothing inside the lambda may be shared
            // between cards.
            return new DataTemplate(() =>
            {
                // Styles and converters below are read from Application.Current.Resources with the
                // indexer and a cast. A missing key throws when the template is created, not when
                // the page is built. They are resolved once per card, so unlike the
                // SetDynamicResource colours they do not follow later resource changes. The RSVP
                // tag area is shown only when RsvpRejectDate, RsvpAcceptDate and RsvpMode allow
                // it. The awaiting tag needs both its outer binding (RsvpRejectDate) and its inner
                // binding (RsvpAcceptDate) to be true, because a child of a hidden layout is
                // hidden too. The accepted and rejected tags sit in two copies of the same stack.
                // One is gated on RsvpModeType.Required and the other on RsvpModeType.Optional,
                // and the whole tag area is gated on RsvpMode with RsvpModeType.None through the
                // inverse converter. A change to one copy must be made in the other for both modes
                // to look the same.
                var backgroundStackLayout = new StackLayout
                {
                    Padding = new Thickness(10),
                    Children =
                    {
                        // Icon + Name + RSVP tags
                        new StackLayout
                        {
                            // Icon, title and tag area share one row. The tag stack uses
                            // FillAndExpand so it takes the leftover width, which lets its
                            // End-aligned children sit at the right edge. The title keeps its
                            // natural width, up to the row width, and wraps up to 4 lines before
                            // truncating.
                            Orientation = StackOrientation.Horizontal,
                            Children =
                            {
                                WithDynamicResource(
                                    WithBinding(
                                        new SOLVORO.Mobile.Core.Controls.FontAwesomeLabel
                                        {
                                            Weight = Controls.FontAwesomeLabel.FontAwesomeWeight.Solid,
                                            VerticalOptions = LayoutOptions.Center,
                                            FontSize = 12
                                        },
                                        Label.TextProperty,
                                        new Binding("EventType", converter: (IValueConverter)Application.Current.Resources["ActivityIconTypeConverter"])),
                                    Label.TextColorProperty,
                                    "DashboardWidgetIconColor"),
                                WithBinding(
                                    new Label
                                    {
                                        Style = (Style)Application.Current.Resources["EventTitleLabelStyle"],
                                        MaxLines = 4,
                                        LineBreakMode = LineBreakMode.TailTruncation
                                    },
                                    Label.TextProperty,
                                    new Binding("Name", converter: (IValueConverter)Application.Current.Resources["StringCaseConverter"], converterParameter: "u")),
                                WithBinding(
                                    new StackLayout
                                    {
                                        HorizontalOptions = LayoutOptions.FillAndExpand,
                                        Children =
                                        {
                                            // AWAITING - RSVP - Tag
                                            WithBinding(
                                                new StackLayout
                                                {
                                                    Children =
                                                    {
                                                        WithBinding(
                                                            new Frame
                                                            {
                                                                HorizontalOptions = LayoutOptions.Start,
                                                                Style = (Style)Application.Current.Resources["AwaitingRSVPFrame"],
                                                                CornerRadius = 5,
                                                                Content = WithBinding(
                                                                    new Label
                                                                    {
                                                                        Style = (Style)Application.Current.Resources["RSVPLabel"]
                                                                    },
                                                                    Label.TextProperty,
                                                                    Localised("HomePage_AwaitingRsvp"))
                                                            },
                                                            VisualElement.IsVisibleProperty,
                                                            new Binding("RsvpAcceptDate", converter: new InverseNullToBoolConverter()))
                                                    }
                                                },
                                                VisualElement.IsVisibleProperty,
                                                new Binding("RsvpRejectDate", converter: new InverseNullToBoolConverter())),
                                            // ACCEPTED / REJECTED - RSVP - Tags
                                            WithBinding(
                                                new StackLayout
                                                {
                                                    HorizontalOptions = LayoutOptions.End,
                                                    Children =
                                                    {
                                                        WithBinding(
                                                            new Frame
                                                            {
                                                                HorizontalOptions = LayoutOptions.End,
                                                                Style = (Style)Application.Current.Resources["AcceptedRSVPFrame"],
                                                                CornerRadius = 5,
                                                                Content = WithBinding(
                                                                    new Label
                                                                    {
                                                                        Style = (Style)Application.Current.Resources["RSVPLabel"]
                                                                    },
                                                                    Label.TextProperty,
                                                                    Localised("HomePage_AcceptedRSVP"))
                                                            },
                                                            VisualElement.IsVisibleProperty,
                                                            new Binding("RsvpAcceptDate", converter: new NullToBoolConverter())),
                                                        WithBinding(
                                                            new Frame
                                                            {
                                                                HorizontalOptions = LayoutOptions.End,
                                                                Style = (Style)Application.Current.Resources["RejectedRSVPFrame"],
                                                                CornerRadius = 5,
                                                                Content = WithBinding(
                                                                    new Label
                                                                    {
                                                                        Style = (Style)Application.Current.Resources["RSVPLabel"]
                                                                    },
                                                                    Label.TextProperty,
                                                                    Localised("HomePage_RejectedRSVP"))
                                                            },
                                                            VisualElement.IsVisibleProperty,
                                                            new Binding("RsvpRejectDate", converter: new NullToBoolConverter()))
                                                    }
                                                },
                                                VisualElement.IsVisibleProperty,
                                                new Binding("RsvpMode", converter: new RsvpModeBoolConverter(), converterParameter: RsvpModeType.Required)),
                                            WithBinding(
                                                new StackLayout
                                                {
                                                    HorizontalOptions = LayoutOptions.End,
                                                    Children =
                                                    {
                                                        WithBinding(
                                                            new Frame
                                                            {
                                                                HorizontalOptions = LayoutOptions.End,
                                                                Style = (Style)Application.Current.Resources["AcceptedRSVPFrame"],
                                                                CornerRadius = 5,
                                                                Content = WithBinding(
                                                                    new Label
                                                                    {
                                                                        Style = (Style)Application.Current.Resources["RSVPLabel"]
                                                                    },
                                                                    Label.TextProperty,
                                                                    Localised("HomePage_AcceptedRSVP"))
                                                            },
                                                            VisualElement.IsVisibleProperty,
                                                            new Binding("RsvpAcceptDate", converter: new NullToBoolConverter())),
                                                        WithBinding(
                                                            new Frame
                                                            {
                                                                HorizontalOptions = LayoutOptions.End,
                                                                Style = (Style)Application.Current.Resources["RejectedRSVPFrame"],
                                                                CornerRadius = 5,
                                                                Content = WithBinding(
                                                                    new Label
                                                                    {
                                                                        Style = (Style)Application.Current.Resources["RSVPLabel"]
                                                                    },
                                                                    Label.TextProperty,
                                                                    Localised("HomePage_RejectedRSVP"))
                                                            },
                                                            VisualElement.IsVisibleProperty,
                                                            new Binding("RsvpRejectDate", converter: new NullToBoolConverter()))
                                                    }
                                                },
                                                VisualElement.IsVisibleProperty,
                                                new Binding("RsvpMode", converter: new RsvpModeBoolConverter(), converterParameter: RsvpModeType.Optional))
                                        }
                                    },
                                    VisualElement.IsVisibleProperty,
                                    new Binding("RsvpMode", converter: new RsvpModeInverseBoolConverter(), converterParameter: RsvpModeType.None))
                            }
                        },
                        WithBinding(
                            new StackLayout
                            {
                                Orientation = StackOrientation.Horizontal,
                                Children =
                                {
                                    WithDynamicResource(
                                        new SOLVORO.Mobile.Core.Controls.FontAwesomeLabel
                                        {
                                            Text = Controls.FontAwesomeIcon.FAMapMarkerAlt,
                                            HorizontalOptions = LayoutOptions.Center,
                                            Weight = Controls.FontAwesomeLabel.FontAwesomeWeight.Solid,
                                            VerticalOptions = LayoutOptions.Center,
                                            FontSize = 10,
                                            MaxLines = 5
                                        },
                                        Label.TextColorProperty,
                                        "DashboardWidgetHeadingColor"),
                                    // Center (Location)
                                    WithBinding(
                                        new Label
                                        {
                                            Style = (Style)Application.Current.Resources["EventLocationLabelStyle"],
                                            MaxLines = 2
                                        },
                                        Label.TextProperty,
                                        new Binding("Location", converter: (IValueConverter)Application.Current.Resources["StringCaseConverter"], converterParameter: "u"))
                                }
                            },
                            VisualElement.IsVisibleProperty,
                            new Binding("IsShowLocation")),
                        // Center (Description)
                        WithBinding(
                            new Label
                            {
                                Style = (Style)Application.Current.Resources["TravelArrangementDetailLabelStyle"],
                                Opacity = 0.8,
                                MaxLines = 5
                            },
                            Label.TextProperty,
                            new Binding("Description"))
                    }
                };
                // The background is set as a dynamic resource, not a fixed colour. A change to the
                // DashboardWidgetBackgroundColor entry then repaints cards that already exist. It
                // must stay after the initializer because the layout only exists once the
                // initializer has run.
                backgroundStackLayout.SetDynamicResource(BackgroundColorProperty, "DashboardWidgetBackgroundColor");

                // This root layout is the cell's whole content. Its binding context comes from the
                // list item, so no binding context is set here.
                return backgroundStackLayout;
            });
        }

        /// <summary>
        /// Applies a binding and returns the same instance. This lets a bound view be written
        /// inline inside a Children or Content initializer. Bindings can be stacked by nesting
        /// calls, as the RSVP frames do for Content and IsVisible.
        /// </summary>
        private static T WithBinding<T>(T bindable, BindableProperty property, BindingBase binding) where T : BindableObject
        {
            // The binding's source is resolved later from the element's binding context. A wrong
            // path here only shows up at runtime as an unset property.
            bindable.SetBinding(property, binding);
            // Returns the argument itself, not a copy, so the caller's object initializer values
            // stay on the element that is added to the tree.
            return bindable;
        }

        /// <summary>
        /// Same chaining pattern as WithBinding, but it links the property to a resource key. The
        /// key is looked up through the element's parents and application resources and updates
        /// when that entry changes. A missing key leaves the property at its default and does not
        /// throw.
        /// </summary>
        private static T WithDynamicResource<T>(T element, BindableProperty property, string key) where T : Element
        {
            // The key lookup happens once the element is in a tree that can reach the resources.
            // Calling this before the element is added to its parent is therefore fine.
            element.SetDynamicResource(property, key);
            // Returning the same element allows WithDynamicResource(WithBinding(...)) nesting, so
            // one view can carry both a binding and a resource-backed colour.
            return element;
        }

        /// <summary>
        /// Turns a localisation key into a binding, so RSVP tag text comes from the same source the
        /// XAML markup extension uses. Each call returns a new binding, which matters because a
        /// binding instance should not be applied to several targets.
        /// </summary>
        private static BindingBase Localised(string key)
        {
            // ProvideValue is called with a null service provider, so this only works while
            // CustomLocalisationExtension builds its binding without using the provider.
            return new CustomLocalisationExtension { Text = key }.ProvideValue(null);
        }
    }
}
