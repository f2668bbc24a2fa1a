// Stand-in for the Android phone the app runs on: it plays Android's part (launching MainApplication and the launcher activity) and is the screen and the finger (prints the page on top, taps, types, goes back).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;
using AActivity = Android.App.Activity;
using AApplication = Android.App.Application;

namespace AndroidHost
{
    /// <summary>
    /// The device. Launch() boots it fresh and starts the app as Android's launcher does; after each step it waits
    /// until the app is idle and prints the page on top with its texts numbered; Tap, Type and Back act on them.
    /// </summary>
    public partial class AndroidDevice : IDisposable
    {
        /// <summary>The app the device launches, as its package is installed.</summary>
        public const string AppAssembly = "SOLVORO.Mobile.Droid";

        readonly List<Shown> _shown = new List<Shown>();
        readonly List<Exception> _crashes = new List<Exception>();

        AndroidDevice(TextWriter output)
        {
            Out = output ?? TextWriter.Null;
            Commands = new Dictionary<string, Action<string>>(StringComparer.OrdinalIgnoreCase)
            {
                ["show"] = _ => Show(),
                ["tap"] = Tap,
                ["type"] = arguments =>
                {
                    var parts = arguments.Split(new[] { ' ' }, 2);
                    Type(int.Parse(parts[0]), parts.Length > 1 ? parts[1] : "");
                },
                ["back"] = _ => Back(),
                ["scan"] = Scan,
                ["nfc"] = Nfc,
                ["pick"] = Pick,
                ["sign"] = Sign,
                // Push delivery, the alarm clock, the notification shade, the home key (AndroidDevice.Notifications.cs)
                ["push"] = Push,
                ["alarms"] = _ => Alarms(),
                ["fire"] = Fire,
                ["notifications"] = Notifications,
                ["home"] = _ => Home(),
            };
        }

        /// <summary>Where the device prints.</summary>
        public TextWriter Out { get; }

        /// <summary>
        /// The commands Execute knows, by name, each taking the rest of the line. The device's other parts
        /// (camera: scan, NFC: nfc, gallery: pick, signature: sign, push, alarms, fire, notifications) are added here.
        /// </summary>
        public Dictionary<string, Action<string>> Commands { get; }

        public AApplication AndroidApplication { get; private set; }

        /// <summary>The launcher activity (MainActivity).</summary>
        public AActivity Activity { get; private set; }

        /// <summary>Exceptions thrown on the app's main thread (crashes on a phone).</summary>
        public IReadOnlyList<Exception> Crashes => _crashes;

        /// <summary>The page on top.</summary>
        public Page CurrentPage => MainLooper.Invoke(() => VisualTree.TopPage(Xamarin.Forms.Application.Current));

        /// <summary>The dialog on top (alert or action sheet), if one is open.</summary>
        public Dialog Dialog => MainLooper.Invoke(() => SystemUi.Dialogs.LastOrDefault());

        /// <summary>Boots a fresh device, launches the app as Android's launcher does and shows its first page.</summary>
        public static AndroidDevice Launch(TextWriter output = null)
        {
            var device = new AndroidDevice(output);
            // The phone's storage: the app's documents folder always exists on a device.
            Directory.CreateDirectory(Path.Combine(Environment.GetEnvironmentVariable("HOME") ?? AppContext.BaseDirectory, "Documents"));
            ResetForms();
            MainLooper.Start();
            MainLooper.Crashed += device.OnCrashed;
            MainLooper.Post(() =>
            {
                var app = Assembly.Load(AppAssembly);
                // The manifest's application class and the activity with the launcher intent filter.
                var applicationType = app.GetTypes().First(t => typeof(AApplication).IsAssignableFrom(t) && t.GetCustomAttribute<Android.App.ApplicationAttribute>() != null);
                var activityType = app.GetTypes().First(t => typeof(AActivity).IsAssignableFrom(t) && t.GetCustomAttribute<Android.App.ActivityAttribute>()?.MainLauncher == true);
                device.AndroidApplication = (AApplication)Activator.CreateInstance(applicationType, IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer);
                device.AndroidApplication.OnCreate();
                device.Activity = (AActivity)Activator.CreateInstance(activityType);
                device.Activity.PerformCreate(null);
                device.Activity.PerformResume();
            });
            device.Step(null);
            return device;
        }

