using SOLVORO.Mobile.Core.Controls;
using SOLVORO.Mobile.Core.Extensions;
using Lottie.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SOLVORO.Mobile.Core.Pages
{
    /// <summary>
    /// The page's fields and the template loaders its InitializeComponent (.xaml.cs) names: the
    /// radio button look, a multiple-choice option, and the single-choice, free text, star rating
    /// and net promoter (built by SurveysPage.NetPromoterCell.cs) question cells with the score button.
    /// </summary>
    public partial class SurveysPage : ContentPage
    {
        private new CustomTitleView Title;
        private SurveysPage SurveysPageName;
        private AnimationView successAnimation;

        /// <summary>
        /// A question's card with its answer view below: the question (a tap opens its link), its
        /// instruction and the required mark, as the multiple-choice and net promoter cells show them.
        /// </summary>
        private ViewCell CreateQuestionCard(View answerView)
        {
            var questionTap = new TapGestureRecognizer();
            questionTap.SetBinding(TapGestureRecognizer.CommandProperty, "OpenLinkUriInBrowserCommand");
            var questionLabel = new Label { Style = (Style)LookupStaticResource("QuestionStyle") };
            questionLabel.SetBinding(Label.TextProperty, "Question");
            questionLabel.GestureRecognizers.Add(questionTap);

            var instructionLabel = new Label { Style = (Style)LookupStaticResource("InstructionStyle") };
            instructionLabel.SetBinding(Label.TextProperty, "Instruction");

            var requiredLabel = new Label
            {
                Style = (Style)LookupStaticResource("InstructionStyle"),
                TextColor = (Color)LookupStaticResource("ErrorColor"),
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Center
            };
            requiredLabel.SetBinding(Label.TextProperty, new CustomLocalisationExtension { Text = "SurveysPage_Required" }.ProvideValue(null));
            var requiredRow = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children =
                {
                    new FontAwesomeLabel
                    {
                        Text = FontAwesomeIcon.FAExclamationCircle,
                        HorizontalOptions = LayoutOptions.Center,
                        Weight = FontAwesomeLabel.FontAwesomeWeight.Light,
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        FontSize = 16,
                        TextColor = (Color)LookupStaticResource("ErrorColor")
                    },
                    requiredLabel
                }
            };
            requiredRow.SetBinding(VisualElement.IsVisibleProperty, "IsRequired");

            var card = new StackLayout
            {
                Padding = new Thickness(10),
                Margin = new Thickness(10),
                Children = { questionLabel, instructionLabel, requiredRow, answerView }
            };
            card.SetDynamicResource(VisualElement.BackgroundColorProperty, "DashboardWidgetBackgroundColor");
            return new ViewCell { View = card };
        }

        /// <summary>
        /// A layout of radio buttons forming the question's group (named by its ExternalReference),
        /// whose chosen value is the question's StarRating.
        /// </summary>
        private static StackLayout CreateRatingButtons(string itemsPath, StackOrientation orientation)
        {
            var buttons = new StackLayout { Orientation = orientation };
            buttons.SetBinding(BindableLayout.ItemsSourceProperty, itemsPath);
            buttons.SetDynamicResource(BindableLayout.ItemTemplateProperty, "NetPromoterRadioButton");
            buttons.SetBinding(RadioButtonGroup.GroupNameProperty, "ExternalReference");
            buttons.SetBinding(RadioButtonGroup.SelectedValueProperty, "StarRating");
            return buttons;
        }

        /// <summary>
        /// The look of every radio button on the page: a filled mark when checked, an open one
        /// otherwise, then the button's content as text.
        /// </summary>
        private sealed class RadioButtonTemplateLoader
        {
            internal object[] parentValues;
            internal object root;

            internal object LoadDataTemplate()
            {
                var page = (SurveysPage)root;
                var checkedMark = new FontAwesomeLabel { Text = FontAwesomeIcon.FACircle, FontSize = 16, VerticalOptions = LayoutOptions.Center };
                checkedMark.SetDynamicResource(Label.TextColorProperty, "DashboardWidgetIconColor");
                checkedMark.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsChecked", source: RelativeBindingSource.TemplatedParent));

                var uncheckedMark = new FontAwesomeLabel { Text = FontAwesomeIcon.FACircle, Weight = FontAwesomeLabel.FontAwesomeWeight.Light, FontSize = 16, VerticalOptions = LayoutOptions.Center };
                uncheckedMark.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsChecked", converter: (IValueConverter)page.LookupStaticResource("InverseBoolConverter"), source: RelativeBindingSource.TemplatedParent));

                var text = new Label { Style = (Style)page.LookupStaticResource("OptionLabelStyle"), VerticalTextAlignment = TextAlignment.Center };
                text.SetBinding(Label.TextProperty, new Binding("Content", source: RelativeBindingSource.TemplatedParent));

                return new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Padding = new Thickness(0, 5),
                    Children = { checkedMark, uncheckedMark, text }
                };
            }
        }

        private sealed partial class MultipleChoiceTemplateLoader
        {
            internal object[] parentValues;
            internal object root;

            /// <summary>
            /// A multiple-choice option: a box ticked when the option is chosen, and its answer.
            /// </summary>
            internal sealed class OptionTemplateLoader
            {
                internal object[] parentValues;
                internal object root;

                internal object LoadDataTemplate()
                {
                    var check = new CheckBox { VerticalOptions = LayoutOptions.Center };
                    check.SetDynamicResource(CheckBox.ColorProperty, "DashboardWidgetIconColor");
                    check.SetBinding(CheckBox.IsCheckedProperty, "IsSelected", BindingMode.TwoWay);

                    var answer = new Label { Style = (Style)((SurveysPage)root).LookupStaticResource("OptionLabelStyle"), VerticalTextAlignment = TextAlignment.Center };
                    answer.SetBinding(Label.TextProperty, "Answer");

                    return new StackLayout
                    {
                        Orientation = StackOrientation.Horizontal,
                        Children = { check, answer }
                    };
                }
            }
        }

        /// <summary>
        /// A single-choice question: its options as one group of radio buttons.
        /// </summary>
        private sealed class SingleChoiceTemplateLoader
        {
            internal object[] parentValues;
            internal object root;

            internal object LoadDataTemplate()
            {
                var options = new StackLayout();
                options.SetBinding(BindableLayout.ItemsSourceProperty, "Options");
                options.SetBinding(RadioButtonGroup.GroupNameProperty, "ExternalReference");
                BindableLayout.SetItemTemplate(options, new DataTemplate(() =>
                {
                    var option = new RadioButton();
                    option.SetBinding(RadioButton.ContentProperty, "Answer");
                    option.SetBinding(RadioButton.ValueProperty, "ExternalReference");
                    option.SetBinding(RadioButton.IsCheckedProperty, "IsSelected", BindingMode.TwoWay);
                    return option;
                }));
                return ((SurveysPage)root).CreateQuestionCard(options);
            }
        }

        /// <summary>
        /// A free-text question: a box to write the answer in.
        /// </summary>
        private sealed class FreeTextTemplateLoader
        {
            internal object[] parentValues;
            internal object root;

            internal object LoadDataTemplate()
            {
                var editor = new Editor
                {
                    HeightRequest = 70,
                    BackgroundColor = Color.Transparent,
                    TextColor = Color.Black
                };
                editor.SetDynamicResource(Editor.FontFamilyProperty, "FontFamily");
                editor.SetBinding(Editor.TextProperty, "Response", BindingMode.TwoWay);
                var box = new StackLayout { BackgroundColor = Color.White, Padding = new Thickness(5), Children = { editor } };
                return ((SurveysPage)root).CreateQuestionCard(box);
            }
        }

        /// <summary>
        /// A star rating question: one to five stars as a row of radio buttons.
        /// </summary>
        private sealed class StarRatingTemplateLoader
        {
            internal object[] parentValues;
            internal object root;

            internal object LoadDataTemplate()
            {
                return ((SurveysPage)root).CreateQuestionCard(CreateRatingButtons("StarRatingOptions", StackOrientation.Horizontal));
            }
        }

        /// <summary>
        /// A net promoter question; its cell is built by the page's LoadDataTemplate (SurveysPage.NetPromoterCell.cs).
        /// </summary>
        private sealed class NetPromoterTemplateLoader
        {
            internal object[] parentValues;
            internal object root;

            internal object LoadDataTemplate()
            {
                return ((SurveysPage)root).LoadDataTemplate();
            }
        }

        /// <summary>
        /// A score's radio button: the score is both its text and its value.
        /// </summary>
        private sealed class ScoreTemplateLoader
        {
            internal object[] parentValues;
            internal object root;

            internal object LoadDataTemplate()
            {
                var score = new RadioButton();
                score.SetBinding(RadioButton.ContentProperty, ".");
                score.SetBinding(RadioButton.ValueProperty, ".");
                return score;
            }
        }
    }
}
