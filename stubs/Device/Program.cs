// Stand-in for the phone: the device that runs the app SelveTor.Droid on the Android stand-in. It starts the app's
// Application and its launcher activity, then reads typed commands from standard input, one a line (screen, click,
// type, check, row, web, link, finger, scan, push, location, ar, back, help, quit), does them as the user's hand would, runs the UI loop until it is idle and
// prints what happened, each answer followed by a blank line. With --server-data it first starts the stand-in for the
// app's servers (stubs/Server) in its own process and points the app at it.
using System;
using System.Collections.Generic;
using DiagnosticListener = System.Diagnostics.DiagnosticListener;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content.Res;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Google.Android.Material.Snackbar;
using Google.Android.Material.TextField;
using Library.SelveTor.Portable.Network.ApiUrls;
using SelveTor.Server;
using Xamarin.Google.Android.Play.Core.AppUpdate;

namespace SelveTor.Device
{
    public static class Program
    {
        private const string AppAssemblyName = "SelveTor.Droid";
        private const string DeviceDirVariable = "SELVETOR_DEVICE_DIR";

        private const string Usage =
            "SelveTor.Device [--device-dir DIR] [--server-data FILE] [--store-version-code N] [--no-ar]\n" +
            "  --device-dir DIR     keep the device's data (preferences, databases, cache) in DIR; a new folder is a fresh device\n" +
            "  --server-data FILE   start the app's servers (stubs/Server) on this machine with the seed FILE, and point the app at them\n" +
            "  --store-version-code N  the app store offers version code N of the app (an update when N is above the app's own)\n" +
            "  --no-ar              the phone has no AR (ARCore is not installed)";

        private const string Commands =
            "screen            the views showing: the activity's, then each dialog's on top, the last toast and snackbar\n" +
            "click ID          tap the view with that id\n" +
            "click ID TEXT     tap the link that reads TEXT in the text of the view with that id\n" +
            "type ID TEXT      set the text of the text field with that id (TEXT is the rest of the line)\n" +
            "check ID          toggle the checkbox or switch with that id\n" +
            "row LIST-ID N     tap row N (from 0) of the list with that id; turn the number picker with that id to row N\n" +
            "web ID URL        the page in the web view with that id follows a link to URL\n" +
            "link URL          open URL as a tap on a link to it elsewhere on the phone (an e-mail) does: in the app's activity\n" +
            "                  that takes such links, else in the browser\n" +
            "finger ok|fail    the enrolled finger (ok) or another one (fail) touches the fingerprint sensor\n" +
            "scan TEXT         the camera sees the barcode TEXT: the scanning screen showing reads it\n" +
            "push TEXT         a push message whose data is TEXT comes to the app (screen lists the notifications showing;\n" +
            "                  row notifications N taps notification N)\n" +
            "location LAT LNG  location is on and the phone is at that latitude and longitude (decimal degrees)\n" +
            "ar aim X Y Z      the AR camera, 1.3 m above the floor's middle (0 0 0), points its centre at X Y Z (metres, y up)\n" +
            "ar image NAME     the AR camera sees the image NAME (a special stamp's picture)\n" +
            "back              press Back\n" +
            "help              this list\n" +
            "quit              stop (so does the end of the input)\n" +
            "ID is the id's name in the layout (login_button); the framework's own ids may have android: in front (android:button1 is an\n" +
            "alert dialog's positive button, button2 its negative one). ID[N] is the view N (from 0) of those with that id, as screen\n" +
            "lists them in the top window (rb_allow[1] in the second row of a list): a dialog showing takes every tap.";

