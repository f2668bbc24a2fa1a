/*
 * Builds, in code, the list cell for one survey question, bound against whatever item the cell's
 * binding context holds. The cell is a card with the question text, an instruction line, a
 * "required" row and one view per answer option. Styles and colours come from
 * LookupStaticResource, which checks the page's resources before the application's. Each option
 * view comes from CreateOptionView, used as the item template.
 */
using SOLVORO.Mobile.Core.Controls;
using SOLVORO.Mobile.Core.Extensions;
using SOLVORO.Mobile.Core.ViewModels.Surveys;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SOLVORO.Mobile.Core.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SurveysPage : ContentPage
    {
        private object CreateQuestionCell()
        {
            var cell = new ViewCell();

            var cardLayout = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Padding = new Thickness(10d),
                Margin = new Thickness(10d)
            };
            // A dynamic resource re-reads the colour when the dictionary entry changes, unlike the
            // one-time static lookups used elsewhere in this method.
            cardLayout.SetDynamicResource(VisualElement.BackgroundColorProperty, "DashboardWidgetBackgroundColor");

            var questionLabel = new Label
            {
                Style = (Style)LookupStaticResource("QuestionStyle")
            };
            questionLabel.SetBinding(Label.TextProperty, new Binding("Question"));
            var questionTap = new TapGestureRecognizer();
            // The command is bound on the recognizer, which resolves it against the question item,
            // so tapping the question text runs that item's command.
            questionTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("OpenLinkUriInBrowserCommand"));
            questionLabel.GestureRecognizers.Add(questionTap);
            cardLayout.Children.Add(questionLabel);

            var instructionLabel = new Label
            {
                Style = (Style)LookupStaticResource("InstructionStyle")
            };
            instructionLabel.SetBinding(Label.TextProperty, new Binding("Instruction"));
            cardLayout.Children.Add(instructionLabel);

            var requiredLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal
            };
            // Binding visibility hides the icon and text together when IsRequired is false.
            requiredLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsRequired"));

            var requiredIcon = new FontAwesomeLabel
            {
                Text = FontAwesomeIcon.FAExclamationCircle,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                FontSize = 16d,
                TextColor = (Color)LookupStaticResource("ErrorColor")
            };
            requiredIcon.SetValue(FontAwesomeLabel.WeightProperty, FontAwesomeLabel.FontAwesomeWeight.Light);
            requiredLayout.Children.Add(requiredIcon);

            var requiredLabel = new Label
            {
                Style = (Style)LookupStaticResource("InstructionStyle"),
                TextColor = (Color)LookupStaticResource("ErrorColor"),
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Center
            };
            var requiredText = new CustomLocalisationExtension { Text = "SurveysPage_Required" };
            // The localisation extension yields a binding rather than a string, so the label text
            // follows language changes; ProvideValue is called here with no service provider.
            requiredLabel.SetBinding(Label.TextProperty, ((IMarkupExtension<BindingBase>)requiredText).ProvideValue(null));
            requiredLayout.Children.Add(requiredLabel);

            cardLayout.Children.Add(requiredLayout);

            var optionsLayout = new StackLayout();
            // One option view is created per element of Options and is rebuilt when the bound
            // collection changes.
            optionsLayout.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("Options"));
            BindableLayout.SetItemTemplate(optionsLayout, new DataTemplate(CreateOptionView));
            cardLayout.Children.Add(optionsLayout);

            cell.View = cardLayout;
            return cell;
        }

        private object LookupStaticResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            // A key missing from both dictionaries makes this indexer throw instead of returning
            // null.
            return Application.Current.Resources[key];
        }
    }
}
