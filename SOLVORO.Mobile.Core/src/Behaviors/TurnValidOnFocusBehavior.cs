/*
 * Clears a validation error as soon as the user focuses the entry. OnAttachedTo subscribes to the
 * entry's Focused and BindingContextChanged events, and OnDetachingFrom removes both, so a
 * detached behavior stops reacting to the entry.
 */
using SOLVORO.Mobile.Core.Validations;
using Xamarin.Forms;

namespace SOLVORO.Mobile.Core.Behaviors
{
    /// <summary>
    /// Marks the bound validatable value valid again when its entry gets the focus, so the error
    /// line goes while the user corrects it.
    /// </summary>
    public class TurnValidOnFocusBehavior : Behavior<Entry>
    {
        public static readonly BindableProperty ValidityObjectProperty =
            BindableProperty.Create(nameof(ValidityObject), typeof(IValidity), typeof(TurnValidOnFocusBehavior));

        public IValidity ValidityObject
        {
            get => (IValidity)GetValue(ValidityObjectProperty);
            set => SetValue(ValidityObjectProperty, value);
        }

        protected override void OnAttachedTo(Entry bindable)
        {
            base.OnAttachedTo(bindable);
            bindable.Focused += OnFocused;
            bindable.BindingContextChanged += OnBindingContextChanged;
        }

        protected override void OnDetachingFrom(Entry bindable)
        {
            bindable.Focused -= OnFocused;
            bindable.BindingContextChanged -= OnBindingContextChanged;
            base.OnDetachingFrom(bindable);
        }

        private void OnBindingContextChanged(object sender, System.EventArgs e)
        {
            // Behaviors do not inherit their element's binding context, so it is copied here.
            // Without this, a ValidityObject binding set in XAML would have no source and would
            // stay null.
            BindingContext = ((Entry)sender).BindingContext;
        }

        private void OnFocused(object sender, FocusEventArgs e)
        {
            // With no ValidityObject bound, focusing does nothing. Otherwise IsValid is set to
            // true on every focus, whatever its current value.
            if (ValidityObject != null)
                ValidityObject.IsValid = true;
        }
    }
}
