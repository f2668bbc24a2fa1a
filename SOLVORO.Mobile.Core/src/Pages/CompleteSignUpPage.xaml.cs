/*
 * Builds, in code, the form view for one registration field and binds the page to a new
 * CompleteSignUpViewModel. CreateRegisterFieldView puts two stacks under one container. Which
 * stack shows depends on the page view model's IsSearchForUser flag. Every other binding in the
 * built view has no explicit source, so it resolves against the field item the view inherits as
 * its BindingContext (FieldType, FieldName, CustomField, ValidatableObject and so on). The helper
 * builders share FindResource for styles and converters, and they share CreateErrorLineTrigger for
 * the red error underline.
 */
using System;
using Xamarin.Forms;
using SOLVORO.Mobile.Core.ViewModels.Authentication;
using SOLVORO.Mobile.Data.Interfaces.Auth;
using SOLVORO.Mobile.Core.ViewModels;
using SOLVORO.Mobile.Data.Entity.Interface;
using SOLVORO.Mobile.Data.Enums;
using SOLVORO.Mobile.Core.Extensions;
using Xamarin.CommunityToolkit.Extensions;
using Microsoft.AppCenter.Crashes;
using SOLVORO.Mobile.Core.Behaviors;
using SOLVORO.Mobile.Core.Controls;
using SOLVORO.Mobile.Core.Effects;
using SOLVORO.Mobile.Data.Entity;

namespace SOLVORO.Mobile.Core.Pages
{
    public partial class CompleteSignUpPage : ContentPage
    {
        CompleteSignUpViewModel _viewModel;

        public CompleteSignUpPage()
        {
            InitializeComponent();

            // The view model must exist before it becomes the BindingContext, because the search
            // and register visibility bindings reach it through the page's BindingContext.
            _viewModel = new CompleteSignUpViewModel();
            this.BindingContext = _viewModel;
        }

        View CreateRegisterFieldView()
        {
            var container = new StackLayout();

            // Fields shown while registering
            var registerStack = new StackLayout
            {
                Margin = new Thickness(0, 0, 0, 5),
                Orientation = StackOrientation.Vertical
            };
            // The explicit source is the page, so this path reads the page view model even though
            // the built view's own context is a field item. With the inverse converter here and
            // the plain binding on the search stack, one of the two stacks is visible at a time.
            registerStack.SetBinding(VisualElement.IsVisibleProperty, new Binding("BindingContext.IsSearchForUser", converter: (IValueConverter)FindResource("InverseBoolConverter"), source: this));

            var standardField = new StackLayout();
            // The standard and custom wrappers use opposite converters with the same CustomField
            // parameter. For a given FieldType, one wrapper shows and the other hides.
            standardField.SetBinding(VisualElement.IsVisibleProperty, new Binding("FieldType", converter: (IValueConverter)FindResource("IsNotRegistrationFieldTypeConverter"), converterParameter: RegistrationFieldTypes.CustomField));
            standardField.Children.Add(CreateFieldNameLabel());
            standardField.Children.Add(CreateFieldEntryContainer());
            registerStack.Children.Add(standardField);

            var customField = new StackLayout();
            customField.SetBinding(VisualElement.IsVisibleProperty, new Binding("FieldType", converter: (IValueConverter)FindResource("IsRegistrationFieldTypeConverter"), converterParameter: RegistrationFieldTypes.CustomField));

            var customFieldContent = new StackLayout();
            // The nested text, dropdown and boolean views read CustomField.* paths, so the
            // NullToBoolConverter resource decides from CustomField whether this whole block
            // shows.
            customFieldContent.SetBinding(VisualElement.IsVisibleProperty, new Binding("CustomField", converter: (IValueConverter)FindResource("NullToBoolConverter")));

            var textField = new StackLayout();
            // Each custom-field variant uses the same type binding with a different
            // CustomFieldType parameter, so CustomField.Type decides which variant shows.
            textField.SetBinding(VisualElement.IsVisibleProperty, CreateCustomFieldTypeBinding(CustomFieldType.Text));
            textField.Children.Add(CreateFieldNameLabel());
            textField.Children.Add(CreateFieldEntryContainer());
            customFieldContent.Children.Add(textField);

            customFieldContent.Children.Add(CreateDropdownField());
            customFieldContent.Children.Add(CreateBooleanField());

            customField.Children.Add(customFieldContent);
            registerStack.Children.Add(customField);
            container.Children.Add(registerStack);

            // Fields shown while searching for a user
            var searchStack = new StackLayout
            {
                Margin = new Thickness(0, 0, 0, 5),
                Orientation = StackOrientation.Vertical
            };
            searchStack.SetBinding(VisualElement.IsVisibleProperty, new Binding("BindingContext.IsSearchForUser", source: this));

            var searchField = new StackLayout();
            // In search mode, only a field whose FieldType is Email gets a label and entry.
            searchField.SetBinding(VisualElement.IsVisibleProperty, new Binding("FieldType", converter: (IValueConverter)FindResource("IsRegistrationFieldTypeConverter"), converterParameter: RegistrationFieldTypes.Email));
            searchField.Children.Add(CreateFieldNameLabel());
            searchField.Children.Add(CreateFieldEntryContainer());
            searchStack.Children.Add(searchField);
            container.Children.Add(searchStack);

            return container;
        }

