/*
 * Builds, in code, the list cell for a multiple-choice survey question. The cell holds a padded
 * card with a tappable question label, an instruction label, a row shown only for required
 * questions, and a bindable stack of options. Each element binds to properties of the cell's
 * binding context. Styles and colours are looked up in the root element's resources first, then in
 * the application's. The option rows come from a nested loader that gets this loader's parent
 * chain and the same root, so it resolves resources the same way.
 */
using System;
using SOLVORO.Mobile.Core.Controls;
using SOLVORO.Mobile.Core.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace SOLVORO.Mobile.Core.Pages
{
    public partial class SurveysPage : Xamarin.Forms.ContentPage
    {
        private sealed partial class MultipleChoiceTemplateLoader
        {
            internal object LoadDataTemplate()
            {
                // The cell is what the template returns. Its View is set only at the end, once the
                // card is fully built.
                var cell = new ViewCell();

                var card = new StackLayout
                {
                    Orientation = StackOrientation.Vertical
                };
                // This is set as a dynamic resource, so the background follows later changes to
                // that key. The styles and colours read through GetResource are fetched only once.
                card.SetDynamicResource(VisualElement.BackgroundColorProperty, "DashboardWidgetBackgroundColor");
                card.Padding = new Thickness(10d);
                card.Margin = new Thickness(10d);

                var questionLabel = new Label();
                questionLabel.SetBinding(Label.TextProperty, "Question");
                questionLabel.Style = (Style)GetResource("QuestionStyle");
                var questionTap = new TapGestureRecognizer();
                // Tapping the question runs the bound command. No command parameter is set.
                questionTap.SetBinding(TapGestureRecognizer.CommandProperty, "OpenLinkUriInBrowserCommand");
                questionLabel.GestureRecognizers.Add(questionTap);
                card.Children.Add(questionLabel);

                var instructionLabel = new Label();
                instructionLabel.SetBinding(Label.TextProperty, "Instruction");
                instructionLabel.Style = (Style)GetResource("InstructionStyle");
                card.Children.Add(instructionLabel);

                var requiredLayout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal
                };
                // The icon and text are both inside this row, so IsRequired hides or shows them
                // together.
                requiredLayout.SetBinding(VisualElement.IsVisibleProperty, "IsRequired");

                var requiredIcon = new FontAwesomeLabel();
                requiredIcon.SetValue(Label.TextProperty, FontAwesomeIcon.FAExclamationCircle);
                requiredIcon.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Center);
                requiredIcon.SetValue(FontAwesomeLabel.WeightProperty, FontAwesomeLabel.FontAwesomeWeight.Light);
                requiredIcon.SetValue(View.VerticalOptionsProperty, LayoutOptions.CenterAndExpand);
                requiredIcon.SetValue(Label.FontSizeProperty, 16d);
                requiredIcon.TextColor = (Color)GetResource("ErrorColor");
                requiredLayout.Children.Add(requiredIcon);

                var requiredLabel = new Label();
                var requiredText = new CustomLocalisationExtension { Text = "SurveysPage_Required" };
                // The localisation extension gives a binding rather than a fixed string, and is
                // called with a null service provider.
                requiredLabel.SetBinding(Label.TextProperty, ((IMarkupExtension<BindingBase>)requiredText).ProvideValue(null));
                requiredLabel.Style = (Style)GetResource("InstructionStyle");
                requiredLabel.TextColor = (Color)GetResource("ErrorColor");
                requiredLabel.HorizontalTextAlignment = TextAlignment.Start;
                requiredLabel.VerticalTextAlignment = TextAlignment.Center;
                requiredLayout.Children.Add(requiredLabel);

                card.Children.Add(requiredLayout);

                var optionsLayout = new StackLayout();
                optionsLayout.SetBinding(BindableLayout.ItemsSourceProperty, "Options");

                var optionTemplate = new DataTemplate();
                var optionLoader = new SurveysPage.MultipleChoiceTemplateLoader.OptionTemplateLoader();
                // The nested loader's parent chain starts with four new entries, innermost first:
                // option template, options layout, card, cell. This loader's own parentValues
                // follow at index 4 onward. For example, two existing parents give an array of
                // six, with the copied ones at indices 4 and 5.
                object[] optionParents = new object[parentValues.Length + 4];
                Array.Copy(parentValues, 0, optionParents, 4, parentValues.Length);
                optionParents[0] = optionTemplate;
                optionParents[1] = optionsLayout;
                optionParents[2] = card;
                optionParents[3] = cell;
                optionLoader.parentValues = optionParents;
                optionLoader.root = root;
                ((IDataTemplate)optionTemplate).LoadTemplate = new Func<object>(optionLoader.LoadDataTemplate);
                optionsLayout.SetValue(BindableLayout.ItemTemplateProperty, optionTemplate);
                card.Children.Add(optionsLayout);

                cell.View = card;
                return cell;
            }

            private object GetResource(string key)
            {
                // If the root is not a VisualElement or lacks the key, the application dictionary
                // is read through its indexer without a TryGetValue check.
                var rootResources = (root as VisualElement)?.Resources;
                if (rootResources != null && rootResources.TryGetValue(key, out var value))
                {
                    return value;
                }

                return Application.Current.Resources[key];
            }
        }
    }
}
