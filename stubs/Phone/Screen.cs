// Stand-in for the phone's screen: a text screen that shows the top page and takes touches as commands
// (show | type NAME TEXT | tap NAME | item NAME INDEX [VIEW] | tab TITLE | back | touch X Y | wait SECONDS | quit).
// type also sets a RangeSlider (VALUE, or LOWER UPPER), a DatePicker (MM/dd/yyyy) and a TimePicker (HH:mm); item with
// a VIEW taps the view inside that row named so or showing that text or picture. Only a shown element can be tapped
// (a view that takes no tap passes it to the view under it in its grid cell, else to the view around it);
// `tap outside` touches outside the top popup (its transparent close area, else its background).
// `account facebook|google NAME EMAIL` sets the account the sign-in answers with; `photo FILE` names the picture the
// photo picker picks.
// It also does the platform's page life cycle: pages that come on screen get Appearing, pages that
// leave it get Disappearing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using CocosSharp;
using DLToolkit.Forms.Controls;
using Garmerel;
using Garmerel.Models;
using Garmerel.NativeControls;
using Microcharts.Forms;
using Rg.Plugins.Popup.Services;
using TouchEffect;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.RangeSlider.Forms;

namespace Phone
{
    public class Screen
    {
        static List<Page> onScreen = new List<Page>();
        static bool syncing;

        public bool HasQuit => PhoneDevice.HasQuit;

        /// <summary>Starts the device and the app as the platform does: new App(), then its start (OnStart); with a
        /// page, the app shows that page instead of starting.</summary>
        public static Screen Start(Func<Page> page = null)
        {
            PhoneDevice.Start();
            PhoneDevice.AfterWork -= SyncLifeCycle;
            PhoneDevice.AfterWork += SyncLifeCycle;
            PhoneDevice.HasQuit = false;
            PhoneDevice.Invoke(() =>
            {
                foreach (var popup in PopupNavigation.PopupStack)
                    PopupNavigation.RemovePageAsync(popup, false);
                onScreen = new List<Page>();
                // On a phone each start of the app is a new process: what the app before subscribed to
                // (its pages' MessagingCenter handlers) hears nothing of this one.
                var clear = typeof(MessagingCenter).GetMethod("ClearSubscribers", BindingFlags.Static | BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                clear?.Invoke(clear.IsStatic ? null : MessagingCenter.Instance, null);
                PhoneServices.Subscribe();
                // Nor do its timers run on, and its lobby connection closes with it.
                PhoneDevice.Process++;
                if (Application.Current != null)
                    App.objMainUserViewModel?.CloseSocketConnection();
                var app = new App();
                // A test that shows a page of its own starts the app without the program's start.
                if (page == null)
                    app.SendStart();
                else
                    app.MainPage = page();
            });
            PhoneDevice.Settle();
            PhoneServices.TakeNotices();
            return new Screen();
        }

        /// <summary>Shows a page (made on the main thread) as the app's main page.</summary>
        public void Show(Func<Page> page)
        {
            PhoneDevice.Invoke(() => Application.Current.MainPage = page());
            PhoneDevice.Settle();
        }

        /// <summary>The page that takes touches: the top popup, else the top modal page, else the current tab.</summary>
        public Page TopPage => PhoneDevice.Invoke(() => Visible().LastOrDefault());

        /// <summary>Runs several commands, one a line; returns all that was printed.</summary>
        public string RunAll(string commands)
        {
            var output = new StringBuilder();
            foreach (var line in commands.Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0))
            {
                output.Append(Run(line));
                if (HasQuit) break;
            }
            return output.ToString();
        }

