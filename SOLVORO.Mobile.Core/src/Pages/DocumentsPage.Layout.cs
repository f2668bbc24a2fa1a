/*
 * Builds the documents page in code and binds its views to the page's binding context.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using SOLVORO.Mobile.Core.Controls;
using SOLVORO.Mobile.Core.Effects;
using SOLVORO.Mobile.Core.Extensions;

namespace SOLVORO.Mobile.Core.Pages {
	public partial class DocumentsPage : ContentPage {

	    /// <summary>
	    /// Grid children added later draw on top, so the loading view covers the list.
	    /// </summary>
	    void InitializeComponent() {
	        var appResources = Application.Current.Resources;

	        var titleView = new CustomTitleView ();
	        Title = titleView;

	        var resources = new ResourceDictionary ();
	        this.Resources = resources;

	        var contentNameLabelStyle = new Style (typeof (Label)) {
	            BasedOn = (Style)appResources["BoldLabelStyle"]
	        };
	        contentNameLabelStyle.Setters.Add (new Setter {
	            Property = Label.TextColorProperty,
	            Value = new DynamicResource ("DashboardWidgetTextColor")
	        });
	        contentNameLabelStyle.Setters.Add (new Setter {
	            Property = Label.FontSizeProperty,
	            Value = appResources["MediumSize"]
	        });
	        resources.Add ("ContentNameLabelStyle", contentNameLabelStyle);

	        var contentDescriptionLabelStyle = new Style (typeof (Label)) {
	            BasedOn = (Style)appResources["RegularLabelStyle"]
	        };
	        contentDescriptionLabelStyle.Setters.Add (new Setter {
	            Property = Label.TextColorProperty,
	            Value = new DynamicResource ("DashboardWidgetTextColor")
	        });
	        contentDescriptionLabelStyle.Setters.Add (new Setter {
	            Property = Label.FontSizeProperty,
	            Value = appResources["MidMediumSize"]
	        });
	        contentDescriptionLabelStyle.Setters.Add (new Setter {
	            Property = NumberOfLinesEffect.ApplyNumberOfLinesProperty,
	            Value = false
	        });
	        contentDescriptionLabelStyle.Setters.Add (new Setter {
	            Property = Label.LineBreakModeProperty,
	            Value = LineBreakMode.WordWrap
	        });
	        resources.Add ("ContentDescriptionLabelStyle", contentDescriptionLabelStyle);

	        var notUploadedLoader = new NotUploadedTemplateLoader { root = this };
	        var notUploadedTemplate = new DataTemplate (notUploadedLoader.LoadDataTemplate);
	        notUploadedLoader.parentValues = new object [] { notUploadedTemplate, resources, this };
	        resources.Add ("NotUploadedTemplate", notUploadedTemplate);

	        var uploadedLoader = new UploadedTemplateLoader { root = this };
	        var uploadedTemplate = new DataTemplate (uploadedLoader.LoadDataTemplate);
	        uploadedLoader.parentValues = new object [] { uploadedTemplate, resources, this };
	        resources.Add ("UploadedTemplate", uploadedTemplate);

	        this.SetBinding (Page.TitleProperty, new Binding ("Title",
	            converter: (IValueConverter)appResources["StringCaseConverter"],
	            converterParameter: "u"));
	        NavigationPage.SetHasBackButton (this, false);

	        titleView.SetBinding (CustomTitleView.TitleProperty, new Binding ("Title",
	            converter: (IValueConverter)appResources["StringCaseConverter"],
	            converterParameter: "u"));
	        titleView.SetBinding (CustomTitleView.ViewModelProperty, new Binding ("."));
	        NavigationPage.SetTitleView (this, titleView);

	        var rootGrid = new Grid ();
	        rootGrid.SetDynamicResource (VisualElement.BackgroundColorProperty, "DashboardBackgroundColor");

	        var image = new Image ();
	        image.SetBinding (Image.SourceProperty, new Binding ("BackgroundImage"));
	        image.Aspect = Aspect.AspectFill;
	        rootGrid.Children.Add (image);

	        var contentGrid = new Grid {
	            BackgroundColor = Color.Transparent,
	            Padding = new Thickness (10d, 10d, 10d, 0d)
	        };
	        var contentLayout = new StackLayout ();

	        var listView = new ListView (ListViewCachingStrategy.RecycleElement);
	        listView.SetBinding (ListView.ItemsSourceProperty, new Binding ("MyDocuments"));
	        listView.SetBinding (VisualElement.IsVisibleProperty, new Binding ("MyDocuments",
	            converter: (IValueConverter)appResources["NullToBoolConverter"]));
	        listView.SetBinding (ListView.SelectedItemProperty, new Binding ("SelectedItem", BindingMode.TwoWay));
	        listView.HasUnevenRows = true;
	        listView.SeparatorVisibility = SeparatorVisibility.None;
	        listView.BackgroundColor = Color.Transparent;
	        listView.SetBinding (ListView.IsRefreshingProperty, new Binding ("IsBusy", BindingMode.OneWay));

	        var documentLoader = new DocumentTemplateLoader { root = this };
	        var documentTemplate = new DataTemplate (documentLoader.LoadDataTemplate);
	        documentLoader.parentValues = new object [] { documentTemplate, listView, contentLayout, contentGrid, rootGrid, this };
	        listView.ItemTemplate = documentTemplate;
	        contentLayout.Children.Add (listView);

	        var noDocumentsLayout = new StackLayout {
	            HorizontalOptions = LayoutOptions.CenterAndExpand,
	            VerticalOptions = LayoutOptions.CenterAndExpand,
	            Orientation = StackOrientation.Vertical,
	            Spacing = 10d
	        };
	        noDocumentsLayout.SetBinding (VisualElement.IsVisibleProperty, new Binding ("MyDocuments",
	            converter: (IValueConverter)appResources["InverseNullToBoolConverter"]));

	        var frame = new Frame {
	            CornerRadius = 70f,
	            HorizontalOptions = LayoutOptions.Center,
	            VerticalOptions = LayoutOptions.Center
	        };
	        frame.SetDynamicResource (VisualElement.BackgroundColorProperty, "DashboardWidgetBackgroundColor");
	        frame.HasShadow = false;
	        frame.WidthRequest = 100d;
	        frame.HeightRequest = 100d;

	        var awesomeIcon = new FontAwesomeLabel ();
	        awesomeIcon.Text = FontAwesomeIcon.FAFolderOpen;
	        awesomeIcon.SetValue (FontAwesomeLabel.WeightProperty, FontAwesomeLabel.FontAwesomeWeight.Solid);
	        awesomeIcon.VerticalOptions = LayoutOptions.Center;
	        awesomeIcon.HorizontalTextAlignment = TextAlignment.Center;
	        awesomeIcon.FontSize = 80d;
	        awesomeIcon.Margin = new Thickness (8d, 0d, 0d, 0d);
	        awesomeIcon.SetDynamicResource (Label.TextColorProperty, "DashboardWidgetIconColor");
	        frame.Content = awesomeIcon;
	        noDocumentsLayout.Children.Add (frame);

	        var label = new Label ();
	        label.SetBinding (Label.TextProperty, new CustomLocalisationExtension {
	            Text = "DocumentsPage_NoDocuments"
	        }.ProvideValue (null));
	        label.SetDynamicResource (Label.FontFamilyProperty, "FontFamily");
	        label.SetDynamicResource (Label.TextColorProperty, "DashboardWidgetHeadingColor");
	        label.HorizontalTextAlignment = TextAlignment.Center;
	        noDocumentsLayout.Children.Add (label);

	        contentLayout.Children.Add (noDocumentsLayout);
	        contentLayout.Children.Add ((View)notUploadedTemplate.CreateContent ());
	        contentGrid.Children.Add (contentLayout);
	        rootGrid.Children.Add (contentGrid);

	        var loadingView = new LoadingView ();
	        loadingView.SetBinding (BindableObject.BindingContextProperty, new Binding ("."));
	        rootGrid.Children.Add (loadingView);

	        this.Content = rootGrid;
	    }
	}
}
