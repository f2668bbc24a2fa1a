/*
 * Builds the page in code: a non-selecting CollectionView of party guests, each row built by
 * PartyGuestTemplateLoader from the list and the page, a check-in button bound to CheckinCommand,
 * and a LoadingView overlay.
 */
namespace SOLVORO.Mobile.Core.Pages.HostCheckin {
    using SOLVORO.Mobile.Core.Controls;
    using SOLVORO.Mobile.Core.Extensions;
    using SOLVORO.Mobile.Core.ViewModels;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    /// <summary>
    /// HostGroupCheckinPage's layout, built in code: the party's guests as rows (a tick, name and
    /// e-mail; a tap selects or unselects) and the button that checks the
    /// selected ones in.
    /// </summary>
    public partial class HostGroupCheckinPage {
        private void InitializeComponent() {
            this.SetBinding(TitleProperty, nameof(HostGroupCheckinViewModel.Title));
            this.SetDynamicResource(BackgroundColorProperty, "DashboardBackgroundColor");

            CollectionView partyGuests = new CollectionView { SelectionMode = SelectionMode.None, VerticalOptions = LayoutOptions.FillAndExpand };
            partyGuests.ItemTemplate = new DataTemplate(() => new PartyGuestTemplateLoader { root = this, parentValues = new object[] { partyGuests, this } }.LoadDataTemplate());
            partyGuests.SetBinding(ItemsView.ItemsSourceProperty, nameof(HostGroupCheckinViewModel.PartyGuests));

            Button checkin = new Button { Margin = new Thickness(20) };
            checkin.Style = Application.Current.Resources.TryGetValue("ButtonStyle", out object style) ? (Style)style : null;
            checkin.SetBinding(Button.TextProperty, new CustomLocalisationExtension { Text = "HostGroupCheckinPage_CheckIn" }.ProvideValue(null));
            checkin.SetBinding(Button.CommandProperty, nameof(HostGroupCheckinViewModel.CheckinCommand));

            StackLayout layout = new StackLayout();
            layout.Children.Add(partyGuests);
            layout.Children.Add(checkin);

            Grid grid = new Grid();
            grid.Children.Add(layout);
            LoadingView loadingView = new LoadingView();
            loadingView.SetBinding(BindingContextProperty, new Binding("."));
            grid.Children.Add(loadingView);
            Content = grid;
        }

        private sealed partial class PartyGuestTemplateLoader {
            internal object[] parentValues;
            internal object root;
        }
    }
}