        public static int Main(string[] args)
        {
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--device-dir" && i + 1 < args.Length)
                {
                    var directory = Path.GetFullPath(args[++i]);
                    Directory.CreateDirectory(directory);
                    Environment.SetEnvironmentVariable(DeviceDirVariable, directory);
                    // The app opens its databases in the user's application-data folder, which on
                    // Linux is XDG_CONFIG_HOME.
                    Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", directory);
                }
                else if (args[i] == "--server-data" && i + 1 < args.Length)
                {
                    // The server lives as long as the device program.
                    var server = StandInServer.Start(Path.GetFullPath(args[++i]));
                    Environment.SetEnvironmentVariable(BaseUrl.ServerUrlVariable, server.Url);
                }
                else if (args[i] == "--store-version-code" && i + 1 < args.Length && int.TryParse(args[i + 1], out var storeVersionCode))
                {
                    AppUpdateManagerFactory.StoreVersionCode = storeVersionCode;
                    i++;
                }
                else if (args[i] == "--no-ar")
                {
                    Google.AR.Core.ArWorld.Available = false;
                }
                else if (args[i] == "--help" || args[i] == "-h")
                {
                    Console.WriteLine(Usage);
                    Console.WriteLine();
                    Console.WriteLine(Commands);
                    return 0;
                }
                else
                {
                    Console.Error.WriteLine("unknown option " + args[i]);
                    Console.Error.WriteLine(Usage);
                    return 2;
                }
            }

            var serverUrl = BaseUrl.GetServerUrl();
            if (serverUrl != null)
            {
                WebView.PageServer = new Uri(serverUrl);
            }