        /// <summary>Runs one command and returns what the screen prints after it.</summary>
        public string Run(string command)
        {
            var parts = command.Trim().Split(new[] { ' ' }, 2);
            var verb = parts[0].ToLowerInvariant();
            var rest = parts.Length > 1 ? parts[1].Trim() : "";
            var output = new StringBuilder();
            try
            {
                switch (verb)
                {
                    case "show": break;
                    case "wait":
                        Thread.Sleep(TimeSpan.FromSeconds(double.Parse(rest, CultureInfo.InvariantCulture)));
                        break;
                    case "quit":
                        PhoneDevice.HasQuit = true;
                        return "bye\n";
                    case "back":
                        PhoneDevice.Invoke(Back);
                        break;
                    case "tab":
                        PhoneDevice.Invoke(() => Tab(rest));
                        break;
                    case "tap":
                        PhoneDevice.Invoke(() => { if (rest == "outside") Outside(); else Tap(FindNamed(rest)); });
                        break;
                    case "type":
                        {
                            var args = rest.Split(new[] { ' ' }, 2);
                            PhoneDevice.Invoke(() => TypeText(FindNamed(args[0]), args.Length > 1 ? args[1] : ""));
                            break;
                        }
                    case "item":
                        {
                            var args = rest.Split(new[] { ' ' }, 3);
                            PhoneDevice.Invoke(() => Item(FindNamed(args[0]), int.Parse(args[1]), args.Length > 2 ? args[2] : null));
                            break;
                        }
                    case "account":
                        Account(rest.Split(' '));
                        break;
                    case "photo":
                        if (rest.Length > 0 && !File.Exists(rest))
                            throw new InvalidOperationException("no file " + rest);
                        ImageCropper.PhotoToPick = rest.Length > 0 ? Path.GetFullPath(rest) : null;
                        break;
                    case "touch":
                        {
                            var args = rest.Split(' ');
                            Touch(float.Parse(args[0], CultureInfo.InvariantCulture), float.Parse(args[1], CultureInfo.InvariantCulture));
                            break;
                        }
                    default:
                        output.AppendLine("unknown command: " + verb);
                        break;
                }
            }
            catch (Exception ex)
            {
                output.AppendLine("error: " + ex.Message);
            }
            PhoneDevice.Settle();
            output.Append(PhoneDevice.Invoke(Describe));
            return output.ToString();
        }

        // ---- the page life cycle ----

        static IEnumerable<Page> Popups() => PopupNavigation.PopupStack;

        /// <summary>The pages on screen, bottom to top: the main page (or top modal page) down its current
        /// pages, then the popups.</summary>
        static List<Page> Visible()
        {
            var pages = new List<Page>();
            var root = Application.Current?.MainPage;
            if (root == null)
                return pages;
            var modals = root.Navigation.ModalStack;
            if (modals.Count > 0)
                root = modals[modals.Count - 1];
            for (var page = root; page != null; page = (page as IPageContainer<Page>)?.CurrentPage)
                pages.Add(page);
            pages.AddRange(Popups());
            return pages;
        }

        static readonly PropertyInfo IsPlatformEnabled = typeof(VisualElement).GetProperty("IsPlatformEnabled", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);

        static void SyncLifeCycle()
        {
            if (syncing || Application.Current == null)
                return;
            syncing = true;
            try
            {
                for (int i = 0; i < 5; i++)
                {
                    var now = Visible();
                    if (now.SequenceEqual(onScreen))
                        break;
                    var before = onScreen;
                    onScreen = now;
                    foreach (var gone in before.Where(p => !now.Contains(p)).Reverse())
                        gone.SendDisappearing();
                    foreach (var come in now.Where(p => !before.Contains(p)))
                    {
                        // A page on screen has its platform: what it held back until then (alerts) goes ahead.
                        IsPlatformEnabled.SetValue(come, true);
                        come.SendAppearing();
                    }
                }
            }
            finally
            {
                syncing = false;
            }
        }

        // ---- finding what a name means on the top page ----

