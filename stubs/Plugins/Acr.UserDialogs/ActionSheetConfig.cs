// Stand-in for Acr.UserDialogs.ActionSheetConfig: a sheet's title and options, built fluently.
using System;
using System.Collections.Generic;

namespace Acr.UserDialogs
{
    /// <summary>
    /// Unlike the library, no cancel or destructive button and no option icons exist here.
    /// </summary>
    public class ActionSheetConfig
    {
        public string Title { get; set; }

        public IList<ActionSheetOption> Options { get; } = new List<ActionSheetOption>();

        public ActionSheetConfig SetTitle(string title)
        {
            Title = title;
            return this;
        }

        public ActionSheetConfig Add(string text, Action action = null)
        {
            Options.Add(new ActionSheetOption(text, action));
            return this;
        }
    }

    public class ActionSheetOption
    {
        public ActionSheetOption(string text, Action action)
        {
            Text = text;
            Action = action;
        }

        public string Text { get; }

        public Action Action { get; }
    }
}
