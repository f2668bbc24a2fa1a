/*
 * Builds, in code, the list cell for a net-promoter survey question: a card that stacks the
 * question text, an instruction, a required-field warning and a list of radio-button score
 * options. Most bindings are paths relative to the cell's binding context, a survey question view
 * model. Styles come from page static resources and from application resources, so those keys must
 * exist when the cell is built.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SOLVORO.Mobile.Core.Pages
{
    public partial class SurveysPage : ContentPage
    {
        /// <summary>
        /// Each call builds a new view tree, so cells never share controls.
        /// </summary>
        object LoadDataTemplate()
        {
            var questionTapGesture = new TapGestureRecognizer();
            // Tapping the question text runs the view model's command for opening a link.
            questionTapGesture.SetBinding(TapGestureRecognizer.CommandProperty, nameof(Core.ViewModels.Surveys.SurveyQuestionViewModel.OpenLinkUriInBrowserCommand));

            var questionLabel = new Label
            {
                Style = (Style)LookupStaticResource("QuestionStyle"),
                GestureRecognizers =
                {
                    questionTapGesture
                }
            };
            questionLabel.SetBinding(Label.TextProperty, nameof(Core.ViewModels.Surveys.SurveyQuestionViewModel.Question));

            var instructionLabel = new Label
            {
                Style = (Style)LookupStaticResource("InstructionStyle"),
            };
            instructionLabel.SetBinding(Label.TextProperty, nameof(Core.ViewModels.Surveys.SurveyQuestionViewModel.Instruction));

            var requiredLabel = new Label
            {
                Style = (Style)LookupStaticResource("InstructionStyle"),
                TextColor = (Color)Application.Current.Resources["ErrorColor"],
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Center
            };
            var requiredText = new Core.Extensions.CustomLocalisationExtension
            {
                Text = "SurveysPage_Required"
            };
            // The localisation extension is asked directly for its binding, with no service
            // provider, so the label follows the localised text for the key.
            requiredLabel.SetBinding(Label.TextProperty, ((IMarkupExtension<BindingBase>)requiredText).ProvideValue(null));

            var requiredRow = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children =
                {
                    new Controls.FontAwesomeLabel
                    {
                        Text = Controls.FontAwesomeIcon.FAExclamationCircle,
                        HorizontalOptions = LayoutOptions.Center,
                        Weight = Controls.FontAwesomeLabel.FontAwesomeWeight.Light,
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        FontSize = 16,
                        TextColor = (Color)Application.Current.Resources["ErrorColor"]
                    },
                    requiredLabel
                }
            };
            // Binding visibility on the whole row hides the icon along with the text when the
            // question is optional.
            requiredRow.SetBinding(VisualElement.IsVisibleProperty, nameof(Core.ViewModels.Surveys.SurveyQuestionViewModel.IsRequired));

            var netPromoterOptions = new StackLayout();
            netPromoterOptions.SetBinding(BindableLayout.ItemsSourceProperty, nameof(Core.ViewModels.Surveys.SurveyQuestionViewModel.NetPromoterOptions));
            // As a dynamic resource, the option template follows later changes to the
            // "NetPromoterRadioButton" resource.
            netPromoterOptions.SetDynamicResource(BindableLayout.ItemTemplateProperty, "NetPromoterRadioButton");

            var questionCard = new StackLayout
            {
                Padding = new Thickness(10),
                Margin = new Thickness(10),
                VerticalOptions = LayoutOptions.Start,
                Children =
                {
                    questionLabel,
                    instructionLabel,
                    requiredRow,
                    netPromoterOptions
                }
            };
            questionCard.SetDynamicResource(VisualElement.BackgroundColorProperty, "DashboardWidgetBackgroundColor");
            // A group name per question keeps the radio buttons of different cards in separate
            // groups, so a choice in one card does not clear another.
            netPromoterOptions.SetBinding(RadioButtonGroup.GroupNameProperty, nameof(Core.ViewModels.Surveys.SurveyQuestionViewModel.ExternalReference));
            // The selected score is tied to the view model's StarRating property.
            netPromoterOptions.SetBinding(RadioButtonGroup.SelectedValueProperty, nameof(Core.ViewModels.Surveys.SurveyQuestionViewModel.StarRating));

            return new ViewCell
            {
                View = questionCard
            };
        }
    }
}
