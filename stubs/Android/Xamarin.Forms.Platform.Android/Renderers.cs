// Stand-in for Xamarin.Forms.Platform.Android's renderer bases (VisualElementRenderer, ViewRenderer, Label/Picker/DatePicker renderers), PlatformEffect, ExportRendererAttribute and ColorExtensions.
using System;
using Android.Content;
using Android.Views;
using Android.Widget;
using AColor = Android.Graphics.Color;

namespace Xamarin.Forms
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target)
        {
        }

        public ExportRendererAttribute(Type handler, Type target, Type[] supportedVisuals) : base(handler, target, supportedVisuals)
        {
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public abstract class PlatformEffect : PlatformEffect<ViewGroup, global::Android.Views.View>
    {
    }

    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement)
        {
            OldElement = oldElement;
            NewElement = newElement;
        }

        public TElement NewElement { get; private set; }

        public TElement OldElement { get; private set; }
    }

    public interface IVisualElementRenderer : IRegisterable
    {
        VisualElement Element { get; }

        void SetElement(VisualElement element);
    }

    /// <summary>The native side of an element: a view group holding it, the element's effects attached to it.</summary>
    public class VisualElementRenderer<TElement> : ViewGroup, IVisualElementRenderer, IEffectControlProvider where TElement : VisualElement
    {
        public VisualElementRenderer(Context context) : base(context)
        {
        }

        public TElement Element { get; private set; }

        VisualElement IVisualElementRenderer.Element => Element;

        public event EventHandler<ElementChangedEventArgs<TElement>> ElementChanged;

        /// <summary>
        /// Unlike Xamarin.Forms, this stub never subscribes to the element's PropertyChanged, so a
        /// change made to the element after SetElement doesn't reach the renderer.
        /// </summary>
        public void SetElement(TElement element)
        {
            TElement oldElement = Element;
            Element = element;
            OnElementChanged(new ElementChangedEventArgs<TElement>(oldElement, element));
            if (oldElement != null && oldElement.EffectControlProvider == this)
                oldElement.EffectControlProvider = null;
            if (element != null)
                element.EffectControlProvider = this;
        }

        void IVisualElementRenderer.SetElement(VisualElement element) => SetElement((TElement)element);

        protected virtual void OnElementChanged(ElementChangedEventArgs<TElement> e)
        {
            ElementChanged?.Invoke(this, e);
        }

        void IEffectControlProvider.RegisterEffect(Effect effect)
        {
            if (effect is PlatformEffect platformEffect)
                OnRegisterEffect(platformEffect);
        }

        protected virtual void OnRegisterEffect(PlatformEffect effect)
        {
            effect.SetContainer(this);
        }
    }

    public abstract class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView> where TView : View where TNativeView : global::Android.Views.View
    {
        protected ViewRenderer(Context context) : base(context)
        {
        }

        public TNativeView Control { get; private set; }

        protected virtual TNativeView CreateNativeControl() => null;

        protected void SetNativeControl(TNativeView control)
        {
            Control = control;
            AddView(control);
        }

        /// <summary>
        /// This stub creates the native control itself, before ElementChanged is raised, whenever a
        /// new element arrives and no control exists yet; in Xamarin.Forms a renderer's own
        /// OnElementChanged has to call SetNativeControl.
        /// </summary>
        protected override void OnElementChanged(ElementChangedEventArgs<TView> e)
        {
            if (e.NewElement != null && Control == null)
            {
                var control = CreateNativeControl();
                if (control != null)
                    SetNativeControl(control);
            }
            base.OnElementChanged(e);
        }

        protected override void OnRegisterEffect(PlatformEffect effect)
        {
            base.OnRegisterEffect(effect);
            effect.SetControl(Control);
        }
    }

    public class LabelRenderer : ViewRenderer<Label, TextView>
    {
        public LabelRenderer(Context context) : base(context)
        {
        }

        protected override TextView CreateNativeControl() => new TextView(Context);

        /// <summary>
        /// Only Text is copied, once for each new element; unlike Xamarin.Forms, the label's font,
        /// colour, alignment and formatted text aren't applied.
        /// </summary>
        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            base.OnElementChanged(e);
            if (e.NewElement != null)
                Control.Text = e.NewElement.Text;
        }
    }

    public class PickerRenderer : ViewRenderer<Picker, EditText>
    {
        public PickerRenderer(Context context) : base(context)
        {
        }

        protected override EditText CreateNativeControl() => new EditText(Context);

        /// <summary>
        /// The selected item's ToString() is shown, so the picker's ItemDisplayBinding is ignored,
        /// unlike Xamarin.Forms, which shows the display text of the selected entry.
        /// </summary>
        protected override void OnElementChanged(ElementChangedEventArgs<Picker> e)
        {
            base.OnElementChanged(e);
            if (e.NewElement != null)
                Control.Text = e.NewElement.SelectedItem?.ToString();
        }
    }

    public class DatePickerRenderer : ViewRenderer<DatePicker, EditText>
    {
        public DatePickerRenderer(Context context) : base(context)
        {
        }

        protected override EditText CreateNativeControl() => new EditText(Context);

        protected override void OnElementChanged(ElementChangedEventArgs<DatePicker> e)
        {
            base.OnElementChanged(e);
            if (e.NewElement != null)
                Control.Text = e.NewElement.Date.ToString(e.NewElement.Format);
        }
    }

    /// <summary>The renderer for elements the app exports none for: a container, and for text and list views the native control effects work on.</summary>
    class DefaultRenderer : ViewRenderer<View, global::Android.Views.View>
    {
        public DefaultRenderer(Context context) : base(context)
        {
        }

        protected override global::Android.Views.View CreateNativeControl()
        {
            switch (Element)
            {
                case Label _: return new TextView(Context);
                case Button _: return new global::Android.Widget.Button(Context);
                case Entry _:
                case Editor _:
                case SearchBar _:
                case Picker _:
                case DatePicker _:
                case TimePicker _: return new EditText(Context);
                case ListView _: return new global::Android.Widget.ListView(Context);
                default: return null;
            }
        }
    }

    /// <summary>The renderer of pages and cells' hosts: a container only.</summary>
    class ContainerRenderer : VisualElementRenderer<VisualElement>
    {
        public ContainerRenderer(Context context) : base(context)
        {
        }
    }

    public static class ColorExtensions
    {
        public static AColor ToAndroid(this Color self)
        {
            return new AColor((byte)(byte.MaxValue * self.R), (byte)(byte.MaxValue * self.G), (byte)(byte.MaxValue * self.B), (byte)(byte.MaxValue * self.A));
        }

        public static AColor ToAndroid(this Color self, Color defaultColor)
        {
            return self == Color.Default ? defaultColor.ToAndroid() : self.ToAndroid();
        }
    }
}