        /// <summary>Runs one command line; false when it was `quit`.</summary>
        public bool Execute(string line)
        {
            line = line?.Trim() ?? "quit";
            if (line.Length == 0)
                return true;
            var parts = line.Split(new[] { ' ' }, 2);
            if (parts[0].Equals("quit", StringComparison.OrdinalIgnoreCase))
                return false;
            if (!Commands.TryGetValue(parts[0], out var command))
            {
                Out.WriteLine($"unknown command '{parts[0]}'; commands: {string.Join(", ", Commands.Keys)}, quit");
                return true;
            }
            try
            {
                command(parts.Length > 1 ? parts[1].Trim() : "");
            }
            catch (DeviceException e)
            {
                Out.WriteLine("?? " + e.Message);
            }
            return true;
        }

        /// <summary>Prints the page on top (title, then its visible texts numbered), the open dialog and what the app asked of the device.</summary>
        public string Show()
        {
            var text = MainLooper.Invoke(Render);
            Out.Write(text);
            Out.Flush();
            return text;
        }

        /// <summary>Taps what number N (as last shown) or the text names: a dialog's button, a button, a toolbar item, a list item, a tappable view, a text field (focused).</summary>
        public void Tap(string target)
        {
            Step(() =>
            {
                var dialog = SystemUi.Dialogs.LastOrDefault();
                if (dialog != null)
                {
                    string button = int.TryParse(target, out int n) && n >= 1 && n <= dialog.Buttons.Count ? dialog.Buttons[n - 1]
                        : dialog.Buttons.FirstOrDefault(b => b.Equals(target, StringComparison.OrdinalIgnoreCase))
                        ?? throw new DeviceException($"the dialog has no button '{target}'");
                    dialog.Answer(button);
                    return;
                }
                Activate(Find(target));
            });
        }

        /// <summary>Types text into entry N (replacing its text) and presses the keyboard's Done key; for a picker, picks the item shown as text; for a date or time picker, picks the date (2025-06-01) or time (14:30).</summary>
        public void Type(int number, string text)
        {
            Step(() =>
            {
                var shown = Find(number.ToString());
                switch (shown.Target)
                {
                    case Entry entry when entry.IsEnabled && !entry.IsReadOnly:
                        entry.Text = text;
                        ((IEntryController)entry).SendCompleted();
                        break;
                    case Editor editor when editor.IsEnabled && !editor.IsReadOnly:
                        editor.Text = text;
                        ((IEditorController)editor).SendCompleted();
                        break;
                    case Picker picker when picker.IsEnabled:
                        picker.SelectedIndex = picker.Items.IndexOf(text) is int index && index >= 0 ? index : throw new DeviceException($"the picker has no item '{text}'");
                        break;
                    case DatePicker date when date.IsEnabled:
                        date.Date = DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out var day) ? day.Date : throw new DeviceException($"'{text}' is not a date");
                        break;
                    case TimePicker time when time.IsEnabled:
                        time.Time = TimeSpan.TryParse(text, CultureInfo.InvariantCulture, out var clock) ? clock : throw new DeviceException($"'{text}' is not a time");
                        break;
                    case SearchBar search when search.IsEnabled:
                        search.Text = text;
                        ((ISearchBarController)search).OnSearchButtonPressed();
                        break;
                    default:
                        throw new DeviceException($"{number} is not a text field");
                }
            });
        }

        /// <summary>The camera sees a QR code: the scanner view on screen that is scanning decodes it.</summary>
        public void Scan(string text)
        {
            Step(() =>
            {
                var scanners = VisualTree.Descendants(VisualTree.TopPage(Xamarin.Forms.Application.Current)).OfType<ZXing.Net.Mobile.Forms.ZXingScannerView>().Where(IsShown).ToList();
                if (!scanners.Any(scanner => scanner.RaiseScanResult(new ZXing.Result(text, null, null, ZXing.BarcodeFormat.QR_CODE))))
                    throw new DeviceException("no scanner is scanning");
            });
        }

        /// <summary>An NFC tag carrying the text is held to the phone; the app hears it as the "NFC" message.</summary>
        public void Nfc(string text)
        {
            Step(() => MessagingCenter.Send<object, string>(Xamarin.Forms.Application.Current, "NFC", text));
        }

        /// <summary>A finger draws a stroke on the Nth signature pad on screen (the first when N is left out).</summary>
        public void Sign(string number)
        {
            Step(() =>
            {
                var pads = VisualTree.Descendants(VisualTree.TopPage(Xamarin.Forms.Application.Current)).OfType<SignaturePad.Forms.SignaturePadView>().Where(IsShown).ToList();
                var index = string.IsNullOrWhiteSpace(number) ? 0 : int.Parse(number) - 1;
                if (index < 0 || index >= pads.Count)
                    throw new DeviceException("no signature pad is shown");
                pads[index].AddStroke(new[] { new Point(10, 10), new Point(60, 40), new Point(110, 15) });
            });
        }

