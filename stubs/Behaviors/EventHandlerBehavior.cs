// Stand-in for Behaviors.EventHandlerBehavior (Behaviors library): runs its actions whenever the named event of the attached element fires.
using System;
using System.Collections.ObjectModel;
using System.Reflection;
using Xamarin.Forms;

namespace Behaviors
{
    /// <summary>
    /// Subscribes to the event called <see cref="EventName"/> on the element it is attached to, and runs
    /// <see cref="Actions"/> in order each time it fires. The behaviour and its actions take the element's
    /// BindingContext, so their bindings (e.g. a command) resolve against the element's view model.
    /// </summary>
    [ContentProperty(nameof(Actions))]
    public class EventHandlerBehavior : Behavior<VisualElement>
    {
        public static readonly BindableProperty EventNameProperty =
            BindableProperty.Create(nameof(EventName), typeof(string), typeof(EventHandlerBehavior));

        private static readonly MethodInfo OnEventMethod =
            typeof(EventHandlerBehavior).GetMethod(nameof(OnEvent), BindingFlags.Instance | BindingFlags.NonPublic);

        private VisualElement _associatedObject;
        private EventInfo _eventInfo;
        private Delegate _handler;

        public EventHandlerBehavior()
        {
            Actions.CollectionChanged += (sender, e) => PassBindingContext();
        }

        public string EventName
        {
            get => (string)GetValue(EventNameProperty);
            set => SetValue(EventNameProperty, value);
        }

        public ObservableCollection<BindableObject> Actions { get; } = new ObservableCollection<BindableObject>();

        protected override void OnAttachedTo(VisualElement bindable)
        {
            base.OnAttachedTo(bindable);
            _associatedObject = bindable;
            bindable.BindingContextChanged += OnAssociatedBindingContextChanged;
            BindingContext = bindable.BindingContext;

            _eventInfo = bindable.GetType().GetRuntimeEvent(EventName)
                         ?? throw new ArgumentException($"{bindable.GetType().Name} has no event '{EventName}'.");
            _handler = OnEventMethod.CreateDelegate(_eventInfo.EventHandlerType, this);
            _eventInfo.AddEventHandler(bindable, _handler);
        }

        protected override void OnDetachingFrom(VisualElement bindable)
        {
            _eventInfo?.RemoveEventHandler(bindable, _handler);
            bindable.BindingContextChanged -= OnAssociatedBindingContextChanged;
            _associatedObject = null;
            base.OnDetachingFrom(bindable);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            PassBindingContext();
        }

        private void OnAssociatedBindingContextChanged(object sender, EventArgs e)
        {
            BindingContext = _associatedObject.BindingContext;
        }

        private void PassBindingContext()
        {
            foreach (var action in Actions)
            {
                action.BindingContext = BindingContext;
            }
        }

        private void OnEvent(object sender, object eventArgs)
        {
            foreach (var action in Actions)
            {
                ((IAction)action).Execute(sender, eventArgs);
            }
        }
    }
}
