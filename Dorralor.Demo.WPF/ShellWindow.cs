/*
 * Builds and runs the main window of a control showcase: a ribbon whose tabs and toggle buttons
 * come from a list of demo pages, a host area with each page's title and summary, and a status
 * bar. Every page change goes through Show. It builds each page at most once and caches it by
 * index. While background threads are still loading the suite's assemblies, it shows a placeholder
 * and polls a shared event instead. After the first render, an idle-priority timer builds the
 * remaining pages, one per tick, whenever the application menu is closed, warm-up is done and user
 * input has been quiet long enough. Access keys come from per-scope sets, so keys never repeat
 * within one scope.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Dorralor.WPF.Controls.Office;

namespace Dorralor.Demo.WPF {
    public sealed partial class ShellWindow : BinaryRibbonWindow {
        #region [Window icon interop]
        /// <summary>
        /// Win32 imports: GetModuleHandle from kernel32, and LoadImage, SendMessage and
        /// GetSystemMetrics from user32. With the constants below they describe loading an icon
        /// resource at a system-metric size and sending it to a window handle.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr GetModuleHandle(string name);
        [DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr LoadImage(IntPtr module, IntPtr name, uint type, int width, int height, uint options);
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr SendMessage(IntPtr window, int message, IntPtr wParam, IntPtr lParam);
        [DllImport("user32.dll")]
        private static extern int GetSystemMetrics(int index);
        /// <summary>
        /// Resource ordinal passed to LoadImage as the icon name.
        /// </summary>
        private const int ApplicationIconOrdinal = 32512;
        private const uint ImageIcon = 1;
        /// <summary>
        /// Message number and the two wParam values of the icon message: one selects the small icon
        /// slot, the other the large one.
        /// </summary>
        private const int SetIcon = 0x80, IconSmall = 0, IconBig = 1;
        /// <summary>
        /// GetSystemMetrics indexes for the large and small icon sizes, so icons can be loaded at
        /// the size the system expects.
        /// </summary>
        private const int SystemMetricIconWidth = 11, SystemMetricIconHeight = 12;
        private const int SystemMetricSmallIconWidth = 49, SystemMetricSmallIconHeight = 50;
        #endregion

        #region [Application menu]
        /// <summary>
        /// Stores the menu in _applicationMenu before adding items, because
        /// IsStillEnoughToBuildAPage reads that field to hold off background building while the
        /// menu is open. The header shows PaneHeading, and the recent-items area shows the static
        /// facts from BuildPane.
        /// </summary>
        private BinaryRibbonApplicationMenu BuildApplicationMenu() {
            BinaryRibbonApplicationMenu menu = new BinaryRibbonApplicationMenu {
                ButtonImage = DemoTheme.Icon("48x48", "home-new"),
                HeaderDataTemplate = null,
                HeaderContent = PaneHeading("This build"),
                RecentItemsDataSource = BuildPane()
            };
            _applicationMenu = menu;
            // The menu entries draw their access keys from their own set, separate from the
            // ribbon's top-level keys. For example, "Documentation" takes D and "Download the
            // evaluation" then falls back to its next free letter, O.
            HashSet<string> taken = new HashSet<string>();
            menu.Items.Add(MenuItem("Documentation", "The full API guide - every public type and member.", "32x32", "views", taken));
            menu.Items.Add(MenuItem("Download the evaluation", "The complete suite, obfuscated, as NuGet packages.", "32x32", "publish", taken));
            menu.Items.Add(MenuItem("Source licence", "Full source, suitable for deposit with an escrow agent.", "32x32", "save_as", taken));
            menu.Items.Add(new BinaryRibbonSeparator());
            // Close is the one entry given a Click handler here; clicking it closes this window.
            BinaryRibbonApplicationMenuItem close = MenuItem("Close", "Exit the showcase.", "32x32", "close", taken);
            close.Click += delegate { Close(); };
            menu.Items.Add(close);
            return menu;
        }
        /// <summary>
        /// Builds one application-menu entry from the two-line Header and a themed icon. Its access
        /// key is the first free character of the title within the shared keys set, which
        /// AccessKeyFor also fills.
        /// </summary>
        private static BinaryRibbonApplicationMenuItem MenuItem(string title, string description, string folder, string icon, HashSet<string> keys) {
            BinaryRibbonApplicationMenuItem item = new BinaryRibbonApplicationMenuItem { Header = Header(title, description), Image = DemoTheme.Icon(folder, icon) };
            BinaryKeyTip.SetAccessKey(item, AccessKeyFor(title, keys));
            return item;
        }
        /// <summary>
        /// A coloured band with white semibold text, used as the menu header.
        /// </summary>
        private static UIElement PaneHeading(string text) {
            Border band = new Border { Background = DemoTheme.Accent, Padding = new Thickness(14, 8, 14, 8) };
            band.Child = new TextBlock { Text = text, FontWeight = FontWeights.SemiBold, FontSize = 15, Foreground = Brushes.White };
            return band;
        }
        /// <summary>
        /// A fixed list of label and value pairs. The only runtime value is the framework
        /// description, read from RuntimeInformation.
        /// </summary>
        private static UIElement BuildPane() {
            StackPanel panel = new StackPanel { Margin = new Thickness(14, 12, 14, 14) };
            panel.Children.Add(PaneLine("Suite", "Hypernova for WPF"));
            panel.Children.Add(PaneLine("Controls", "54"));
            panel.Children.Add(PaneLine("Public types", "151"));
            panel.Children.Add(PaneLine("Built for", "net48, net6.0, net8.0, net10.0"));
            panel.Children.Add(PaneLine("Running on", RuntimeInformation.FrameworkDescription));
            panel.Children.Add(PaneLine("Protection", "every assembly obfuscated"));
            panel.Children.Add(new TextBlock { Text = "Each control on the pages behind this menu came out of its own NuGet package, built from that protected output.", FontSize = DemoTheme.SmallSize, Foreground = DemoTheme.MutedOnLight, TextWrapping = TextWrapping.Wrap, MaxWidth = 240, Margin = new Thickness(0, 12, 0, 0) });
            return panel;
        }
        /// <summary>
        /// Label above value. The label is upper-cased with the invariant culture so the result
        /// does not depend on the user's locale.
        /// </summary>
        private static UIElement PaneLine(string label, string value) {
            StackPanel line = new StackPanel { Margin = new Thickness(0, 0, 0, 9) };
            line.Children.Add(new TextBlock { Text = label.ToUpperInvariant(), FontSize = 11, Foreground = DemoTheme.MutedOnLight });
            line.Children.Add(new TextBlock { Text = value, FontSize = DemoTheme.BodySize, Foreground = DemoTheme.AccentDeep, FontWeight = FontWeights.SemiBold, TextWrapping = TextWrapping.Wrap, MaxWidth = 240 });
            return line;
        }
        /// <summary>The two lines of a menu entry: the command, then what it does.</summary>
        private static UIElement Header(string title, string description) {
            // The title trims with an ellipsis while the description wraps at 300 pixels, so a
            // long description grows the entry in height rather than width.
            StackPanel text = new StackPanel { Margin = new Thickness(2, 5, 2, 7) };
            text.Children.Add(new TextBlock { Text = title, FontWeight = FontWeights.SemiBold, FontSize = 15, Foreground = DemoTheme.AccentDeep, TextTrimming = TextTrimming.CharacterEllipsis });
            text.Children.Add(new TextBlock { Text = description, FontSize = DemoTheme.SmallSize, Foreground = DemoTheme.MutedOnLight, TextWrapping = TextWrapping.Wrap, MaxWidth = 300, LineHeight = 16, Margin = new Thickness(0, 3, 0, 0) });
            return text;
        }
        #endregion

        /// <summary>
        /// Created in BuildRibbon. The View tab's toggles and OnShellLoaded's diagnostics read it
        /// afterwards.
        /// </summary>
        private BinaryRibbonBarPanel _ribbon;
        /// <summary>
        /// Built once, then attached to or detached from the ribbon by the "Contextual tabs"
        /// toggle.
        /// </summary>
        private BinaryRibbonControlContextualTabSet _contextualTabs;
        private BinaryRibbonApplicationMenu _applicationMenu;
        private readonly List<DemoPage> _pages = new List<DemoPage>();
        /// <summary>
        /// Cache of built page content keyed by index into _pages. A page whose build threw is
        /// cached as its error box, so it is not retried.
        /// </summary>
        private readonly Dictionary<int, UIElement> _built = new Dictionary<int, UIElement>();
        /// <summary>
        /// Index of the page most recently asked for, or -1 before any. A waiting timer in Show
        /// compares against it so that only the latest request is shown.
        /// </summary>
        private int _requestedIndex = -1;
        private readonly ContentControl _host = new ContentControl();
        private readonly TextBlock _pageTitle = new TextBlock();
        private readonly TextBlock _pageSummary = new TextBlock();
        private readonly TextBlock _status = new TextBlock();
        /// <summary>
        /// Starting at MinValue, the quiet-time checks pass until the first input arrives.
        /// </summary>
        private DateTime _lastInputAt = DateTime.MinValue;
        /// <summary>
        /// NaN never compares equal, so the first pointer move always counts as activity.
        /// </summary>
        private Point _lastPointerAt = new Point(double.NaN, double.NaN);
        private DateTime _lastPressAt = DateTime.MinValue;
        /// <summary>
        /// Minimum time since any input (move, press or key) before a background page build may
        /// start.
        /// </summary>
        private static readonly TimeSpan QuietBeforeBuilding = TimeSpan.FromMilliseconds(400);
        /// <summary>Clicking a ribbon button is itself a mouse move and a press, seconds before the page opens - not a quiet spell.</summary>
        private static readonly TimeSpan QuietAfterPress = TimeSpan.FromMilliseconds(1500);
        /// <summary>Set once every warm-up thread has finished.</summary>
        private static readonly ManualResetEvent SuiteWarmedUp = new ManualResetEvent(false);
        /// <summary>
        /// Paths of assemblies still to be loaded, shared by all warm-up threads. Each path is
        /// dequeued by exactly one thread.
        /// </summary>
        private static readonly ConcurrentQueue<string> AssembliesToWarm = new ConcurrentQueue<string>();
        /// <summary>
        /// Count of warm-up threads not yet finished. The thread that brings it to zero sets
        /// SuiteWarmedUp.
        /// </summary>
        private static int _warmersRunning;
        /// <summary>
        /// Count of assemblies loaded without error, used only in the final log line.
        /// </summary>
        private static int _assembliesWarmed;
        private static Stopwatch _warmUpClock;
        private readonly Dictionary<int, BinaryRibbonToggleButtonControl> _pageButtons = new Dictionary<int, BinaryRibbonToggleButtonControl>();

        /// <summary>
        /// Warm-up starts first, so its threads load assemblies while the window is being
        /// assembled.
        /// </summary>
        public ShellWindow() {
            WarmUpSuiteAssemblies();
            Title = "Dorralor Hypernova  ·  WPF Control Suite";
            Width = 1480;
            Height = 940;
            MinWidth = 1180;
            MinHeight = 780;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            WindowState = WindowState.Maximized;
            FontSize = DemoTheme.BodySize;
            FontFamily = new FontFamily("Segoe UI, Tahoma, sans-serif");
            // A skin that cannot be applied is logged and startup continues with whatever skin is
            // current.
            try { BinaryRibbonBuiltInSkinController.Skin = RibbonSkin.OfficeSilver; }
            catch (Exception ex) { App.Write("  ribbon skin      : OfficeSilver could not be applied - " + ex.Message); }

            // _pages must be filled before BuildRibbon, because the tabs, page buttons and the
            // quick-access lookups by title all read it.
            _pages.AddRange(DemoPages.All(this));
            DockPanel root = new DockPanel();
            UIElement ribbon = BuildRibbon();
            DockPanel.SetDock(ribbon, Dock.Top);
            root.Children.Add(ribbon);
            UIElement status = BuildStatusBar();
            DockPanel.SetDock(status, Dock.Bottom);
            root.Children.Add(status);
            root.Children.Add(BuildContent());
            Content = root;
            // AppIcon falls back to a themed image if the packaged icon cannot be read, so Icon is
            // normally set either way.
            Icon = AppIcon();
            Loaded += OnShellLoaded;

            // The window is not loaded yet, so Show skips the warm-up wait and builds page 0
            // synchronously. The page buttons already exist from BuildRibbon, so page 0's toggle
            // ends up checked.
            Show(0);
        }
        /// <summary>
        /// Ordinal, case-sensitive match on the page title. Returns -1 when no page matches, which
        /// QuickButton treats as "no click action".
        /// </summary>
        private int IndexOfTitle(string title) {
            for (int i = 0; i < _pages.Count; i++) if (string.Equals(_pages[i].Title, title, StringComparison.Ordinal)) return i;
            return -1;
        }
        /// <summary>
        /// The heading docks to the top, and _host, added last to the DockPanel, fills the
        /// remaining space.
        /// </summary>
        private UIElement BuildContent() {
            _pageTitle.FontSize = DemoTheme.TitleSize;
            _pageTitle.FontWeight = FontWeights.SemiBold;
            _pageTitle.Foreground = DemoTheme.TextOnLight;
            _pageSummary.FontSize = DemoTheme.BodySize;
            _pageSummary.Foreground = DemoTheme.MutedOnLight;
            _pageSummary.TextWrapping = TextWrapping.Wrap;
            _pageSummary.Margin = new Thickness(0, 4, 0, 0);

            StackPanel heading = new StackPanel { Margin = new Thickness(24, 18, 24, 14) };
            heading.Children.Add(_pageTitle);
            heading.Children.Add(_pageSummary);
            DockPanel.SetDock(heading, Dock.Top);

            DockPanel frame = new DockPanel { Background = DemoTheme.PageBackground };
            frame.Children.Add(heading);
            frame.Children.Add(_host);
            return frame;
        }
        /// <summary>
        /// Out-of-range indexes are ignored. The heading and toggle states update at once. Every
        /// page toggle is set, so exactly the one for this index is checked, or none if it has no
        /// button.
        /// </summary>
        private void Show(int index) {
            if (index < 0 || index >= _pages.Count) return;
            DemoPage page = _pages[index];
            _pageTitle.Text = page.Title;
            _pageSummary.Text = page.Summary;
            foreach (KeyValuePair<int, BinaryRibbonToggleButtonControl> entry in _pageButtons)
                entry.Value.IsChecked = entry.Key == index;
            // Recorded before any early return, so a pending wait timer from an earlier click can
            // tell it has been overtaken.
            _requestedIndex = index;
            UIElement built;
            // Waits only when the page is not cached, the window is loaded and warm-up has not
            // finished. WaitOne(0) tests the event without blocking. Before Loaded, or once
            // warmed, the page is built inline below.
            if (!_built.TryGetValue(index, out built) && IsLoaded && !SuiteWarmedUp.WaitOne(0)) {
                _host.Content = WaitingForTheSuite();
                // Polls every 150 ms at Background priority. If several pages are clicked during
                // warm-up, each click starts its own timer. All of them stop once the event is
                // set, but only the one whose index still matches _requestedIndex calls Show
                // again.
                DispatcherTimer wait = new DispatcherTimer(DispatcherPriority.Background) { Interval = TimeSpan.FromMilliseconds(150) };
                wait.Tick += delegate {
                    if (!SuiteWarmedUp.WaitOne(0)) return;
                    wait.Stop();
                    if (_requestedIndex == index) Show(index);
                };
                wait.Start();
                return;
            }
            // Null here means TryGetValue missed. The previous override cursor is restored in
            // finally, even if BuildPage somehow throws past its own handler.
            if (built == null) {
                Cursor wait = Mouse.OverrideCursor;
                Mouse.OverrideCursor = Cursors.AppStarting;
                try { built = BuildPage(page); _built[index] = built; }
                finally { Mouse.OverrideCursor = wait; }
            }
            // Hosting a cached element again reuses the same instance, so a page keeps its state
            // between visits.
            _host.Content = built;
        }
        private static UIElement WaitingForTheSuite() {
            return new TextBlock { Text = "Loading the control suite…", FontSize = DemoTheme.BodySize, Foreground = DemoTheme.MutedOnLight, HorizontalAlignment = System.Windows.HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center };
        }
        /// <summary>
        /// A page whose Build throws is logged, and a read-only, scrollable, red-on-pink text box
        /// showing the full exception replaces it. The shell therefore always gets something to
        /// host.
        /// </summary>
        private static UIElement BuildPage(DemoPage page) {
            try { return page.Build(); }
            catch (Exception ex) {
                App.Write("  page failed      : " + page.Title + " - " + ex);
                return new TextBox {
                    IsReadOnly = true,
                    AcceptsReturn = true,
                    TextWrapping = TextWrapping.NoWrap,
                    VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
                    HorizontalScrollBarVisibility = ScrollBarVisibility.Auto,
                    FontFamily = new FontFamily("Consolas, Courier New"),
                    Foreground = new SolidColorBrush(DemoTheme.DangerColour),
                    Background = new SolidColorBrush(Color.FromRgb(0xff, 0xf8, 0xf8)),
                    Text = string.Format("The page \"{0}\" could not be built.{1}{1}{2}", page.Title, Environment.NewLine, ex)
                };
            }
        }
        /// <summary>
        ///   Builds every page once the suite is warm and it has been idle a while, so switching to one afterwards is instant.
        ///   A page the user has already opened is skipped.
        /// </summary>
        private void PrebuildPagesInTheBackground() {
            // handledEventsToo is true, so input that a control has already handled still counts
            // as activity.
            AddHandler(PreviewMouseMoveEvent, new MouseEventHandler(OnPointerMoved), true);
            AddHandler(PreviewMouseDownEvent, new MouseButtonEventHandler(OnPointerPressed), true);
            AddHandler(PreviewKeyDownEvent, new KeyEventHandler(OnKeyPressed), true);
            // ApplicationIdle priority together with the quiet checks keeps background building
            // behind rendering and user input.
            DispatcherTimer prebuild = new DispatcherTimer(DispatcherPriority.ApplicationIdle) { Interval = TimeSpan.FromMilliseconds(150) };
            prebuild.Tick += delegate {
                if (!IsStillEnoughToBuildAPage()) return;
                // Builds at most one page per tick and then returns, so the UI thread gets control
                // back between pages. Pages the user already opened are skipped because they are
                // in _built.
                for (int index = 0; index < _pages.Count; index++) {
                    if (_built.ContainsKey(index)) continue;
                    DateTime started = DateTime.UtcNow;
                    _built[index] = BuildPage(_pages[index]);
                    double milliseconds = (DateTime.UtcNow - started).TotalMilliseconds;
                    // Only builds taking 120 ms or more are logged, to keep the log short.
                    if (milliseconds >= 120)
                        App.Write(string.Format(CultureInfo.InvariantCulture, "  prebuilt page    : {0} in {1:F0} ms", _pages[index].Title, milliseconds));
                    return;
                }
                prebuild.Stop();
                // Removing with new delegate instances works because delegates for the same method
                // and target compare equal.
                RemoveHandler(PreviewMouseMoveEvent, new MouseEventHandler(OnPointerMoved));
                RemoveHandler(PreviewMouseDownEvent, new MouseButtonEventHandler(OnPointerPressed));
                RemoveHandler(PreviewKeyDownEvent, new KeyEventHandler(OnKeyPressed));
                App.Write("  pages prebuilt   : " + _built.Count + " of " + _pages.Count);
            };

            // The 2-second head start delays the first prebuild tick after the first render.
            DispatcherTimer headStart = new DispatcherTimer(DispatcherPriority.ApplicationIdle) { Interval = TimeSpan.FromSeconds(2) };
            headStart.Tick += delegate { headStart.Stop(); prebuild.Start(); };
            headStart.Start();
        }
        /// <summary>
        ///   Whether a page may be built now rather than waiting for the user, without disturbing them. Any of these holding returns false.
        /// </summary>
        private bool IsStillEnoughToBuildAPage() {
            // Returns false while the application menu is open, so a build does not stall it.
            if (_applicationMenu != null && _applicationMenu.IsOpen) return false;
            if (!SuiteWarmedUp.WaitOne(0)) return false;                                          // the suite's own warm-up is still running
            DateTime now = DateTime.UtcNow;
            // Needs 400 ms since any input and 1500 ms since the last press. Example: a press at
            // t=0 and a move at t=0.2 s fail the check at t=1.0 s (press 1.0 s ago) and pass it
            // from t=1.5 s.
            return now - _lastInputAt >= QuietBeforeBuilding && now - _lastPressAt >= QuietAfterPress;
        }
        private void OnPointerMoved(object sender, MouseEventArgs e) {
            // The position is relative to the window, so only a change in that position counts.
            Point position = e.GetPosition(this);
            if (position == _lastPointerAt) return;     // positions can repeat without the pointer moving, and that is not activity
            _lastPointerAt = position;
            _lastInputAt = DateTime.UtcNow;
        }
        /// <summary>
        /// A press updates both timestamps, so the longer after-press quiet applies on top of the
        /// general one.
        /// </summary>
        private void OnPointerPressed(object sender, MouseButtonEventArgs e) {
            _lastInputAt = DateTime.UtcNow;
            _lastPressAt = _lastInputAt;
        }
        private void OnKeyPressed(object sender, KeyEventArgs e) { _lastInputAt = DateTime.UtcNow; }
        #region [Ribbon]

        /// <summary>
        /// Access-key order matters. "File" is claimed first and the quick-access digits next, then
        /// each category tab, the View tab and the contextual tabs, all from one top-level set.
        /// </summary>
        private UIElement BuildRibbon() {
            _ribbon = new BinaryRibbonBarPanel {
                TitleText = Title,
                CanMinimize = false
            };
            HashSet<string> topLevelKeys = new HashSet<string>();
            BinaryRibbonApplicationMenu appMenu = BuildApplicationMenu();
            BinaryKeyTip.SetAccessKey(appMenu, AccessKeyFor("File", topLevelKeys));
            _ribbon.ApplicationMenu = appMenu;
            _ribbon.QuickAccessToolBar = BuildQuickAccessToolBar(topLevelKeys);

            string currentCategory = null;
            BinaryRibbonTabItem tab = null;
            HashSet<string> tabKeys = null;
            BinaryRibbonGroup group = null;
            // A new tab starts whenever a page's category differs from the page before it. A
            // category split across non-adjacent pages therefore gets two tabs.
            for (int i = 0; i < _pages.Count; i++) {
                DemoPage page = _pages[i];
                if (!string.Equals(currentCategory, page.Category, StringComparison.Ordinal)) {
                    currentCategory = page.Category;
                    tab = new BinaryRibbonTabItem { HeaderText = page.Category };
                    BinaryKeyTip.SetAccessKey(tab, AccessKeyFor(page.Category, topLevelKeys));
                    _ribbon.Tabs.Add(tab);
                    group = null;
                    tabKeys = new HashSet<string>();
                    // Each tab's access keys for its page buttons come from a fresh set, so the
                    // same letter may repeat on different tabs.
                    FollowTab(tab, i);
                }
                // Groups hold at most four buttons. For example, six pages in one category give a
                // group of four followed by a group of two, both titled with the category.
                if (group == null || group.Controls.Count >= 4) {
                    group = new BinaryRibbonGroup { TitleText = page.Category, IsTitleTextPaneVisible = true };
                    tab.AvailableRibbonGroups.Add(group);
                }
                UIElement button = PageButton(page, i);
                BinaryKeyTip.SetAccessKey(button, AccessKeyFor(page.Title, tabKeys));
                group.Controls.Add(button);
            }

            BinaryRibbonTabItem view = BuildViewTab();
            BinaryKeyTip.SetAccessKey(view, AccessKeyFor(view.HeaderText, topLevelKeys));
            _ribbon.Tabs.Add(view);

            _contextualTabs = BuildContextualTabs();
            // Contextual tab headers take keys from the same top-level set as the normal tabs,
            // since both can be visible at once.
            foreach (BinaryRibbonTabItem contextual in _contextualTabs.TabItems)
                BinaryKeyTip.SetAccessKey(contextual, AccessKeyFor(contextual.HeaderText, topLevelKeys));
            return _ribbon;
        }
        /// <summary>The first free letter or digit of the name, else the first free letter of the alphabet.</summary>
        private static string AccessKeyFor(string name, HashSet<string> taken) {
            if (name != null)
                foreach (char ch in name)
                    if (char.IsLetterOrDigit(ch)) {
                        string candidate = char.ToUpperInvariant(ch).ToString();
                        if (taken.Add(candidate)) return candidate;
                    }
            for (char ch = 'A'; ch <= 'Z'; ch++) {
                string candidate = ch.ToString();
                if (taken.Add(candidate)) return candidate;
            }
            return null;
        }
        /// <summary>Selecting a tab shows the first page in it.</summary>
        private void FollowTab(BinaryRibbonTabItem tab, int first) {
            // Watches the tab's selection property through a value-changed hook. If no descriptor
            // is found, the tab still works but selecting it does not change the page.
            DependencyPropertyDescriptor descriptor = DependencyPropertyDescriptor.FromProperty(BinaryRibbonTabItem.IsCurrentlySelectedProperty, typeof(BinaryRibbonTabItem));
            if (descriptor == null) return;
            // Fires on both selection and deselection, so the handler checks that the tab is now
            // selected before showing its first page.
            descriptor.AddValueChanged(tab, delegate { if (tab.IsCurrentlySelected) Show(first); });
        }
        private UIElement PageButton(DemoPage page, int index) {
            BinaryRibbonToggleButtonControl button = new BinaryRibbonToggleButtonControl {
                Content = page.Title,
                LargeImage = DemoTheme.Icon("48x48", page.LargeIcon),
                SmallImage = DemoTheme.Icon("16x16", page.SmallIcon),
                ToolTip = page.Summary,
                MinWidth = 84
            };
            // The handler captures the page's index. The button is registered so that Show can
            // keep its checked state in step with the current page.
            button.Click += delegate { Show(index); };
            _pageButtons[index] = button;
            return button;
        }
        private BinaryRibbonQuickAccessToolBar BuildQuickAccessToolBar(HashSet<string> topLevelKeys) {
            BinaryRibbonQuickAccessToolBar toolBar = new BinaryRibbonQuickAccessToolBar {
                HeaderContent = Header("Quick access", "The commands you reach for most.")
            };
            // The digits 1, 2 and 3 are claimed in the top-level set before any tab, so tab keys
            // never use them.
            toolBar.Items.Add(QuickButton("Overview", "16x16", "application", 0, "1", topLevelKeys));
            toolBar.Items.Add(QuickButton("Ribbon", "16x16", "window-execute", IndexOfTitle("Ribbon"), "2", topLevelKeys));
            toolBar.Items.Add(QuickButton("Shader effects", "16x16", "filter", IndexOfTitle("Shader effects"), "3", topLevelKeys));
            return toolBar;
        }
        /// <summary>
        /// The given access key is applied only if it is still free in the set. A negative
        /// pageIndex, from a title lookup that found nothing, leaves the button without a Click
        /// action.
        /// </summary>
        private UIElement QuickButton(string tooltip, string folder, string icon, int pageIndex, string accessKey, HashSet<string> takenKeys) {
            BinaryRibbonButton button = new BinaryRibbonButton {
                SmallImage = DemoTheme.Icon(folder, icon),
                ToolTip = tooltip
            };
            if (takenKeys.Add(accessKey)) BinaryKeyTip.SetAccessKey(button, accessKey);
            if (pageIndex >= 0) button.Click += delegate { Show(pageIndex); };
            return button;
        }
        protected override void OnSourceInitialized(EventArgs e) {
            base.OnSourceInitialized(e);
            // The native window handle first exists at this point.
            ApplyTaskbarIcon();
        }
        protected override void OnContentRendered(EventArgs e) {
            base.OnContentRendered(e);
            ApplyTaskbarIcon();
            // Background prebuilding starts here, after the first frame, with its own delay on
            // top.
            PrebuildPagesInTheBackground();
        }
        protected override void OnStateChanged(EventArgs e) {
            base.OnStateChanged(e);
            ApplyTaskbarIcon();
            // Applied immediately and again at Background priority, after the higher-priority work
            // queued by the state change has run.
            Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(ApplyTaskbarIcon));
        }
        private void OnShellLoaded(object sender, RoutedEventArgs e) {
            // Unsubscribes at once, so the diagnostics and the work-area adjustment run only on
            // the first Loaded.
            Loaded -= OnShellLoaded;
            App.Write("shell loaded");
            App.Write("  window template  : " + (Template == null ? "NOT APPLIED" : "applied"));
            App.Write("  ribbon template  : " + (_ribbon == null ? "the ribbon was never built" : _ribbon.Template == null ? "NOT APPLIED" : "applied"));
            App.Write("  ribbon tabs      : " + (_ribbon == null ? 0 : _ribbon.Tabs.Count));
            App.Write("  application menu : " + (_ribbon != null && _ribbon.ApplicationMenu != null ? "present" : "absent"));
            BitmapSource icon = Icon as BitmapSource;
            // Reports whether the icon is missing, is not a bitmap, or is a bitmap with its pixel
            // size.
            App.Write("  window icon      : " + (Icon == null ? "NOT LOADED" : icon == null ? "loaded, not a bitmap" : "loaded " + icon.PixelWidth + "x" + icon.PixelHeight));
            App.Write("  skin             : " + BinaryRibbonBuiltInSkinController.Skin);
            App.Write("  images resolved  : " + DemoTheme.IconsResolved + ", failed " + DemoTheme.IconsFailed +
                (DemoTheme.FirstIconFailure == null ? string.Empty : "  first failure: " + DemoTheme.FirstIconFailure));
            if (DemoTheme.IconFailures.Count > 0)
                App.Write("  images missing   : " + string.Join(", ", DemoTheme.IconFailures.ToArray()));
            // Runs after Loaded so that ActualWidth, ActualHeight, Top and Left reflect the
            // laid-out window.
            KeepInsideTheWorkArea();
        }
        /// <summary>Keeps the window within the screen's work area.</summary>
        private void KeepInsideTheWorkArea() {
            try {
                // SystemParameters.WorkArea is the primary display's area minus the taskbar. Size
                // is clamped first, then position. Example: a 1040-high area, window height 940,
                // Top 200 gives 1140 > 1040, so Top becomes max(0, 100) = 100.
                Rect work = SystemParameters.WorkArea;
                if (ActualHeight > work.Height) Height = work.Height;
                if (ActualWidth > work.Width) Width = work.Width;
                if (Top < work.Top) Top = work.Top;
                if (Left < work.Left) Left = work.Left;
                if (Top + ActualHeight > work.Bottom) Top = Math.Max(work.Top, work.Bottom - ActualHeight);
                if (Left + ActualWidth > work.Right) Left = Math.Max(work.Left, work.Right - ActualWidth);
            }
            catch (Exception ex) { App.Write("  work area        : could not be applied - " + ex.Message); }
        }
        #endregion
        private UIElement BuildStatusBar() {
            _status.Text = DescribeRuntime();
            _status.FontSize = DemoTheme.SmallSize;
            _status.Foreground = DemoTheme.MutedOnDark;
            _status.VerticalAlignment = VerticalAlignment.Center;
            TextBlock credit = new TextBlock {
                Text = "Dorralor Technologies Ltd, UK  ·  dorralor.example",
                FontSize = DemoTheme.SmallSize,
                Foreground = DemoTheme.MutedOnDark,
                VerticalAlignment = VerticalAlignment.Center,
                HorizontalAlignment = System.Windows.HorizontalAlignment.Right
            };
            // Status text takes the star column and the credit the auto column, so long status
            // text never pushes the credit out.
            Grid grid = new Grid { Margin = new Thickness(18, 0, 18, 0) };
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            Grid.SetColumn(_status, 0);
            Grid.SetColumn(credit, 1);
            grid.Children.Add(_status);
            grid.Children.Add(credit);
            Border bar = new Border { Height = 30, Background = DemoTheme.StageDeep, Child = grid };
            return bar;
        }
        /// <summary>
        /// Names the assembly that defines BinaryRibbonWindow with its version. The bitness is
        /// IntPtr.Size × 8, so an 8-byte pointer gives 64. If reading the assembly name fails, the
        /// error message appears in its place.
        /// </summary>
        private static string DescribeRuntime() {
            string controlHost;
            try {
                AssemblyName controls = typeof(BinaryRibbonWindow).Assembly.GetName();
                controlHost = string.Format("{0} v{1}", controls.Name, controls.Version);
            }
            catch (Exception ex) { controlHost = "control assembly unreadable: " + ex.Message; }
            return string.Format("{0}  ·  {1}-bit  ·  built for {2}  ·  {3}",
                RuntimeInformation.FrameworkDescription, IntPtr.Size * 8, "net6.0-windows", controlHost);
        }
        private static ImageSource AppIcon() {
            try {
                // Freeze makes the image immutable and usable from any thread. If loading the
                // packaged resource throws, the failure is logged and a themed image is used
                // instead.
                BitmapImage icon = new BitmapImage(new Uri("pack://application:,,,/app.ico", UriKind.Absolute));
                icon.Freeze();
                return icon;
            }
            catch (Exception ex) {
                App.Write("  app.ico          : " + ex.Message);
                return DemoTheme.Icon("48x48", "home-new");
            }
        }
        #region [Contextual controls: view options, skins, and the contextual tab set]
        private BinaryRibbonTabItem BuildViewTab() {
            BinaryRibbonTabItem tab = new BinaryRibbonTabItem { HeaderText = "View" };
            // Despite its name, this set covers only the controls on the View tab, separate from
            // the ribbon's real top-level keys.
            HashSet<string> topLevelKeys = new HashSet<string>();

            BinaryRibbonGroup skinGroup = new BinaryRibbonGroup { TitleText = "Application skin", IsTitleTextPaneVisible = true };
            BinaryRibbonDropDownButton skinMenu = new BinaryRibbonDropDownButton {
                Content = "Skin",
                LargeImage = DemoTheme.Icon("48x48", "application-share"),
                ToolTip = "Retheme the entire application. Fifteen skins ship with the ribbon.",
                DropDownWidth = 220
            };
            // One menu entry per name of the skin enum. ApplySkin parses that name back, so the
            // list always matches the enum.
            foreach (string name in Enum.GetNames(typeof(RibbonSkin))) {
                BinaryRibbonMenuItem item = new BinaryRibbonMenuItem { Header = name };
                item.Click += delegate { ApplySkin(name); };
                skinMenu.Items.Add(item);
            }
            BinaryKeyTip.SetAccessKey(skinMenu, AccessKeyFor("Skin", topLevelKeys));
            skinGroup.Controls.Add(skinMenu);

            BinaryRibbonToggleButtonControl glass = new BinaryRibbonToggleButtonControl {
                Content = "Glass",
                LargeImage = DemoTheme.Icon("48x48", "window-execute"),
                ToolTip = "Render the non-client area with glass where the OS supports it.",
                IsChecked = RenderGlassIfOSSupports
            };
            // The toggle and the window's glass property stay in step only through these two
            // handlers.
            glass.Checked += delegate { RenderGlassIfOSSupports = true; };
            glass.Unchecked += delegate { RenderGlassIfOSSupports = false; };
            BinaryKeyTip.SetAccessKey(glass, AccessKeyFor("Glass", topLevelKeys));
            skinGroup.Controls.Add(glass);
            tab.AvailableRibbonGroups.Add(skinGroup);

            BinaryRibbonGroup viewGroup = new BinaryRibbonGroup { TitleText = "Ribbon", IsTitleTextPaneVisible = true };
            BinaryRibbonToggleButtonControl contextual = new BinaryRibbonToggleButtonControl {
                Content = "Contextual tabs",
                LargeImage = DemoTheme.Icon("48x48", "archive-execute"),
                ToolTip = "Show a contextual tab set - the green tab group Office uses for selected objects."
            };
            // Reads _contextualTabs when clicked, not when built. BuildRibbon assigns it after
            // this tab is created, which is before any click can happen.
            contextual.Checked += delegate { _ribbon.ContextualTabSet = _contextualTabs; };
            contextual.Unchecked += delegate { _ribbon.ContextualTabSet = null; };
            BinaryKeyTip.SetAccessKey(contextual, AccessKeyFor("Contextual tabs", topLevelKeys));
            viewGroup.Controls.Add(contextual);

            BinaryRibbonToggleButtonControl minimized = new BinaryRibbonToggleButtonControl {
                Content = "Groups in a popup",
                LargeImage = DemoTheme.Icon("48x48", "window-execute"),
                ToolTip = "CanMinimize. Off, the groups sit in the bar and it reserves their height. On, they are drawn in a floating popup over the page.",
                IsChecked = _ribbon.CanMinimize
            };
            minimized.Checked += delegate { _ribbon.CanMinimize = true; };
            minimized.Unchecked += delegate { _ribbon.CanMinimize = false; };
            BinaryKeyTip.SetAccessKey(minimized, AccessKeyFor("Groups in a popup", topLevelKeys));
            viewGroup.Controls.Add(minimized);
            tab.AvailableRibbonGroups.Add(viewGroup);
            return tab;
        }
        /// <summary>
        /// One "Format" tab holding a single group with two buttons. Their access keys come from a
        /// set of their own.
        /// </summary>
        private BinaryRibbonControlContextualTabSet BuildContextualTabs() {
            BinaryRibbonGroup group = new BinaryRibbonGroup { TitleText = "Selection tools", IsTitleTextPaneVisible = true };
            HashSet<string> keys = new HashSet<string>();
            BinaryRibbonButton rotate = new BinaryRibbonButton { Content = "Rotate", LargeImage = DemoTheme.Icon("48x48", "history") };
            BinaryKeyTip.SetAccessKey(rotate, AccessKeyFor("Rotate", keys));
            group.Controls.Add(rotate);
            BinaryRibbonButton flip = new BinaryRibbonButton { Content = "Reflect", LargeImage = DemoTheme.Icon("48x48", "network_document") };
            BinaryKeyTip.SetAccessKey(flip, AccessKeyFor("Reflect", keys));
            group.Controls.Add(flip);
            BinaryRibbonTabItem inner = new BinaryRibbonTabItem { HeaderText = "Format" };
            inner.AvailableRibbonGroups.Add(group);
            return new BinaryRibbonControlContextualTabSet {
                TitleText = "Presentation tools",
                BackgroundColor = DemoTheme.VioletColour,
                TabItems = { inner }
            };
        }
        private void ApplySkin(string name) {
            try {
                // The name comes from Enum.GetNames, so parsing succeeds. A failure from the skin
                // setter itself is shown in the status bar instead of the skin name.
                BinaryRibbonBuiltInSkinController.Skin = (RibbonSkin)Enum.Parse(typeof(RibbonSkin), name);
                _status.Text = "Skin: " + name;
            }
            catch (Exception ex) { _status.Text = "Skin could not be applied: " + ex.Message; }
        }
        #region [Warming the suite's own code up arrives off the critical path]
        /// <summary>Queues every control assembly beside the executable and starts the warm-up threads.</summary>
        private static void WarmUpSuiteAssemblies() {
            // Static clock shared by every warm-up thread, read once by the last thread to finish.
            _warmUpClock = Stopwatch.StartNew();
            // Only files matching "Dorralor.WPF.*.dll" in the base directory are queued. If the
            // directory cannot be listed, the queue stays empty, the threads exit at once, and the
            // suite still counts as warmed up.
            try { foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "Dorralor.WPF.*.dll")) AssembliesToWarm.Enqueue(file); }
            catch (Exception ex) { App.Write("  warm-up failed   : " + ex.Message); }
            // One fewer thread than processors, between 1 and 4. Example: 1 or 2 cores give 1
            // thread, 3 give 2, 8 give 4.
            int threads = Math.Max(1, Math.Min(4, Environment.ProcessorCount - 1));
            // Set before any thread starts, so a thread that finds the queue empty cannot bring
            // the count to zero early.
            _warmersRunning = threads;
            for (int i = 0; i < threads; i++) {
                // Background threads do not keep the process alive, and below-normal priority
                // keeps them behind the UI thread.
                Thread thread = new Thread(WarmUp) { IsBackground = true, Priority = ThreadPriority.BelowNormal, Name = "Control suite warm-up " + (i + 1).ToString(CultureInfo.InvariantCulture) };
                thread.Start();
            }
        }
        /// <summary>
        ///   Loads each queued control assembly, runs its module constructors and reads its embedded resources.
        /// </summary>
        private static void WarmUp() {
            try {
                string file;
                // Each thread takes paths until the queue is empty. A failure on one file is
                // logged and that file skipped, and the thread carries on.
                while (AssembliesToWarm.TryDequeue(out file)) {
                    Stopwatch clock = Stopwatch.StartNew();
                    try {
                        // Loads by assembly name rather than by path, so the runtime resolves it
                        // as it would an ordinary reference.
                        Assembly assembly = Assembly.Load(AssemblyName.GetAssemblyName(file));
                        // Runs each module's initializer now rather than on first use, and reading
                        // every resource stream to its end loads their bytes ahead of time.
                        foreach (Module module in assembly.GetModules()) RuntimeHelpers.RunModuleConstructor(module.ModuleHandle);
                        foreach (string name in assembly.GetManifestResourceNames())
                            using (Stream resource = assembly.GetManifestResourceStream(name)) if (resource != null) resource.CopyTo(Stream.Null);
                        // Interlocked because several threads update the count at once.
                        Interlocked.Increment(ref _assembliesWarmed);
                        App.Write(string.Format(CultureInfo.InvariantCulture, "  warmed up        : {0} in {1} ms", assembly.GetName().Name, clock.ElapsedMilliseconds));
                    }
                    catch (Exception ex) { App.Write("  warm-up skipped  : " + Path.GetFileName(file) + " - " + ex.Message); }
                }
            }
            catch (Exception ex) { App.Write("  warm-up failed   : " + ex.Message); }
            finally {
                // Only the last thread to finish sets the event. It is set even if every assembly
                // failed, so Show and prebuilding never wait forever.
                if (Interlocked.Decrement(ref _warmersRunning) == 0) {
                    App.Write(string.Format(CultureInfo.InvariantCulture, "  suite warmed up  : {0} assemblies in {1} ms", _assembliesWarmed, _warmUpClock.ElapsedMilliseconds));
                    SuiteWarmedUp.Set();
                }
            }
        }
        #endregion
        #endregion
    }
}
