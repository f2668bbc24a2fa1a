// Stand-in for Android.Util.Log, Android.Views (View, ViewGroup, IME actions) and Android.Widget (TextView, EditText, ListView): plain objects holding what is set on them.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views.InputMethods;

namespace Android.Util
{
    public static class Log
    {
        /// <summary>Goes to the debug listeners (logcat on a phone), not to the screen.</summary>
        public static int Debug(string tag, string msg)
        {
            System.Diagnostics.Debug.WriteLine($"D/{tag}: {msg}");
            // Returns 0, where the platform returns the number of bytes written.
            return 0;
        }
    }
}

namespace Android.Views
{
    public class View : Java.Lang.Object
    {
        public View(Context context)
        {
            Context = context;
        }

        public Context Context { get; }

        public int Id { get; set; }

        public Drawable Background { get; set; } = new Drawable();

        public void SetBackground(Drawable background)
        {
            Background = background;
        }

        public virtual View FindViewById(int id) => Id == id ? this : null;
    }

    public class ViewGroup : View
    {
        public ViewGroup(Context context) : base(context)
        {
        }

        private readonly List<View> _children = new List<View>();

        public int ChildCount => _children.Count;

        public View GetChildAt(int index) => index >= 0 && index < _children.Count ? _children[index] : null;

        public void AddView(View child)
        {
            // There is no parent check here: the platform throws IllegalStateException when the
            // child already has a parent, but this list lets one view be added twice or under two
            // groups.
            _children.Add(child);
        }

        public override View FindViewById(int id)
        {
            if (Id == id)
            {
                return this;
            }
            foreach (var child in _children)
            {
                var found = child.FindViewById(id);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }
}

namespace Android.Views.InputMethods
{
    public enum ImeAction
    {
        Next = 5
    }
}

namespace Android.Widget
{
    using Android.Views;

    public class TextView : View
    {
        public TextView(Context context) : base(context)
        {
        }

        public string Text { get; set; }
        public string Hint { get; set; }
        public Color HintTextColor { get; private set; }
        public Typeface Typeface { get; set; }
        public float TextSize { get; set; } = 14f;
        public bool AllCaps { get; private set; }
        public PaintFlags PaintFlags { get; set; }
        public ImeAction ImeOptions { get; set; }

        public event EventHandler<EditorActionEventArgs> EditorAction;

        public void SetHintTextColor(Color color)
        {
            HintTextColor = color;
        }

        public void SetAllCaps(bool allCaps)
        {
            AllCaps = allCaps;
        }

        /// <summary>The keyboard's action key was pressed.</summary>
        public void OnEditorAction(ImeAction action)
        {
            EditorAction?.Invoke(this, new EditorActionEventArgs(action));
        }

        public class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs(ImeAction actionId)
            {
                ActionId = actionId;
            }

            public ImeAction ActionId { get; }
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context)
        {
        }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context)
        {
        }
    }

    public class ListView : ViewGroup
    {
        public ListView(Context context) : base(context)
        {
        }
    }
}