            UiLoop.Install();
            UiLoop.UnhandledException += ReportError;
            DiagnosticListener.AllListeners.Subscribe(new HttpRequestsInFlight());
            if (!Start())
            {
                return 1;
            }

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0)
                {
                    continue;
                }
                if (line == "quit")
                {
                    break;
                }
                try
                {
                    Execute(line);
                }
                catch (Exception e)
                {
                    ReportError(e);
                }
                if (!UiLoop.RunUntilIdle())
                {
                    Console.WriteLine("(the app was still busy after " + UiLoop.DefaultTimeout.TotalSeconds + " s)");
                }
                Console.WriteLine();
            }
            return 0;
        }

        /// <summary>
        /// Starts the app as the launcher does: its Application (OnCreate), then the activity marked MainLauncher.
        /// </summary>
        private static bool Start()
        {
            Assembly app;
            try
            {
                app = Assembly.Load(new AssemblyName(AppAssemblyName));
            }
            catch (Exception e)
            {
                Console.WriteLine("The app's assembly " + AppAssemblyName + " could not be loaded: " + e.Message);
                return false;
            }

            var types = TypesOf(app).ToList();
            var applicationType = types.FirstOrDefault(t => typeof(Application).IsAssignableFrom(t) && t.IsDefined(typeof(ApplicationAttribute), false));
            var launcherType = types.FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t) && !t.IsAbstract
                && t.GetCustomAttribute<ActivityAttribute>(false)?.MainLauncher == true);
            if (launcherType == null)
            {
                Console.WriteLine("No activity in " + AppAssemblyName + " is marked [Activity(MainLauncher = true)]: there is nothing to launch.");
                return false;
            }

            try
            {
                ActivityStack.StartApplication(applicationType ?? typeof(Application));
                Firebase.Messaging.FirebaseMessagingService.DeviceStarted();
                ActivityStack.Launch(launcherType);
            }
            catch (Exception e)
            {
                Console.WriteLine("The app stopped while starting: " + e.GetType().Name + ": " + e.Message);
                Console.Error.WriteLine(e);
                return false;
            }
            if (!UiLoop.RunUntilIdle())
            {
                Console.WriteLine("(the app was still busy after " + UiLoop.DefaultTimeout.TotalSeconds + " s)");
            }
            Console.WriteLine("started " + (applicationType ?? typeof(Application)).FullName + ", launched " + launcherType.FullName);
            Console.WriteLine();
            return true;
        }

        private static IEnumerable<Type> TypesOf(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
        }

        private static void Execute(string line)
        {
            // command, id and the rest of the line as typed (a text to type may hold spaces)
            var command = Word(ref line);
            var afterCommand = line.Trim();
            var id = Word(ref line);
            var rest = line;

            if ((command == "click" || command == "type" || command == "check" || command == "row" || command == "web") && id == null)
            {
                Console.WriteLine(command + " needs an id (help lists the commands)");
                return;
            }
            switch (command)
            {
                case "screen":
                    PrintScreen();
                    break;
                case "click":
                    if (rest.Trim().Length > 0)
                    {
                        ClickLink(id, rest.Trim());
                    }
                    else
                    {
                        Click(id);
                    }
                    break;
                case "type":
                    TypeInto(id, rest);
                    break;
                case "check":
                    Check(id);
                    break;
                case "row":
                    Row(id, rest);
                    break;
                case "web":
                    FollowLink(id, rest.Trim());
                    break;
                case "link":
                    OpenLink(id);
                    break;
                case "finger":
                    Finger(id);
                    break;
                case "scan":
                    Scan(afterCommand);
                    break;
                case "push":
                    Push(afterCommand);
                    break;
                case "location":
                    SetLocation(id, rest.Trim());
                    break;
                case "ar":
                    Ar(id, rest.Trim());
                    break;
                case "back":
                    Console.WriteLine(ActivityStack.Back() ? "pressed Back" : "nothing is showing to go back from");
                    break;
                case "help":
                    Console.WriteLine(Commands);
                    break;
                default:
                    Console.WriteLine("unknown command " + command + " (help lists the commands)");
                    break;
            }
        }

        private static string Word(ref string line)
        {
            line = line.TrimStart();
            if (line.Length == 0)
            {
                return null;
            }
            int space = line.IndexOf(' ');
            var word = space < 0 ? line : line.Substring(0, space);
            line = space < 0 ? string.Empty : line.Substring(space + 1);
            return word;
        }

        private static void PrintScreen()
        {
            var current = ActivityStack.Current;
            var roots = ActivityStack.VisibleRoots;
            var dialogs = ActivityStack.Dialogs;
            int activityRoots = roots.Count - dialogs.Count;

            if (current == null)
            {
                Console.WriteLine("no activity: the app shows nothing");
            }
            else
            {
                var title = current.Title;
                Console.WriteLine("activity " + current.GetType().Name + (string.IsNullOrEmpty(title) ? "" : " \"" + title + "\""));
                if (activityRoots > 0)
                {
                    PrintTree(roots[0], 1, string.Empty);
                }
            }
            for (int i = 0; i < dialogs.Count; i++)
            {
                Console.WriteLine("dialog " + dialogs[i]);
                PrintTree(roots[activityRoots + i], 1, string.Empty);
            }

            var toast = ActivityStack.LastToast;
            if (toast != null)
            {
                Console.WriteLine("last toast \"" + OneLine(toast.Text) + "\"");
            }
            var snackbar = Snackbar.Shown.LastOrDefault();
            if (snackbar != null)
            {
                Console.WriteLine("last snackbar \"" + OneLine(snackbar.Text) + "\"" + (snackbar.ActionText == null ? "" : " [" + snackbar.ActionText + "]"));
            }
            var notifications = NotificationManager.Shown;
            for (int i = 0; i < notifications.Count; i++)
            {
                Console.WriteLine("notification " + i + " " + OneLine(notifications[i].ToString()));
            }
        }

        /// <summary>One line for the view and, indented below, its shown children; hidden views are left out.</summary>
        private static void PrintTree(View view, int depth, string prefix)
        {
            if (view == null || view.Visibility != ViewStates.Visible)
            {
                return;
            }
            Console.WriteLine(new string(' ', depth * 2) + prefix + Describe(view));
            if (view is ViewGroup group)
            {
                bool isList = view is RecyclerView || view is AdapterView;
                for (int i = 0; i < group.ChildCount; i++)
                {
                    PrintTree(group.GetChildAt(i), depth + 1, isList ? "row " + i + ": " : string.Empty);
                }
            }
        }

        /// <summary>The view's type, #id name and text (as the view tells them), with its hint, error and states.</summary>
        private static string Describe(View view)
        {
            var text = view.ToString();
            if (view is TextView textView)
            {
                if (!string.IsNullOrEmpty(textView.Hint))
                {
                    text += " hint \"" + textView.Hint + "\"";
                }
                if (!string.IsNullOrEmpty(textView.Error))
                {
                    text += " error \"" + textView.Error + "\"";
                }
            }
            if (view is ICheckable checkable && !(view is CompoundButton))
            {
                text += checkable.Checked ? " [x]" : " [ ]";
            }
            if (!view.Enabled)
            {
                text += " (disabled)";
            }
            return OneLine(text);
        }

        private static string OneLine(string text) => (text ?? string.Empty).Replace("\r", "").Replace("\n", "\\n");

        /// <summary>The id's name as the app's resource class (or the framework) gives it; null for a view without one.</summary>
        private static string IdName(View view)
        {
            if (view.Id == View.NoId)
            {
                return null;
            }
            try
            {
                return Application.Context.Resources.GetResourceEntryName(view.Id);
            }
            catch (Resources.NotFoundException)
            {
                return null;
            }
        }

        /// <summary>
        /// The first shown view with that id name in the top window (a dialog showing takes every tap), else in the
        /// snackbar showing; with "[N]" after the name, the view N (from 0) of those.
        /// </summary>
        private static View Find(string asked)
        {
            var name = asked;
            int skip = 0;
            var bracket = name.IndexOf('[');
            if (bracket > 0 && name.EndsWith("]") && int.TryParse(name.Substring(bracket + 1, name.Length - bracket - 2), out skip) && skip >= 0)
            {
                name = name.Substring(0, bracket);
            }
            var roots = ActivityStack.VisibleRoots;
            var snackbar = Snackbar.Shown.LastOrDefault(x => x.IsShown);
            var found = ShownViews(roots.LastOrDefault()).Concat(ShownViews(snackbar?.View)).Where(x => HasIdName(x, name)).Skip(skip).FirstOrDefault();
            if (found != null)
            {
                return found;
            }
            Console.WriteLine("no view with the id " + asked + " is showing" + (roots.SkipLast(1).SelectMany(ShownViews).Any(x => HasIdName(x, name))
                ? ": it is under the dialog " + ActivityStack.TopDialog + ", which takes the taps"
                : string.Empty));
            return null;
        }

        private static bool HasIdName(View view, string name)
        {
            var idName = IdName(view);
            return idName != null && (idName == name || idName == "android:" + name);
        }

        private static IEnumerable<View> ShownViews(View view)
        {
            if (view == null || view.Visibility != ViewStates.Visible)
            {
                yield break;
            }
            yield return view;
            if (view is ViewGroup group)
            {
                for (int i = 0; i < group.ChildCount; i++)
                {
                    foreach (var child in ShownViews(group.GetChildAt(i)))
                    {
                        yield return child;
                    }
                }
            }
        }

        private static void Click(string id)
        {
            var view = Find(id);
            if (view == null)
            {
                return;
            }
            var description = Describe(view);
            if (view is TextInputLayout field && field.IsEndIconVisible)
            {
                // A text field's frame takes taps on its end icon.
                field.PerformEndIconClick();
                Console.WriteLine("tapped the end icon of " + description);
                return;
            }
            if (!ActivityStack.Tap(view))
            {
                // A snackbar lies over the windows, outside them.
                view.PerformClick();
            }
            Console.WriteLine("tapped " + description);
        }

        private static void ClickLink(string id, string linkText)
        {
            var view = Find(id);
            if (view == null)
            {
                return;
            }
            var description = Describe(view);
            if (!(view is TextView textView) || !textView.TapLink(linkText))
            {
                Console.WriteLine("there is no link \"" + linkText + "\" in " + description);
                return;
            }
            Console.WriteLine("tapped the link \"" + linkText + "\" in " + description);
        }

        private static void TypeInto(string id, string text)
        {
            var view = Find(id);
            if (view == null)
            {
                return;
            }
            var edit = view as EditText ?? (view as TextInputLayout)?.EditText;
            if (edit == null)
            {
                Console.WriteLine(Describe(view) + " is not a text field");
                return;
            }
            if (!edit.Enabled)
            {
                Console.WriteLine(Describe(edit) + " takes no typing");
                return;
            }
            edit.RequestFocus();
            edit.Text = text;
            Console.WriteLine("typed into " + Describe(edit));
        }

        private static void Check(string id)
        {
            var view = Find(id);
            if (view == null)
            {
                return;
            }
            if (!(view is ICheckable checkable))
            {
                Console.WriteLine(Describe(view) + " is not a checkbox or switch");
                return;
            }
            if (!view.Enabled)
            {
                Console.WriteLine(Describe(view) + " takes no taps");
                return;
            }
            if (view.Clickable)
            {
                ActivityStack.Tap(view);
            }
            else
            {
                checkable.Toggle();
            }
            Console.WriteLine((checkable.Checked ? "checked " : "unchecked ") + Describe(view));
        }

        private static void Row(string id, string position)
        {
            if (!int.TryParse(position.Trim(), out int n) || n < 0)
            {
                Console.WriteLine("row needs a list id and a row number from 0, e.g. row results_list 0");
                return;
            }
            if (id == "notifications")
            {
                // The notification shade.
                Console.WriteLine(NotificationManager.Tap(n) ? "tapped notification " + n : "no notification " + n + " is showing");
                return;
            }
            var view = Find(id);
            if (view == null)
            {
                return;
            }
            if (!(view is ViewGroup list))
            {
                Console.WriteLine(Describe(view) + " is not a list");
                return;
            }
            if (view is NumberPicker picker)
            {
                picker.Value = picker.MinValue + n;
                Console.WriteLine("turned " + Describe(view) + " to row " + n);
                return;
            }
            var item = view is RecyclerView recycler ? recycler.FindViewHolderForAdapterPosition(n)?.ItemView : list.GetChildAt(n);
            if (item == null)
            {
                Console.WriteLine(Describe(view) + " has no row " + n + " (it has " + list.ChildCount + ")");
                return;
            }
            var description = Describe(item);
            if (view is Spinner spinner)
            {
                spinner.SetSelection(n);
                Console.WriteLine("picked row " + n + " of " + Describe(view) + ": " + description);
                return;
            }
            if (view is ListView listView && !item.Clickable)
            {
                listView.PerformItemClick(item, n, listView.Adapter?.GetItemId(n) ?? n);
            }
            else
            {
                // A finger on a row that takes no taps itself lands on the view in it that does.
                ActivityStack.Tap(item.Clickable ? item : ShownViews(item).FirstOrDefault(x => x.Clickable) ?? item);
            }
            Console.WriteLine("tapped row " + n + " of " + Describe(view) + ": " + description);
        }

        private static void FollowLink(string id, string url)
        {
            if (url.Length == 0)
            {
                Console.WriteLine("web needs a web view's id and an address, e.g. web webview https://example.com/next");
                return;
            }
            var view = Find(id);
            if (view == null)
            {
                return;
            }
            if (!(view is WebView webView))
            {
                Console.WriteLine(Describe(view) + " is not a web view");
                return;
            }
            webView.NavigateFromPage(url);
            Console.WriteLine("the page in " + Describe(view) + " follows a link to " + url);
        }

        /// <summary>
        /// Opens the address as the phone does for a tapped link: in the app's activity whose intent filter takes it
        /// (ACTION_VIEW with the link's scheme, host and path), started with the link as its data; else in the browser.
        /// </summary>
        private static void OpenLink(string url)
        {
            if (url == null || !Uri.TryCreate(url, UriKind.Absolute, out var address))
            {
                Console.WriteLine("link needs an absolute address, e.g. link https://www.example.com/page");
                return;
            }
            var handler = TypesOf(Assembly.Load(new AssemblyName(AppAssemblyName)))
                .Where(t => typeof(Activity).IsAssignableFrom(t) && !t.IsAbstract)
                .FirstOrDefault(t => t.GetCustomAttributes<IntentFilterAttribute>(false).Any(f => Takes(f, address)));
            if (handler == null)
            {
                Console.WriteLine("no activity of the app takes " + url + ": the browser opens it");
                return;
            }
            var intent = new Android.Content.Intent(Android.Content.Intent.ActionView, Android.Net.Uri.Parse(url));
            intent.AddCategory(Android.Content.Intent.CategoryBrowsable);
            ActivityStack.Launch(handler, intent);
            Console.WriteLine("opened " + url + " in " + handler.Name);
        }

        private static bool Takes(IntentFilterAttribute filter, Uri address)
        {
            var schemes = (filter.DataSchemes ?? Array.Empty<string>()).Append(filter.DataScheme).Where(x => x != null).ToList();
            var hosts = (filter.DataHosts ?? Array.Empty<string>()).Append(filter.DataHost).Where(x => x != null).ToList();
            var prefixes = (filter.DataPathPrefixes ?? Array.Empty<string>()).Append(filter.DataPathPrefix).Where(x => x != null).ToList();
            // Categories are not checked here. On Android, a link tapped in a browser or an e-mail
            // only reaches a filter that also lists the BROWSABLE and DEFAULT categories. Only
            // exact paths and path prefixes are matched, and a filter's path pattern is ignored,
            // while Android would match that too.
            return filter.Actions.Contains(Android.Content.Intent.ActionView)
                && schemes.Contains(address.Scheme, StringComparer.OrdinalIgnoreCase)
                && (hosts.Count == 0 || hosts.Contains(address.Host, StringComparer.OrdinalIgnoreCase))
                && ((prefixes.Count == 0 && filter.DataPath == null) || filter.DataPath == address.AbsolutePath
                    || prefixes.Any(x => address.AbsolutePath.StartsWith(x, StringComparison.Ordinal)));
        }

        /// <summary>A finger on the sensor: the prompt showing hears of it.</summary>
        private static void Finger(string answer)
        {
            if (answer != "ok" && answer != "fail")
            {
                Console.WriteLine("finger needs ok (the enrolled finger) or fail (another finger)");
                return;
            }
            var prompt = AndroidX.Biometric.BiometricPrompt.Showing;
            if (prompt == null)
            {
                Console.WriteLine("no fingerprint prompt is showing: the touch does nothing");
                return;
            }
            prompt.Touch(answer == "ok");
            Console.WriteLine(answer == "ok" ? "the enrolled finger touched the sensor" : "another finger touched the sensor");
        }

        /// <summary>
        /// What the camera sees: the scanning screen showing (the scanner library's ICameraScannerResult) reads the text
        /// as a barcode.
        /// </summary>
        private static void Scan(string text)
        {
            if (text.Length == 0)
            {
                Console.WriteLine("scan needs what the camera sees, e.g. scan TT123456785GB");
                return;
            }
            var current = ActivityStack.Dialogs.Count == 0 ? ActivityStack.Current : null;
            var barcodeResult = current?.GetType().GetInterface("ICameraScannerResult")?.GetMethod("BarcodeResult");
            if (barcodeResult != null)
            {
                barcodeResult.Invoke(current, new object[] { text });
                Console.WriteLine("the camera read the barcode " + text);
            }
            else
            {
                Console.WriteLine("no scanning screen is showing: the camera sees nothing");
            }
        }

        /// <summary>A push message comes to the app, its data the text.</summary>
        private static void Push(string text)
        {
            if (text.Length == 0)
            {
                Console.WriteLine("push needs the message's data, e.g. push RT987654325GB");
                return;
            }
            Console.WriteLine(Firebase.Messaging.FirebaseMessagingService.Deliver(new Dictionary<string, string> { ["data"] = text })
                ? "a push message came with the data " + text
                : "the app takes no push messages");
        }

        /// <summary>Location is switched on and the phone is at the position; the app's location requests hear it.</summary>
        private static void SetLocation(string latitude, string longitude)
        {
            var style = System.Globalization.NumberStyles.Float;
            var culture = System.Globalization.CultureInfo.InvariantCulture;
            if (!double.TryParse(latitude, style, culture, out var lat) || !double.TryParse(longitude, style, culture, out var lng)
                || Math.Abs(lat) > 90 || Math.Abs(lng) > 180)
            {
                Console.WriteLine("location needs a latitude and a longitude in degrees, e.g. location 51.5033 -0.1196");
                return;
            }
            Android.Locations.LocationManager.DeviceLocationEnabled = true;
            // Every position given here has an accuracy of 5 m and comes from the GPS provider. A
            // real phone's accuracy varies with its signal.
            Android.Locations.LocationManager.DeviceLocation = new Android.Locations.Location(Android.Locations.LocationManager.GpsProvider) { Latitude = lat, Longitude = lng, Accuracy = 5 };
            Console.WriteLine("the phone is at " + lat.ToString(culture) + ", " + lng.ToString(culture) + " with location on");
        }

        /// <summary>The AR camera is aimed at a point, or sees an image: the AR scenes showing get a new frame.</summary>
        private static void Ar(string what, string point)
        {
            var culture = System.Globalization.CultureInfo.InvariantCulture;
            var values = point.Split(' ', StringSplitOptions.RemoveEmptyEntries)
                .Select(v => float.TryParse(v, System.Globalization.NumberStyles.Float, culture, out var f) ? f : float.NaN).ToArray();
            var image = what == "image" && point.Length > 0;
            if (!image && (what != "aim" || values.Length != 3 || values.Any(float.IsNaN)))
            {
                Console.WriteLine("ar needs aim and a point in metres, e.g. ar aim 0.2 0 -0.8, or image and an image's name");
                return;
            }
            if (!Google.AR.Core.ArWorld.Available)
            {
                Console.WriteLine("this phone has no AR camera");
                return;
            }
            if (image)
            {
                Google.AR.Core.ArWorld.See(point);
                Console.WriteLine("the AR camera sees the image " + point);
                return;
            }
            Google.AR.Core.ArWorld.AimAt(values[0], values[1], values[2]);
            Console.WriteLine("the AR camera points at " + string.Join(" ", values.Select(v => v.ToString(culture))));
        }

        /// <summary>
        /// Counts the app's HTTP requests as work of the UI loop while they are in flight, so that a command's answer
        /// waits for the screen that their answers bring (through the diagnostics that every HttpClient reports).
        /// </summary>
        private sealed class HttpRequestsInFlight : IObserver<DiagnosticListener>, IObserver<KeyValuePair<string, object>>
        {
            public void OnNext(DiagnosticListener listener)
            {
                if (listener.Name == "HttpHandlerDiagnosticListener")
                {
                    listener.Subscribe(this, name => name.StartsWith("System.Net.Http.HttpRequestOut", StringComparison.Ordinal));
                }
            }

            public void OnNext(KeyValuePair<string, object> diagnostic)
            {
                if (diagnostic.Key == "System.Net.Http.HttpRequestOut.Start")
                {
                    UiLoop.Context.OperationStarted();
                }
                else if (diagnostic.Key == "System.Net.Http.HttpRequestOut.Stop")
                {
                    UiLoop.Context.OperationCompleted();
                }
            }

            public void OnCompleted()
            {
            }

            public void OnError(Exception error)
            {
            }
        }

        /// <summary>An exception the app threw on the main thread, which would stop it on a phone.</summary>
        private static void ReportError(Exception e)
        {
            Console.WriteLine("the app threw " + e.GetType().FullName + ": " + e.Message);
            Console.Error.WriteLine(e);
        }
    }
}
