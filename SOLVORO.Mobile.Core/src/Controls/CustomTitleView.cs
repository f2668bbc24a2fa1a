/*
 * Builds a horizontal row whose first child is the title and whose later children are buttons for
 * the toolbar items. The title is either the branded label or a supplied TitleView. Setting Title
 * writes the label's text, setting TitleView swaps the first slot, and each item added to
 * ToolbarItems appends its own button.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Xamarin.Forms;

namespace SOLVORO.Mobile.Core.Controls
{
    /// <summary>
    /// A page's navigation-bar title: the Title text, or TitleView when one is given, followed by
    /// the ToolbarItems as buttons. ViewModel is the page's view model.
    /// </summary>
    public class CustomTitleView : ContentView
    {
        /// <summary>
        /// The callback writes straight into the label, so the text is kept while a TitleView
        /// replaces the label. It shows again once TitleView is cleared.
        /// </summary>
        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(nameof(Title), typeof(string), typeof(CustomTitleView), null,
                propertyChanged: (bindable, oldValue, newValue) => ((CustomTitleView)bindable)._titleLabel.Text = (string)newValue);

        public static readonly BindableProperty ViewModelProperty =
            BindableProperty.Create(nameof(ViewModel), typeof(object), typeof(CustomTitleView), null);

        public static readonly BindableProperty TitleViewProperty =
            BindableProperty.Create(nameof(TitleView), typeof(View), typeof(CustomTitleView), null,
                propertyChanged: (bindable, oldValue, newValue) => ((CustomTitleView)bindable).ShowTitle((View)newValue));

        /// <summary>
        /// defaultValueCreator gives each instance its own collection with the Add handler already
        /// wired, instead of one shared default. There is no setter, so callers fill this
        /// collection rather than replace it.
        /// </summary>
        public static readonly BindableProperty ToolbarItemsProperty =
            BindableProperty.Create(nameof(ToolbarItems), typeof(ObservableCollection<ToolbarItem>), typeof(CustomTitleView), null,
                defaultValueCreator: bindable => ((CustomTitleView)bindable).CreateToolbarItems());

        private readonly Label _titleLabel = new Label { VerticalTextAlignment = TextAlignment.Center };
        private readonly StackLayout _layout = new StackLayout { Orientation = StackOrientation.Horizontal };

        public CustomTitleView()
        {
            // Dynamic resources keep following their keys, so a later change to NavbarTextColor or
            // NavbarFontFamily, such as App.SetBranding makes, restyles the label without
            // rebuilding it.
            _titleLabel.SetDynamicResource(Label.TextColorProperty, "NavbarTextColor");
            _titleLabel.SetDynamicResource(Label.FontFamilyProperty, "NavbarFontFamily");
            _layout.Children.Add(_titleLabel);
            Content = _layout;
        }

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public object ViewModel
        {
            get => GetValue(ViewModelProperty);
            set => SetValue(ViewModelProperty, value);
        }

        public View TitleView
        {
            get => (View)GetValue(TitleViewProperty);
            set => SetValue(TitleViewProperty, value);
        }

        public ObservableCollection<ToolbarItem> ToolbarItems => (ObservableCollection<ToolbarItem>)GetValue(ToolbarItemsProperty);

        private void ShowTitle(View titleView)
        {
            // Slot zero always holds the title element: the constructor adds the label first, and
            // buttons are only ever appended. A null TitleView puts the label back.
            _layout.Children.RemoveAt(0);
            _layout.Children.Insert(0, titleView ?? _titleLabel);
        }

        /// <summary>
        /// The items of this title view; each one added shows as a button that activates it.
        /// </summary>
        private ObservableCollection<ToolbarItem> CreateToolbarItems()
        {
            var items = new ObservableCollection<ToolbarItem>();
            items.CollectionChanged += (sender, e) =>
            {
                // Only added items get a button. Buttons appear after the title, in the order
                // their items were added.
                if (e.Action != NotifyCollectionChangedAction.Add)
                    return;

                foreach (ToolbarItem item in e.NewItems)
                {
                    // The item is the button's binding context, so the Text binding follows later
                    // changes to the item's Text. The icon is copied only once, when the button is
                    // created.
                    var button = new Button { BindingContext = item, ImageSource = item.IconImageSource };
                    button.SetBinding(Button.TextProperty, nameof(ToolbarItem.Text));
                    // Activating through IMenuItemController triggers the item the same way a
                    // toolbar tap would. Handlers and commands attached to the ToolbarItem
                    // therefore run.
                    button.Clicked += (s, a) => ((IMenuItemController)item).Activate();
                    _layout.Children.Add(button);
                }
            };
            return items;
        }
    }
}
