// Stand-in for Xamarin.Forms.Platform.Android's FormsAppCompatActivity and its Platform: loads the Forms Application, drives its lifecycle, and on each frame shows the page on top (appearing, layout, renderers and effects).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : AndroidX.AppCompat.App.AppCompatActivity
    {
        Application _application;
        bool _started;

        public static int TabLayoutResource { get; set; }

        public static int ToolbarResource { get; set; }

        /// <summary>The platform showing the loaded application (null before LoadApplication).</summary>
        internal HeadlessPlatform AppPlatform { get; private set; }

        protected void LoadApplication(Application application)
        {
            if (application == null)
                throw new ArgumentNullException(nameof(application));
            _application = application;
            Application.SetCurrentApplication(application);
            AppPlatform = new HeadlessPlatform(this, application);
            SetContentView(AppPlatform.RootView);
        }

        protected override void OnResume()
        {
            base.OnResume();
            if (_application == null)
                return;
            if (_started)
                _application.SendResume();
            else
                _application.SendStart();
            _started = true;
        }

        protected override void OnPause()
        {
            _application?.SendSleep();
            base.OnPause();
        }

        /// <summary>The back key: the page on top may handle it; a modal page not handling it is closed; else the activity finishes.</summary>
        public virtual void OnBackPressed()
        {
            if (AppPlatform?.SendBackButtonPressed() == true)
                return;
            SystemUi.Report("activity finished (back)");
        }
    }

    /// <summary>
    /// The headless counterpart of Forms' Android Platform: after each piece of main-thread work it shows the page on top:
    /// appearing/disappearing, layout on the screen, a renderer for each element (the app's exported ones, so their
    /// OnElementChanged runs; otherwise a default one), through which the elements' effects attach.
    /// </summary>
    public class HeadlessPlatform
    {
        static readonly ConditionalWeakTable<VisualElement, IVisualElementRenderer> _renderers = new ConditionalWeakTable<VisualElement, IVisualElementRenderer>();
        readonly Context _context;
        readonly Application _application;
        readonly TextView _title;
        Page _shown;

        public HeadlessPlatform(Context context, Application application)
        {
            _context = context;
            _application = application;
            // The activity's layout: the toolbar (id "toolbar", as the app's Toolbar layout names it) with the page title.
            _title = new TextView(context);
            RootView = new ViewGroup(context);
            var toolbar = new ViewGroup(context) { Id = context.Resources.GetIdentifier("toolbar", "id", context.PackageName) };
            toolbar.AddView(_title);
            RootView.AddView(toolbar);
            MainLooper.Drained += Render;
        }

        public ViewGroup RootView { get; }

        public static IVisualElementRenderer GetRenderer(VisualElement element) => _renderers.TryGetValue(element, out var renderer) ? renderer : null;

        /// <summary>The page shown on top of the application.</summary>
        public Page CurrentPage => VisualTree.TopPage(_application);

        internal bool SendBackButtonPressed()
        {
            var modal = _application.NavigationProxy.ModalStack.LastOrDefault();
            if (modal != null)
            {
                if (!modal.SendBackButtonPressed())
                    _application.MainPage.Navigation.PopModalAsync();
                return true;
            }
            return _application.MainPage?.SendBackButtonPressed() ?? false;
        }

        void Render()
        {
            if (Application.Current != _application)
            {
                MainLooper.Drained -= Render;
                return;
            }
            var top = CurrentPage;
            if (top != _shown)
            {
                _shown?.SendDisappearing();
                _shown = top;
                top?.SendAppearing();
            }
            if (top == null)
                return;
            Page root = _application.NavigationProxy.ModalStack.LastOrDefault() ?? _application.MainPage;
            root.Layout(new Rectangle(0, 0, Device.Info.ScaledScreenSize.Width, Device.Info.ScaledScreenSize.Height));
            _title.Text = top.Title;
            // The pages shown, the containers above them included (their alerts need the platform too).
            Realise(VisualTree.Chain(_application.MainPage));
            Realise(_application.NavigationProxy.ModalStack.SelectMany(VisualTree.Chain));
            Realise(VisualTree.Descendants(NavigationPage.GetTitleView(top)));
            Realise(VisualTree.Descendants(top));
        }

        void Realise(IEnumerable<Element> elements)
        {
            foreach (var element in elements.OfType<VisualElement>())
            {
                if (GetRenderer(element) != null)
                    continue;
                var renderer = CreateRenderer(element);
                _renderers.AddOrUpdate(element, renderer);
                renderer.SetElement(element);
                element.IsPlatformEnabled = true;
            }
        }

        IVisualElementRenderer CreateRenderer(VisualElement element)
        {
            var type = Registrar.Registered.GetHandlerTypeForObject(element);
            if (type != null && typeof(IVisualElementRenderer).IsAssignableFrom(type))
                return (IVisualElementRenderer)Activator.CreateInstance(type, _context);
            if (element is View)
                return new DefaultRenderer(_context);
            return new ContainerRenderer(_context);
        }
    }
}
