// Stand-in for what Android shows or starts outside the app's pages: dialogs (alerts, action sheets) and the other apps it opens (map, browser, files).
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>A dialog on screen: an alert or an action sheet, with its buttons in the order the device numbers them.</summary>
    public class Dialog
    {
        readonly Action<string> _answer;

        public Dialog(string title, string message, IEnumerable<string> buttons, Action<string> answer)
        {
            Title = title;
            Message = message;
            Buttons = buttons.Where(b => !string.IsNullOrEmpty(b)).ToList();
            _answer = answer;
        }

        public string Title { get; }
        public string Message { get; }
        public IReadOnlyList<string> Buttons { get; }

        /// <summary>Presses one of the dialog's buttons; the dialog goes away.</summary>
        public void Answer(string button)
        {
            SystemUi.Dialogs.Remove(this);
            _answer(button);
        }
    }

    /// <summary>
    /// The device's system UI: the dialogs the app has open (newest last) and what the app asked the device to do
    /// (open a map, a browser, a file, play a sound …), which the device prints.
    /// </summary>
    public static class SystemUi
    {
        public static List<Dialog> Dialogs { get; } = new List<Dialog>();

        /// <summary>The gallery or camera the app opened and waits on (null when none): given a file path, or null when the user backs out.</summary>
        public static Action<string> PendingPick { get; set; }

        /// <summary>True while something on screen waits for the user (a dialog, the gallery or camera).</summary>
        public static bool IsWaitingForUser => Dialogs.Count > 0 || PendingPick != null;

        /// <summary>What the app asked of the device that the device hasn't shown yet.</summary>
        public static List<string> Requests { get; } = new List<string>();

        public static void Report(string request)
        {
            lock (Requests)
                Requests.Add(request);
        }

        /// <summary>Takes the requests reported since the last call.</summary>
        public static List<string> TakeRequests()
        {
            lock (Requests)
            {
                var taken = Requests.ToList();
                Requests.Clear();
                return taken;
            }
        }

        internal static void Reset()
        {
            Dialogs.Clear();
            PendingPick = null;
            lock (Requests)
                Requests.Clear();
            MessagingCenter.Unsubscribe<Page, AlertArguments>(Subscriber, Page.AlertSignalName);
            MessagingCenter.Unsubscribe<Page, ActionSheetArguments>(Subscriber, Page.ActionSheetSignalName);
            MessagingCenter.Subscribe<Page, AlertArguments>(Subscriber, Page.AlertSignalName, (page, args) =>
                Dialogs.Add(new Dialog(args.Title, args.Message, new[] { args.Accept, args.Cancel },
                    button => args.SetResult(args.Accept != null && button == args.Accept))));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(Subscriber, Page.ActionSheetSignalName, (page, args) =>
                Dialogs.Add(new Dialog(args.Title, null,
                    (args.Buttons ?? Enumerable.Empty<string>()).Concat(new[] { args.Destruction, args.Cancel }),
                    button => args.SetResult(button))));
        }

        static readonly object Subscriber = new object();
    }
}
