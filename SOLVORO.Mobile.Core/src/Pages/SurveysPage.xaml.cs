// ReSharper disable once CheckNamespace
using System.Collections.Generic;
using SOLVORO.Mobile.Core.Controls;
using SOLVORO.Mobile.Core.DataTemplates;
using SOLVORO.Mobile.Core.Effects;
using SOLVORO.Mobile.Core.Extensions;
using Lottie.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace SOLVORO.Mobile.Core.Pages
{

	public partial class SurveysPage : ContentPage
	{

		/// <summary>
		/// Builds the page in code.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new ResourceDictionary();
			var titleView = new CustomTitleView();

			SurveysPageName = this;
			Title = titleView;
			successAnimation = new AnimationView();
			Resources = resources;

			var contentNameLabelStyle = new Style(typeof(Label))
			{
				BasedOn = (Style)LookupStaticResource("BoldLabelStyle")
			};
			contentNameLabelStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.White });
			contentNameLabelStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = LookupStaticResource("LargerSize") });
			resources.Add("ContentNameLabelStyle", contentNameLabelStyle);

			var optionLabelStyle = new Style(typeof(Label))
			{
				BasedOn = (Style)LookupStaticResource("BoldLabelStyle")
			};
			optionLabelStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = new DynamicResource("DashboardWidgetTextColor") });
			optionLabelStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = LookupStaticResource("MidMediumSize") });
			optionLabelStyle.Setters.Add(new Setter { Property = NumberOfLinesEffect.ApplyNumberOfLinesProperty, Value = false });
			optionLabelStyle.Setters.Add(new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.WordWrap });
			resources.Add("OptionLabelStyle", optionLabelStyle);

			var questionStyle = new Style(typeof(Label))
			{
				BasedOn = (Style)LookupStaticResource("BoldLabelStyle")
			};
			questionStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = new DynamicResource("DashboardWidgetTextColor") });
			questionStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = LookupStaticResource("MidMediumSize") });
			questionStyle.Setters.Add(new Setter { Property = NumberOfLinesEffect.ApplyNumberOfLinesProperty, Value = false });
			questionStyle.Setters.Add(new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.WordWrap });
			resources.Add("QuestionStyle", questionStyle);

			var instructionStyle = new Style(typeof(Label))
			{
				BasedOn = (Style)LookupStaticResource("RegularLabelStyle")
			};
			instructionStyle.Setters.Add(new Setter { Property = NumberOfLinesEffect.ApplyNumberOfLinesProperty, Value = false });
			instructionStyle.Setters.Add(new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.WordWrap });
			instructionStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = new DynamicResource("DashboardWidgetHeadingColor") });
			instructionStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = LookupStaticResource("SemiMediumSize") });
			resources.Add("InstructionStyle", instructionStyle);

			var radioButtonTemplate = new ControlTemplate();
			var radioButtonTemplateLoader = new RadioButtonTemplateLoader { parentValues = new object[] { radioButtonTemplate, resources, this }, root = this };
			((IDataTemplate)radioButtonTemplate).LoadTemplate = radioButtonTemplateLoader.LoadDataTemplate;
			resources.Add("RadioButtonTemplate", radioButtonTemplate);

			var radioButtonStyle = new Style(typeof(RadioButton));
			radioButtonStyle.Setters.Add(new Setter { Property = TemplatedView.ControlTemplateProperty, Value = new DynamicResource("RadioButtonTemplate") });
			resources.Add(radioButtonStyle);

			var multipleChoiceTemplate = new DataTemplate();
			var multipleChoiceLoader = new MultipleChoiceTemplateLoader { parentValues = new object[] { multipleChoiceTemplate, resources, this }, root = this };
			((IDataTemplate)multipleChoiceTemplate).LoadTemplate = multipleChoiceLoader.LoadDataTemplate;
			resources.Add("MultipleChoiceQuestion", multipleChoiceTemplate);

			var singleChoiceTemplate = new DataTemplate();
			var singleChoiceLoader = new SingleChoiceTemplateLoader { parentValues = new object[] { singleChoiceTemplate, resources, this }, root = this };
			((IDataTemplate)singleChoiceTemplate).LoadTemplate = singleChoiceLoader.LoadDataTemplate;
			resources.Add("SingleChoiceQuestion", singleChoiceTemplate);

			var freeTextTemplate = new DataTemplate();
			var freeTextLoader = new FreeTextTemplateLoader { parentValues = new object[] { freeTextTemplate, resources, this }, root = this };
			((IDataTemplate)freeTextTemplate).LoadTemplate = freeTextLoader.LoadDataTemplate;
			resources.Add("FreeTextQuestion", freeTextTemplate);

			var starRatingTemplate = new DataTemplate();
			var starRatingLoader = new StarRatingTemplateLoader { parentValues = new object[] { starRatingTemplate, resources, this }, root = this };
			((IDataTemplate)starRatingTemplate).LoadTemplate = starRatingLoader.LoadDataTemplate;
			resources.Add("StarRatingQuestion", starRatingTemplate);

			var netPromoterTemplate = new DataTemplate();
			var netPromoterLoader = new NetPromoterTemplateLoader { parentValues = new object[] { netPromoterTemplate, resources, this }, root = this };
			((IDataTemplate)netPromoterTemplate).LoadTemplate = netPromoterLoader.LoadDataTemplate;
			resources.Add("NetPromoterScore", netPromoterTemplate);

			var netPromoterRadioButtonTemplate = new DataTemplate();
			var netPromoterRadioButtonLoader = new ScoreTemplateLoader { parentValues = new object[] { netPromoterRadioButtonTemplate, resources, this }, root = this };
			((IDataTemplate)netPromoterRadioButtonTemplate).LoadTemplate = netPromoterRadioButtonLoader.LoadDataTemplate;
			resources.Add("NetPromoterRadioButton", netPromoterRadioButtonTemplate);

			var questionOptionTemplateSelector = new QuestionOptionTemplateSelector
			{
				StarRatingTemplate = starRatingTemplate,
				MultipleChoiceTemplate = multipleChoiceTemplate,
				SingleChoiceTemplate = singleChoiceTemplate,
				FreeTextTemplate = freeTextTemplate,
				NetPromoterTemplate = netPromoterTemplate
			};
			resources.Add("QuestionOptionTemplateSelector", questionOptionTemplateSelector);

			SetBinding(Page.TitleProperty, new Binding("Title", converter: (IValueConverter)LookupStaticResource("StringCaseConverter"), converterParameter: "u"));
			NavigationPage.SetHasBackButton(this, false);

			titleView.SetBinding(CustomTitleView.TitleProperty, new Binding("Title", converter: (IValueConverter)LookupStaticResource("StringCaseConverter"), converterParameter: "u"));
			titleView.SetBinding(CustomTitleView.ViewModelProperty, new Binding("."));
			NavigationPage.SetTitleView(this, titleView);
			Resources = resources;

			var rootGrid = new Grid();
			rootGrid.SetDynamicResource(VisualElement.BackgroundColorProperty, "DashboardBackgroundColor");

			var backgroundImage = new Image { Aspect = Aspect.AspectFill };
			backgroundImage.SetBinding(Image.SourceProperty, new Binding("BackgroundImage"));
			rootGrid.Children.Add(backgroundImage);

			var contentGrid = new Grid { BackgroundColor = Color.Transparent };
			contentGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsBusy", converter: (IValueConverter)LookupStaticResource("InverseBoolConverter")));

			var questionsLayout = new StackLayout { Margin = new Thickness(10) };
			questionsLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsComplete", converter: (IValueConverter)LookupStaticResource("InverseBoolConverter")));

			var questionsList = new ListView(ListViewCachingStrategy.RetainElement);
			questionsList.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsBusy", converter: (IValueConverter)LookupStaticResource("InverseBoolConverter")));
			questionsList.SetBinding(ListView.ItemsSourceProperty, new Binding("Questions"));
			questionsList.ItemTemplate = questionOptionTemplateSelector;
			questionsList.HasUnevenRows = true;
			questionsList.SelectionMode = ListViewSelectionMode.None;
			questionsList.BackgroundColor = Color.Transparent;

			var headerLayout = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				Padding = new Thickness(10)
			};
			var instructionsLabel = new Label { Style = instructionStyle };
			instructionsLabel.SetBinding(Label.TextProperty, new Binding("BindingContext.Content.Instructions", source: this));
			headerLayout.Children.Add(instructionsLabel);
			questionsList.Header = headerLayout;

			var footerLayout = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				Padding = new Thickness(10),
				HorizontalOptions = LayoutOptions.FillAndExpand
			};
			var submitButton = new Button { HorizontalOptions = LayoutOptions.FillAndExpand };
			submitButton.SetBinding(Button.CommandProperty, new Binding("SubmitCommand"));
			var submitText = new CustomLocalisationExtension { Text = "SurveyPage_SumbitButton" };
			submitButton.SetBinding(Button.TextProperty, ((IMarkupExtension<BindingBase>)submitText).ProvideValue(null));
			submitButton.Style = (Style)LookupStaticResource("ButtonStyle");
			footerLayout.Children.Add(submitButton);
			questionsList.Footer = footerLayout;

			questionsLayout.Children.Add(questionsList);
			contentGrid.Children.Add(questionsLayout);

			var completeLayout = new StackLayout
			{
				Margin = new Thickness(10),
				Padding = new Thickness(10)
			};
			completeLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsComplete"));
			completeLayout.SetDynamicResource(VisualElement.BackgroundColorProperty, "DashboardWidgetBackgroundColor");

			var thankYouLayout = new StackLayout
			{
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalOptions = LayoutOptions.CenterAndExpand
			};
			successAnimation.Animation = "animation/check.json";
			successAnimation.HeightRequest = 90d;
			successAnimation.WidthRequest = 90d;
			successAnimation.Speed = 1f;
			successAnimation.AutoPlay = false;
			successAnimation.VerticalOptions = LayoutOptions.FillAndExpand;
			successAnimation.HorizontalOptions = LayoutOptions.FillAndExpand;
			thankYouLayout.Children.Add(successAnimation);

			var thankYouLabel = new Label { HorizontalTextAlignment = TextAlignment.Center };
			thankYouLabel.SetBinding(Label.TextProperty, new Binding("Content.ThankYouMessage"));
			thankYouLabel.Style = questionStyle;
			thankYouLayout.Children.Add(thankYouLabel);

			completeLayout.Children.Add(thankYouLayout);
			contentGrid.Children.Add(completeLayout);
			rootGrid.Children.Add(contentGrid);

			var loadingView = new LoadingView();
			loadingView.SetBinding(BindableObject.BindingContextProperty, new Binding("."));
			rootGrid.Children.Add(loadingView);

			Content = rootGrid;
		}

		/// <summary>
		/// Looks up a key in the page's own resources first, then the application's; a missing key
		/// throws KeyNotFoundException rather than returning null.
		/// </summary>
		private object LookupStaticResource(string key)
		{
			// The page's own dictionary wins, so a key added there overrides one with the same
			// name in the application; keys not yet added during InitializeComponent fall through.
			if (Resources != null && Resources.TryGetValue(key, out var value))
				return value;
			// With no current application, the lookup skips to the throw instead of failing on a
			// null reference.
			if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
				return value;
			// A missing key never yields null, so callers' casts never see one.
			throw new KeyNotFoundException($"StaticResource not found for key {key}");
		}
	}
}