        /// <summary>Every named element on the page with its name, in the order of the page's tree.</summary>
        static List<KeyValuePair<string, Element>> NamedElements(Page page)
        {
            var names = new Dictionary<Element, string>();
            foreach (var field in page.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                if (typeof(Element).IsAssignableFrom(field.FieldType) && !field.Name.Contains("<") && field.GetValue(page) is Element e && !names.ContainsKey(e))
                    names[e] = field.Name;
            var ordered = new List<KeyValuePair<string, Element>>();
            var seen = new HashSet<Element>();
            Walk(page, el =>
            {
                if (NameScope.GetNameScope(el) is NameScope scope)
                {
                    var dict = typeof(NameScope).GetField("_names", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(scope) as IDictionary;
                    if (dict != null)
                        foreach (DictionaryEntry entry in dict)
                            if (entry.Value is Element named && !names.ContainsKey(named))
                                names[named] = (string)entry.Key;
                }
                if (!string.IsNullOrEmpty(el.StyleId) && !names.ContainsKey(el) && el != page && el.StyleId != el.GetType().FullName)
                    names[el] = el.StyleId;
            });
            Walk(page, el =>
            {
                if (names.TryGetValue(el, out var name) && seen.Add(el))
                    ordered.Add(new KeyValuePair<string, Element>(name, el));
            });
            return ordered;
        }

        static void Walk(Element element, Action<Element> visit)
        {
            visit(element);
            foreach (var child in ((IElementController)element).LogicalChildren.ToList())
                Walk(child, visit);
        }

        static Element FindNamed(string name)
        {
            var page = Visible().LastOrDefault() ?? throw new InvalidOperationException("nothing on screen");
            var found = page.FindByName(name) as Element
                ?? NamedElements(page).Where(p => p.Key == name).Select(p => p.Value).FirstOrDefault();
            // An element without a name is found by the text or picture it shows.
            if (found == null)
                Walk(page, e => { if (found == null && IsShown(e) && OwnText(e) == name) found = e; });
            return found ?? throw new InvalidOperationException("no element " + name + " on " + page.GetType().Name);
        }

        static bool IsShown(Element element)
        {
            for (var e = element; e != null && !(e is Page); e = e.Parent)
                if (e is VisualElement v && !v.IsVisible)
                    return false;
            return true;
        }

        // ---- the commands ----

        static void Back()
        {
            var popups = Popups().ToList();
            if (popups.Count > 0)
            {
                if (!popups.Last().SendBackButtonPressed())
                    PopupNavigation.PopAsync(true);
                return;
            }
            var root = Visible().FirstOrDefault();
            if (root != null && !root.SendBackButtonPressed())
                PhoneServices.Print("the app went to the background");
        }

        static void Tab(string title)
        {
            var tabs = Visible().OfType<TabbedPage>().LastOrDefault() ?? throw new InvalidOperationException("no tabs on screen");
            tabs.CurrentPage = tabs.Children.FirstOrDefault(c => string.Equals(c.Title, title, StringComparison.OrdinalIgnoreCase))
                ?? throw new InvalidOperationException("no tab " + title);
        }

        /// <summary>A touch outside the top popup's panel: on its transparent close area if it has one, else on its background.</summary>
        static void Outside()
        {
            var popup = PopupNavigation.PopupStack.LastOrDefault() ?? throw new InvalidOperationException("no popup on screen");
            BoxView area = null;
            Walk(popup, e => { if (area == null && e is BoxView box && box.BackgroundColor == Color.Transparent && IsShown(box) && box.GestureRecognizers.Any()) area = box; });
            if (area != null)
                Tap(area);
            else
                popup.SendBackgroundClick();
        }

        /// <summary>The account the Facebook or Google sign-in answers with (account facebook|google NAME EMAIL); without
        /// a name and e-mail the sign-in is cancelled.</summary>
        static void Account(string[] args)
        {
            string email = args.Length > 2 ? args.Last() : null, name = string.Join(" ", args.Skip(1).Take(args.Length - 2));
            if (args[0] == "facebook")
                FacebookManager.Account = email == null ? null : new FacebookUser { Id = email, FirstName = args[1], LastName = string.Join(" ", args.Skip(2).Take(args.Length - 3)), Email = email };
            else if (args[0] == "google")
                GoogleManager.Account = email == null ? null : new GoogleUser { Name = name, Email = email };
            else
                throw new InvalidOperationException("account facebook|google NAME EMAIL");
        }

        static void Tap(Element element)
        {
            if (!IsShown(element))
                throw new InvalidOperationException((element.StyleId ?? element.GetType().Name) + " is not shown");
            // A disabled label or picture without a gesture of its own lets the tap through.
            if (element is VisualElement v && !v.IsEnabled && !((element is Label || element is Image) && !((View)element).GestureRecognizers.Any()))
                throw new InvalidOperationException((element.StyleId ?? element.GetType().Name) + " is disabled");
            switch (element)
            {
                case Button button: button.SendClicked(); return;
                case ImageButton imageButton: imageButton.SendClicked(); return;
                case Switch toggle: toggle.IsToggled = !toggle.IsToggled; return;
                case CheckBox check: check.IsChecked = !check.IsChecked; return;
                case RadioButton radio: radio.IsChecked = true; return;
                case TouchView touch: touch.SendTap(); return;
            }
            for (var e = element; e != null && !(e is Page); e = e.Parent)
            {
                if (e is View view)
                {
                    var taps = view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList();
                    if (taps.Count > 0)
                    {
                        foreach (var tap in taps)
                            tap.SendTapped(view);
                        return;
                    }
                }
                if (e != element && (e is Button || e is TouchView))
                {
                    (e as Button)?.SendClicked();
                    (e as TouchView)?.SendTap();
                    return;
                }
                // A view that takes no tap lets it through to a view under it in the same grid cell.
                if (e is View self && self.Parent is Grid grid && grid.Children.Take(grid.Children.IndexOf(self)).LastOrDefault(u => Grid.GetRow(u) == Grid.GetRow(self)
                    && Grid.GetColumn(u) == Grid.GetColumn(self) && IsShown(u) && (u.GestureRecognizers.OfType<TapGestureRecognizer>().Any() || u is Button || u is TouchView)) is View under)
                {
                    Tap(under);
                    return;
                }
            }
            throw new InvalidOperationException("nothing happens when " + element.GetType().Name + " is tapped");
        }

        static readonly BindablePropertyKey IsFocusedKey = VisualElement.IsFocusedPropertyKey;

        /// <summary>Text into an entry; a slider's value (VALUE, or LOWER UPPER for both thumbs), a date
        /// (MM/dd/yyyy) or a time (HH:mm) as its picker sets it; between a focus and an unfocus.</summary>
        static void TypeText(Element element, string text)
        {
            Action set;
            switch (element)
            {
                case InputView view: set = () => view.Text = text; break;
                case RangeSlider slider:
                    var values = text.Split(' ').Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToList();
                    if (values.Any(v => v < slider.MinimumValue || v > slider.MaximumValue))
                        throw new InvalidOperationException("the slider goes from " + slider.MinimumValue + " to " + slider.MaximumValue);
                    set = () => { if (values.Count > 1) slider.LowerValue = values[0]; slider.UpperValue = values.Last(); };
                    break;
                case DatePicker picker:
                    var date = DateTime.ParseExact(text, "MM/dd/yyyy", CultureInfo.InvariantCulture);
                    if (date < picker.MinimumDate || date > picker.MaximumDate)
                        throw new InvalidOperationException("the date goes from " + picker.MinimumDate.ToString("MM/dd/yyyy") + " to " + picker.MaximumDate.ToString("MM/dd/yyyy"));
                    set = () => picker.Date = date;
                    break;
                case TimePicker picker:
                    var time = TimeSpan.ParseExact(text, @"h\:mm", CultureInfo.InvariantCulture);
                    set = () => picker.Time = time;
                    break;
                default:
                    throw new InvalidOperationException(element.GetType().Name + " takes no text");
            }
            var controller = (IElementController)element;
            controller.SetValueFromRenderer(IsFocusedKey, true);
            set();
            controller.SetValueFromRenderer(IsFocusedKey, false);
        }

        /// <summary>A tap on a row, or with a name on the view inside the row named so or showing that text or picture.</summary>
        static void Item(Element element, int index, string name)
        {
            var items = Items(element);
            if (items == null)
            {
                if (element is Layout<View> layout)
                {
                    Tap(name == null ? layout.Children[index] : InRow(layout.Children[index], name));
                    return;
                }
                throw new InvalidOperationException(element.GetType().Name + " has no rows");
            }
            var item = items[index];
            if (name == null && element is FlowListView flow)
            {
                flow.SendFlowItemTapped(null, item);
                return;
            }
            if (name == null && element is ListView list)
            {
                list.NotifyRowTapped(index, null);
                return;
            }
            var row = RowView(element, item);
            // The row's cell (or the row) sits in the list, keeping the row's binding context.
            if (row != null)
                (row.Parent ?? row).Parent = element;
            if (name != null)
            {
                Tap(InRow(row ?? throw new InvalidOperationException(element.GetType().Name + " has no row views"), name));
                return;
            }
            if (row is View rowView && rowView.GestureRecognizers.OfType<TapGestureRecognizer>().Any())
            {
                foreach (var tap in rowView.GestureRecognizers.OfType<TapGestureRecognizer>())
                    tap.SendTapped(rowView);
                return;
            }
            if (element is SelectableItemsView selectable)
                selectable.SelectedItem = item;
            else if (element is CarouselView carousel)
                carousel.CurrentItem = item;
            else
                throw new InvalidOperationException("nothing happens when a row of " + element.GetType().Name + " is tapped");
        }

        static Element InRow(Element row, string name)
        {
            Element found = null;
            Walk(row, e => { if (found == null && IsShown(e) && (e.StyleId == name || OwnText(e) == name)) found = e; });
            return found ?? throw new InvalidOperationException("no " + name + " in the row");
        }

        /// <summary>The game table's view (CocosSharp's view) shown on the page, if any.</summary>
        static CocosSharpView TableView(Page page)
        {
            CocosSharpView table = null;
            Walk(page, e => { if (table == null && e is CocosSharpView view && IsShown(view)) table = view; });
            return table;
        }

        /// <summary>A touch on the game table's view (CocosSharp's view), on the main thread.</summary>
        static void Touch(float x, float y)
        {
            PhoneDevice.Invoke(() =>
            {
                foreach (var page in Visible().AsEnumerable().Reverse())
                {
                    CocosSharpView table = TableView(page);
                    if (table != null)
                    {
                        table.DispatchTouch(x, y);
                        return;
                    }
                }
                throw new InvalidOperationException("no game table on screen");
            });
        }

        // ---- what the screen shows ----

        static IList Items(Element element)
        {
            if (element is Picker)
                return null;
            var source = element.GetType().GetProperty("FlowItemsSource")?.GetValue(element)
                ?? element.GetType().GetProperty("ItemsSource")?.GetValue(element);
            return source is IEnumerable e ? e.Cast<object>().ToList() : null;
        }

        static Element RowView(Element list, object item)
        {
            var template = (list.GetType().GetProperty("FlowColumnTemplate")?.GetValue(list)
                ?? list.GetType().GetProperty("ItemTemplate")?.GetValue(list)) as DataTemplate;
            if (template is DataTemplateSelector selector)
                template = selector.SelectTemplate(item, list);
            var content = template?.CreateContent();
            if (content is ViewCell cell)
            {
                cell.BindingContext = item;
                return cell.View;
            }
            if (content is Element element)
            {
                element.BindingContext = item;
                return element;
            }
            return null;
        }

        static string RowText(Element list, object item)
        {
            try
            {
                var row = RowView(list, item);
                if (row is TextCell textCell)
                    return (textCell.Text + " " + textCell.Detail).Trim();
                if (row != null)
                {
                    var texts = new List<string>();
                    Walk(row, e =>
                    {
                        var t = IsShown(e) ? OwnText(e) : null;
                        if (!string.IsNullOrEmpty(t)) texts.Add(t);
                    });
                    if (texts.Count > 0)
                        return string.Join(" | ", texts);
                }
            }
            catch (Exception)
            {
            }
            return item?.ToString();
        }

        /// <summary>The text an element itself shows, or null.</summary>
        static string OwnText(Element element)
        {
            switch (element)
            {
                case Label label: return label.FormattedText?.ToString() ?? label.Text;
                case Entry entry: return entry.IsPassword ? new string('*', entry.Text?.Length ?? 0) : (string.IsNullOrEmpty(entry.Text) ? "" : entry.Text);
                case Editor editor: return editor.Text;
                case SearchBar search: return search.Text;
                case Button button: return button.Text;
                case Switch toggle: return toggle.IsToggled ? "on" : "off";
                case CheckBox check: return check.IsChecked ? "checked" : "unchecked";
                case RadioButton radio: return (radio.IsChecked ? "(o) " : "( ) ") + radio.Content;
                case Picker picker: return picker.SelectedItem?.ToString() ?? picker.Title;
                case Slider slider: return slider.Value.ToString(CultureInfo.InvariantCulture);
                case RangeSlider range: return FormattableString.Invariant($"{(range.MinThumbHidden ? "" : range.LowerValue.ToString(CultureInfo.InvariantCulture) + " ")}{range.UpperValue} ({range.MinimumValue}..{range.MaximumValue})");
                case DatePicker date: return date.Date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
                case TimePicker time: return time.Time.ToString(@"hh\:mm");
                case ProgressBar progress: return progress.Progress.ToString(CultureInfo.InvariantCulture);
                case ActivityIndicator busy: return busy.IsRunning ? "busy" : null;
                case Image image: return (image.Source as FileImageSource)?.File;
                case ChartView chart: return chart.Chart == null ? null : string.Join(" | ", chart.Chart.Entries.Select(p => p.Label + " " + (p.ValueLabel ?? p.Value.ToString(CultureInfo.InvariantCulture))));
            }
            return element.GetType().GetProperty("LabelText")?.GetValue(element) as string;
        }

        static string Describe()
        {
            var sb = new StringBuilder();
            if (PhoneDevice.HasQuit)
                sb.AppendLine("(the app has quit)");
            var page = Visible().LastOrDefault();
            if (page == null)
            {
                sb.AppendLine("(nothing on screen)");
            }
            else
            {
                sb.AppendLine("== " + page.GetType().Name + (string.IsNullOrEmpty(page.Title) ? "" : " \"" + page.Title + "\""));
                if (page is TabbedPage || page.Parent is TabbedPage)
                {
                    var tabs = (page as TabbedPage) ?? (TabbedPage)page.Parent;
                    sb.AppendLine("tabs: " + string.Join(" ", tabs.Children.Select(c => c == tabs.CurrentPage ? "[" + c.Title + "]" : c.Title)));
                }
                var named = NamedElements(page);
                foreach (var pair in named)
                {
                    if (!IsShown(pair.Value))
                        continue;
                    var text = OwnText(pair.Value);
                    if (text == null && pair.Value is Layout || pair.Value is ContentView)
                    {
                        var inner = new List<string>();
                        Walk(pair.Value, e => { if (e != pair.Value && IsShown(e) && !named.Any(n => n.Value == e) && !string.IsNullOrEmpty(OwnText(e))) inner.Add(OwnText(e)); });
                        text = inner.Count > 0 ? string.Join(" ", inner) : null;
                    }
                    var disabled = pair.Value is VisualElement v && !v.IsEnabled ? " (disabled)" : "";
                    sb.AppendLine(pair.Key + " [" + pair.Value.GetType().Name + "]" + disabled + (text != null ? ": " + text : ""));
                }
                Walk(page, e =>
                {
                    if (!IsShown(e)) return;
                    var items = Items(e);
                    if (items == null) return;
                    var name = named.Where(n => n.Value == e).Select(n => n.Key).FirstOrDefault() ?? e.GetType().Name;
                    sb.AppendLine("list " + name + ": " + items.Count + " rows");
                    for (int i = 0; i < items.Count && i < 50; i++)
                        sb.AppendLine("  " + i + ": " + RowText(e, items[i]));
                });
            }
            CocosSharpView table = page == null ? null : TableView(page);
            if (table?.GameView?.RunningScene != null)
            {
                // The game table's scene: the texts of its visible labels, top-down as they stand.
                var labels = new List<string>();
                void Scene(CCNode node)
                {
                    if (!node.Visible) return;
                    if (node is CCLabel label && !string.IsNullOrWhiteSpace(label.Text)) labels.Add(label.Text.Replace("\n", " "));
                    foreach (var child in node.Children.ToList()) Scene(child);
                }
                Scene(table.GameView.RunningScene);
                sb.AppendLine("table: " + string.Join(" | ", labels));
            }
            foreach (var line in PhoneServices.TakeNotices())
                sb.AppendLine(line);
            return sb.ToString();
        }
    }
}