        /// <summary>
        /// Builds both the single-select and the multi-select form of a dropdown.
        /// CustomField.AllowMultiple shows one and hides the other through the plain and inverted
        /// bindings.
        /// </summary>
        StackLayout CreateDropdownField()
        {
            var dropdownField = new StackLayout();
            dropdownField.SetBinding(VisualElement.IsVisibleProperty, CreateCustomFieldTypeBinding(CustomFieldType.Dropdown));
            dropdownField.Children.Add(CreateFieldNameLabel());

            var singleSelection = new StackLayout();
            singleSelection.SetBinding(VisualElement.IsVisibleProperty, new Binding("CustomField.AllowMultiple", converter: (IValueConverter)FindResource("InverseBoolConverter")));

            var pickerContainer = new StackLayout
            {
                Style = (Style)FindResource("EntryContainer"),
                Padding = new Thickness(4, 7, 4, 7)
            };

            var picker = new CustomPicker
            {
                BackgroundColor = Color.Transparent,
                Style = (Style)FindResource("PickerStyle"),
                FontSize = (double)FindResource("MediumSize"),
                ItemDisplayBinding = new Binding("Value")
            };
            // A dynamic resource, unlike the FindResource lookups, keeps following the resource if
            // it is replaced later.
            picker.SetDynamicResource(Picker.TextColorProperty, "DashboardWidgetTextColor");
            picker.SetBinding(Picker.ItemsSourceProperty, "CustomField.DropdownOptions");
            // The picker's selection goes to the field item's SelectedDropdownOption, not to
            // ValidatableObject.Value as the text entry's does.
            picker.SetBinding(Picker.SelectedItemProperty, "SelectedDropdownOption");
            picker.SetBinding(CustomPicker.PlaceholderProperty, "Placeholder");
            picker.Effects.Add(new PickerLineColorEffect());
            // Together with the trigger below, the underline is ErrorColor while IsValid is False
            // and transparent while it is True.
            picker.Triggers.Add(CreateErrorLineTrigger(typeof(CustomPicker)));

            var validTrigger = new DataTrigger(typeof(CustomPicker))
            {
                Binding = new Binding("ValidatableObject.IsValid"),
                Value = "True"
            };
            validTrigger.Setters.Add(new Setter { Property = LineColorEffect.LineColorProperty, Value = Color.Transparent });
            picker.Triggers.Add(validTrigger);

            pickerContainer.Children.Add(picker);
            singleSelection.Children.Add(pickerContainer);
            dropdownField.Children.Add(singleSelection);

            var multipleSelection = new StackLayout();
            multipleSelection.SetBinding(VisualElement.IsVisibleProperty, "CustomField.AllowMultiple");

            var optionsList = new StackLayout { Style = (Style)FindResource("EntryContainer") };
            optionsList.SetBinding(BindableLayout.ItemsSourceProperty, "CustomField.DropdownOptions");
            // The template is a factory, so CreateDropdownOptionView builds each option row's view
            // when the layout renders the DropdownOptions items.
            BindableLayout.SetItemTemplate(optionsList, new DataTemplate(CreateDropdownOptionView));

            multipleSelection.Children.Add(optionsList);
            dropdownField.Children.Add(multipleSelection);

            return dropdownField;
        }