        /// <summary>The open gallery or camera returns the file.</summary>
        public void Pick(string file)
        {
            if (!File.Exists(file))
                throw new DeviceException($"there is no file '{file}'");
            Step(() =>
            {
                if (SystemUi.PendingPick == null)
                    throw new DeviceException("no gallery or camera is open");
                SystemUi.PendingPick(file);
            });
        }

        /// <summary>Presses the back key.</summary>
        public void Back()
        {
            Step(() =>
            {
                if (SystemUi.PendingPick != null)
                    SystemUi.PendingPick(null);
                else if (SystemUi.Dialogs.LastOrDefault() is Dialog dialog)
                    dialog.Answer(dialog.Buttons.LastOrDefault());
                else if (Activity is FormsAppCompatActivity forms)
                    forms.OnBackPressed();
            });
        }

        /// <summary>Runs an action on the app's main thread, waits until the app is idle, then prints the screen.</summary>
        public void Step(Action action)
        {
            if (action != null)
                MainLooper.Invoke(action);
            if (!MainLooper.WaitIdle(TimeSpan.FromSeconds(60)))
                Out.WriteLine("(the app is still busy)");
            Show();
        }

        public void Dispose()
        {
            MainLooper.Crashed -= OnCrashed;
            MainLooper.Stop();
        }

        void OnCrashed(Exception e)
        {
            _crashes.Add(e);
            Out.WriteLine("!! the app crashed: " + e);
        }

        /// <summary>Forms keeps its state in statics; a fresh device starts from none, as a fresh process would.</summary>
        static void ResetForms()
        {
            Xamarin.Forms.Application.ClearCurrent();
            var flags = BindingFlags.NonPublic | BindingFlags.Static;
            typeof(DependencyService).GetField("DependencyImplementations", flags)?.GetValue(null)?.GetType().GetMethod("Clear")
                ?.Invoke(typeof(DependencyService).GetField("DependencyImplementations", flags).GetValue(null), null);
            typeof(MessagingCenter).GetMethod("ClearSubscribers", flags)?.Invoke(null, null);
        }

        Shown Find(string target)
        {
            if (int.TryParse(target, out int number))
                return _shown.FirstOrDefault(s => s.Number == number) ?? throw new DeviceException($"nothing numbered {number} is shown");
            return _shown.FirstOrDefault(s => s.Text.Equals(target, StringComparison.OrdinalIgnoreCase) && s.Tappable)
                ?? _shown.FirstOrDefault(s => s.Text.Equals(target, StringComparison.OrdinalIgnoreCase))
                ?? _shown.FirstOrDefault(s => s.Text.IndexOf(target, StringComparison.OrdinalIgnoreCase) >= 0)
                ?? throw new DeviceException($"no '{target}' is shown");
        }