        StackLayout CreateBooleanField()
        {
            var booleanField = new StackLayout();
            booleanField.SetBinding(VisualElement.IsVisibleProperty, CreateCustomFieldTypeBinding(CustomFieldType.Boolean));

            var grid = new Grid();
            // The 2* and 1* columns split the width two to one. On a 300-unit row, the label gets
            // 200 and the switch gets 100.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var label = new Label
            {
                Style = (Style)FindResource("SubHeadingLabelStyle"),
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetColumn(label, 0);
            label.SetBinding(Label.TextProperty, "FieldName");
            grid.Children.Add(label);

            var toggle = new Switch
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.EndAndExpand
            };
            Grid.SetColumn(toggle, 1);
            // Switch.IsToggled binds two-way by default in Xamarin.Forms, so toggling writes
            // straight into ValidatableObject.Value.
            toggle.SetBinding(Switch.IsToggledProperty, "ValidatableObject.Value");
            grid.Children.Add(toggle);

            booleanField.Children.Add(grid);
            return booleanField;
        }

        /// <summary>
        /// Shared by the text, dropdown and boolean variants so all three compare CustomField.Type
        /// through the same converter.
        /// </summary>
        Binding CreateCustomFieldTypeBinding(CustomFieldType type)
        {
            return new Binding("CustomField.Type", converter: (IValueConverter)FindResource("IsCustomFieldTypeConverter"), converterParameter: type);
        }

        /// <summary>
        /// The label text comes from the field item's FieldName. It is reused by the standard,
        /// text, dropdown and search views.
        /// </summary>
        Label CreateFieldNameLabel()
        {
            var label = new Label { Style = (Style)FindResource("SubHeadingLabelStyle") };
            label.SetBinding(Label.TextProperty, "FieldName");
            return label;
        }

        StackLayout CreateFieldEntryContainer()
        {
            var entryContainer = new StackLayout { Style = (Style)FindResource("EntryContainer") };

            var entry = new EntryMoveNextControl
            {
                IsSpellCheckEnabled = false,
                ReturnType = ReturnType.Done
            };
            entry.SetBinding(InputView.KeyboardProperty, "Keyboard");
            entry.SetBinding(InputView.IsReadOnlyProperty, "IsReadOnly");
            // TwoWay mode makes typed text flow back into the validatable value that the error
            // triggers check.
            entry.SetBinding(Entry.TextProperty, "ValidatableObject.Value", BindingMode.TwoWay);
            entry.SetBinding(Entry.PlaceholderProperty, "Placeholder");
            entry.Style = (Style)FindResource("FormEntryStyle");

            // The behavior gets the field's ValidatableObject through a binding, since it is
            // created in code alongside the entry.
            var validOnFocus = new TurnValidOnFocusBehavior();
            validOnFocus.SetBinding(TurnValidOnFocusBehavior.ValidityObjectProperty, "ValidatableObject");
            entry.Behaviors.Add(validOnFocus);

            // The same builder makes the picker's error trigger, so entries and pickers share one
            // ErrorColor rule.
            entry.Triggers.Add(CreateErrorLineTrigger(typeof(Entry)));

            entryContainer.Children.Add(entry);
            return entryContainer;
        }

        /// <summary>
        /// The DataTrigger compares against the string "False". The setter writes the
        /// LineColorEffect property, which the picker's PickerLineColorEffect reads.
        /// </summary>
        DataTrigger CreateErrorLineTrigger(Type targetType)
        {
            var trigger = new DataTrigger(targetType)
            {
                Binding = new Binding("ValidatableObject.IsValid"),
                Value = "False"
            };
            trigger.Setters.Add(new Setter { Property = LineColorEffect.LineColorProperty, Value = FindResource("ErrorColor") });
            return trigger;
        }

        object FindResource(string key)
        {
            // The page's Resources can be null, so it is checked before the page's own dictionary
            // is tried.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            // The application dictionary indexer throws KeyNotFoundException when the key is
            // absent. The casts at each call site then require the resource to have the expected
            // type.
            return Application.Current.Resources[key];
        }
    }
}