        static void Activate(Shown shown)
        {
            switch (shown.Target)
            {
                case Button button:
                    if (!button.IsEnabled)
                        throw new DeviceException($"'{shown.Text}' is disabled");
                    ((IButtonController)button).SendClicked();
                    return;
                case ImageButton imageButton:
                    ((IButtonController)imageButton).SendClicked();
                    return;
                case ToolbarItem item:
                    ((IMenuItemController)item).Activate();
                    return;
                case Page tab when tab.Parent is MultiPage<Page> tabs:
                    tabs.CurrentPage = tab;
                    return;
                case Switch toggle:
                    toggle.IsToggled = !toggle.IsToggled;
                    return;
                case CheckBox check:
                    check.IsChecked = !check.IsChecked;
                    return;
                // A tap on a text field focuses it, as the finger does before typing.
                case InputView input when input.IsEnabled:
                    ((IVisualElementController)input).SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, true);
                    return;
            }
            // Else the nearest tap gesture or list item around what was tapped.
            for (Element element = shown.Target; element != null && !(element is Page); element = element.Parent)
            {
                if (element is View view && view.IsEnabled && view.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault() is TapGestureRecognizer tap)
                {
                    tap.SendTapped(view);
                    return;
                }
                if (VisualTree.ItemOf(element) is ListItem item)
                {
                    TapItem(item);
                    return;
                }
            }
            throw new DeviceException($"'{shown.Text}' does not respond to a tap");
        }

        static void TapItem(ListItem item)
        {
            switch (item.Owner)
            {
                case ListView list:
                    if (item.Group >= 0)
                        list.NotifyRowTapped(item.Group, item.Index, (Cell)item.Content);
                    else
                        list.NotifyRowTapped(item.Index, (Cell)item.Content);
                    break;
                case SelectableItemsView items when items.SelectionMode == SelectionMode.Single:
                    items.SelectedItem = item.Item;
                    break;
                case SelectableItemsView items when items.SelectionMode == SelectionMode.Multiple:
                    if (!items.SelectedItems.Remove(item.Item))
                        items.SelectedItems.Add(item.Item);
                    break;
            }
        }

        string Render()
        {
            _shown.Clear();
            var text = new StringBuilder();
            var page = VisualTree.TopPage(Xamarin.Forms.Application.Current);
            if (page == null)
            {
                text.AppendLine("(no page)");
            }
            else
            {
                text.AppendLine(string.IsNullOrEmpty(page.Title) ? $"=== [{page.GetType().Name}] ===" : $"=== {page.Title} [{page.GetType().Name}] ===");
                if (page.Parent is MultiPage<Page> tabs)
                    text.AppendLine("tabs: " + string.Join("  ", tabs.Children.Select(t => $"{Number(t, t.Title, true)}. {(t == tabs.CurrentPage ? "[" + t.Title + "]" : t.Title)}")));
                if (NavigationPage.GetTitleView(page) is View titleView)
                    Walk(titleView, text, "");
                foreach (var item in page.ToolbarItems)
                    text.AppendLine($"{Number(item, item.Text, true)}. ({item.Text})  [toolbar]");
                Walk(page, text, "");
            }
            foreach (var dialog in SystemUi.Dialogs)
            {
                text.AppendLine($"+-- {dialog.Title} --");
                if (!string.IsNullOrEmpty(dialog.Message))
                    text.AppendLine("| " + dialog.Message);
                text.AppendLine("| " + string.Join("  ", dialog.Buttons.Select((b, i) => $"{i + 1}. ({b})")));
            }
            if (SystemUi.PendingPick != null)
                text.AppendLine("+-- gallery / camera: pick FILE, or back --");
            foreach (var request in SystemUi.TakeRequests())
                text.AppendLine("> " + request);
            return text.ToString();
        }

        void Walk(Element element, StringBuilder text, string indent)
        {
            if (element is VisualElement visual && !visual.IsVisible)
                return;
            if (VisualTree.ItemOf(element) != null)
            {
                // A list item: one numbered line with its texts; what can be typed into or pressed inside it is numbered after.
                var texts = VisualTree.Descendants(element).Where(IsShown).Select(TextOf).Where(t => !string.IsNullOrWhiteSpace(t) && t.Trim().Length > 0);
                string line = string.Join(" | ", texts.Select(t => t.Replace('\n', ' ')));
                if (line.Length == 0)
                    line = VisualTree.ItemOf(element).Item?.ToString() ?? "";
                text.AppendLine($"{indent}{Number(element, line, true)}. * {line}");
                foreach (var child in VisualTree.Children(element).ToList())
                    WalkControls(child, text, indent + "   ");
                return;
            }
            string shown = Describe(element, out bool tappable);
            if (shown != null)
                text.AppendLine($"{indent}{Number(element, TextOf(element) ?? shown, tappable)}. {shown}");
            // A radio button's template parts are shown as the button itself.
            if (element is RadioButton)
                return;
            foreach (var child in VisualTree.Children(element).ToList())
                Walk(child, text, indent);
        }

        void WalkControls(Element element, StringBuilder text, string indent)
        {
            if (element is VisualElement visual && !visual.IsVisible)
                return;
            // RadioButton: survey answers are radio groups inside list rows.
            if (element is InputView || element is Button || element is ImageButton || element is Switch || element is CheckBox || element is RadioButton || VisualTree.ItemOf(element) != null)
            {
                Walk(element, text, indent);
                return;
            }
            foreach (var child in VisualTree.Children(element).ToList())
                WalkControls(child, text, indent);
        }

        static bool IsShown(Element element)
        {
            for (var e = element; e != null; e = e.Parent)
                if (e is VisualElement visual && !visual.IsVisible)
                    return false;
            return true;
        }

        int Number(object target, string text, bool tappable)
        {
            var shown = new Shown(_shown.Count + 1, target, text ?? "", tappable);
            _shown.Add(shown);
            return shown.Number;
        }

        /// <summary>The text an element shows, as the user reads it.</summary>
        static string TextOf(Element element)
        {
            switch (element)
            {
                case Label label: return label.FormattedText?.ToString() ?? label.Text;
                case Button button: return button.Text;
                case Entry entry when !string.IsNullOrEmpty(entry.Text): return entry.IsPassword ? new string('•', entry.Text.Length) : entry.Text;
                case Editor editor when !string.IsNullOrEmpty(editor.Text): return editor.Text;
                case SearchBar search when !string.IsNullOrEmpty(search.Text): return search.Text;
                case Entry entry: return entry.Placeholder;
                case Editor editor: return editor.Placeholder;
                case SearchBar search: return search.Placeholder;
                case Picker picker: return picker.SelectedIndex >= 0 && picker.SelectedIndex < picker.Items.Count ? picker.Items[picker.SelectedIndex] : picker.Title;
                case DatePicker date: return date.Date.ToString(string.IsNullOrEmpty(date.Format) ? "d" : date.Format);
                case TimePicker time: return DateTime.Today.Add(time.Time).ToString(string.IsNullOrEmpty(time.Format) ? "t" : time.Format);
                case TextCell cell: return string.IsNullOrEmpty(cell.Detail) ? cell.Text : cell.Text + " — " + cell.Detail;
                default: return null;
            }
        }

        /// <summary>How an element shows in the printout (null: it is not numbered), and whether a tap does something.</summary>
        static string Describe(Element element, out bool tappable)
        {
            tappable = element is View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().Any();
            string text = TextOf(element);
            switch (element)
            {
                case Button button:
                    tappable = true;
                    return $"({text}){(button.IsEnabled ? "" : "  [disabled]")}";
                case ImageButton imageButton:
                    tappable = true;
                    return $"(image button {imageButton.AutomationId ?? SourceName(imageButton.Source)})";
                case Entry entry:
                    return string.IsNullOrEmpty(entry.Text) ? $"[{entry.Placeholder}]  (empty)" : $"[{text}]";
                case Editor editor:
                    return string.IsNullOrEmpty(editor.Text) ? $"[{editor.Placeholder}]  (empty)" : $"[{text}]";
                case SearchBar search:
                    return string.IsNullOrEmpty(search.Text) ? $"[search: {search.Placeholder}]  (empty)" : $"[search: {text}]";
                case Picker _:
                case DatePicker _:
                case TimePicker _:
                    return $"[{text} ▾]";
                case Switch toggle:
                    tappable = true;
                    return $"switch {(toggle.IsToggled ? "on" : "off")}";
                case CheckBox check:
                    tappable = true;
                    return check.IsChecked ? "[x]" : "[ ]";
                case RadioButton radio:
                    // Its mark and its content; a tap goes to its own tap gesture.
                    tappable = true;
                    return $"({(radio.IsChecked ? "o" : " ")}) {radio.Content}";
                case ActivityIndicator busy:
                    return busy.IsRunning ? "(loading…)" : null;
                case Label _:
                case TextCell _:
                    return string.IsNullOrWhiteSpace(text) ? null : text;
                case Image image when tappable:
                    return $"(image {image.AutomationId ?? SourceName(image.Source)})";
                case View container when tappable:
                    // A tappable container: what it holds, as one thing to tap (its parts are numbered after it).
                    var inside = VisualTree.Descendants(container).Skip(1).Where(IsShown).Select(TextOf).Where(t => !string.IsNullOrWhiteSpace(t));
                    return $"(tap: {string.Join(" | ", inside)})";
                default:
                    return null;
            }
        }

        static string SourceName(ImageSource source)
        {
            switch (source)
            {
                case FileImageSource file: return file.File;
                case UriImageSource uri: return uri.Uri?.ToString();
                default: return source == null ? "(none)" : "";
            }
        }

        /// <summary>Something numbered on the last printout.</summary>
        class Shown
        {
            public Shown(int number, object target, string text, bool tappable)
            {
                Number = number;
                Target = target as Element;
                Text = text;
                Tappable = tappable;
            }

            public int Number { get; }
            public Element Target { get; }
            public string Text { get; }
            public bool Tappable { get; }
        }
    }

    /// <summary>A command the device can't carry out (nothing such is shown, or it doesn't respond).</summary>
    public class DeviceException : Exception
    {
        public DeviceException(string message) : base(message)
        {
        }
    }
}
