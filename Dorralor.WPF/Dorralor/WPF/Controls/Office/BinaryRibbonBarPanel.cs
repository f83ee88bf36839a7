/*
 * Builds the ribbon from its template parts. Each tab gets a header toggle, regular tabs first and
 * the contextual set's tabs in a coloured band after them. One shared panel holds the selected
 * tab's groups, and PlaceGroups moves it between the bar and the popup. Each tab is given this
 * panel as Owner, and the internal Select swaps the shown groups. Key tips hang off the containing
 * Window's preview key events: a lone Alt press and release toggles them. While tips are shown,
 * every key is swallowed and matched against the access keys in scope.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace Dorralor.WPF.Controls.Office
{
    /// <summary>
    /// The ribbon: the quick access toolbar and title, the application menu and tab headers (the
    /// contextual tab set's after them), and the groups of the selected tab — in the bar, or with
    /// CanMinimize in a popup that a click on a tab header opens. Alt shows the key tips of
    /// BinaryKeyTip (those of the popup's controls while it is open), and a tip's key invokes its
    /// element.
    /// </summary>
    public class BinaryRibbonBarPanel : Control
    {
        public static readonly DependencyProperty TitleTextProperty =
            DependencyProperty.Register(nameof(TitleText), typeof(string), typeof(BinaryRibbonBarPanel));

        public static readonly DependencyProperty CanMinimizeProperty =
            DependencyProperty.Register(nameof(CanMinimize), typeof(bool), typeof(BinaryRibbonBarPanel),
                new PropertyMetadata(false, (o, e) => ((BinaryRibbonBarPanel)o).PlaceGroups()));

        public static readonly DependencyProperty ApplicationMenuProperty =
            DependencyProperty.Register(nameof(ApplicationMenu), typeof(BinaryRibbonApplicationMenu), typeof(BinaryRibbonBarPanel));

        public static readonly DependencyProperty QuickAccessToolBarProperty =
            DependencyProperty.Register(nameof(QuickAccessToolBar), typeof(BinaryRibbonQuickAccessToolBar), typeof(BinaryRibbonBarPanel));

        public static readonly DependencyProperty ContextualTabSetProperty =
            DependencyProperty.Register(nameof(ContextualTabSet), typeof(BinaryRibbonControlContextualTabSet), typeof(BinaryRibbonBarPanel),
                new PropertyMetadata(null, (o, e) => ((BinaryRibbonBarPanel)o).ContextualTabSetChanged()));

        /// <summary>
        /// A single panel is reused for every tab. An element can have only one parent, so this
        /// panel is always taken out of its host before it goes into another.
        /// </summary>
        private readonly StackPanel groupsPanel = new StackPanel { Orientation = Orientation.Horizontal };
        /// <summary>
        /// Maps each tab to its header toggle. It is used to keep IsChecked in step and to give
        /// each tab's key tip a header to draw on.
        /// </summary>
        private readonly Dictionary<BinaryRibbonTabItem, ToggleButton> headers = new Dictionary<BinaryRibbonTabItem, ToggleButton>();
        /// <summary>
        /// Holds the adorners currently in adorner layers, so HideKeyTips can remove exactly these.
        /// </summary>
        private readonly List<Adorner> keyTips = new List<Adorner>();
        /// <summary>
        /// Tips in scope, as pairs. Key holds the access key and is what Invoke acts on; Value is
        /// the element the tip is drawn on. For a tab these differ: the tab and its header. An
        /// empty list means the tips are hidden.
        /// </summary>
        private List<KeyValuePair<DependencyObject, UIElement>> keyTipScope = new List<KeyValuePair<DependencyObject, UIElement>>();
        private Panel tabStrip;
        private Decorator groupsHost, popupHost;
        private Popup groupsPopup;
        private BinaryRibbonTabItem selected;
        private Window window;
        /// <summary>
        /// Set by an Alt press and cleared by any other key press. This way, releasing Alt after
        /// Alt plus a letter doesn't toggle the tips.
        /// </summary>
        private bool altAlone;

        static BinaryRibbonBarPanel()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BinaryRibbonBarPanel), new FrameworkPropertyMetadata(typeof(BinaryRibbonBarPanel)));
        }

        public BinaryRibbonBarPanel()
        {
            Tabs.CollectionChanged += HandleTabsChanged;
            // Loaded and Unloaded can fire more than once, so the window hooks follow these events
            // rather than the constructor.
            Loaded += (s, e) => HookWindowKeys();
            Unloaded += (s, e) => UnhookWindowKeys();
        }

        public string TitleText
        {
            get => (string)GetValue(TitleTextProperty);
            set => SetValue(TitleTextProperty, value);
        }

        public bool CanMinimize
        {
            get => (bool)GetValue(CanMinimizeProperty);
            set => SetValue(CanMinimizeProperty, value);
        }

        public BinaryRibbonApplicationMenu ApplicationMenu
        {
            get => (BinaryRibbonApplicationMenu)GetValue(ApplicationMenuProperty);
            set => SetValue(ApplicationMenuProperty, value);
        }

        public BinaryRibbonQuickAccessToolBar QuickAccessToolBar
        {
            get => (BinaryRibbonQuickAccessToolBar)GetValue(QuickAccessToolBarProperty);
            set => SetValue(QuickAccessToolBarProperty, value);
        }

        public BinaryRibbonControlContextualTabSet ContextualTabSet
        {
            get => (BinaryRibbonControlContextualTabSet)GetValue(ContextualTabSetProperty);
            set => SetValue(ContextualTabSetProperty, value);
        }

        public ObservableCollection<BinaryRibbonTabItem> Tabs { get; } = new ObservableCollection<BinaryRibbonTabItem>();

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The shared groups panel is detached from the old template's hosts first. Otherwise,
            // adding it to the new template's host would fail because it still has a parent.
            if (groupsHost != null)
                groupsHost.Child = null;
            if (popupHost != null)
                popupHost.Child = null;
            tabStrip = GetTemplateChild("PART_TabStrip") as Panel;
            groupsHost = GetTemplateChild("PART_GroupsHost") as Decorator;
            groupsPopup = GetTemplateChild("PART_GroupsPopup") as Popup;
            popupHost = GetTemplateChild("PART_PopupHost") as Decorator;
            BuildTabHeaders();
            PlaceGroups();
        }

        private IEnumerable<BinaryRibbonTabItem> AllTabs =>
            ContextualTabSet == null ? Tabs : Tabs.Concat(ContextualTabSet.TabItems);

        private void HandleTabsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Owner is set on every tab after every change, which covers added and moved tabs
            // alike.
            foreach (var tab in Tabs)
                tab.Owner = this;
            // If nothing is selected yet, or the selected tab was just removed, the first tab is
            // flagged as selected. With no tabs, nothing is flagged.
            if (selected == null || !Tabs.Contains(selected))
            {
                if (Tabs.Count > 0)
                    Tabs[0].IsCurrentlySelected = true;
            }
            BuildTabHeaders();
        }

        private void ContextualTabSetChanged()
        {
            if (ContextualTabSet != null)
            {
                foreach (var tab in ContextualTabSet.TabItems)
                    tab.Owner = this;
            }
            // Only a selection lost along with the old set falls back to the first regular tab. A
            // selection that is still present is kept.
            if (selected != null && !AllTabs.Contains(selected) && Tabs.Count > 0)
                Tabs[0].IsCurrentlySelected = true;
            BuildTabHeaders();
        }

        /// <summary>
        /// Makes the tab the selected one and shows its groups.
        /// </summary>
        internal void Select(BinaryRibbonTabItem tab)
        {
            selected = tab;
            // Iterates a snapshot of the lazy AllTabs, and clears only flags that are true.
            foreach (var other in AllTabs.ToList())
            {
                if (other != tab && other.IsCurrentlySelected)
                    other.IsCurrentlySelected = false;
            }
            // Clearing first detaches the previous tab's group elements before this tab's groups
            // are added.
            groupsPanel.Children.Clear();
            foreach (var group in tab.AvailableRibbonGroups)
                groupsPanel.Children.Add(group);
            foreach (var header in headers)
                header.Value.IsChecked = header.Key == tab;
        }

        private void BuildTabHeaders()
        {
            // Without the strip part there is nothing to fill. OnApplyTemplate calls this again
            // once the part exists.
            if (tabStrip == null)
                return;
            tabStrip.Children.Clear();
            headers.Clear();
            foreach (var tab in Tabs)
                tabStrip.Children.Add(Header(tab));
            var set = ContextualTabSet;
            if (set == null)
                return;
            // The negative top margin lifts the set's title 18 units above the header row.
            var band = new StackPanel { Margin = new Thickness(6, -18, 0, 0) };
            band.Children.Add(new Border
            {
                Background = new SolidColorBrush(set.BackgroundColor),
                Padding = new Thickness(8, 1, 8, 1),
                Child = new TextBlock { Text = set.TitleText, Foreground = Brushes.White, FontSize = 11 }
            });
            // The headers' backdrop is the set's colour at alpha 0x40, which is 64 of 255, about a
            // quarter opacity.
            var contextualHeaders = new StackPanel { Orientation = Orientation.Horizontal, Background = new SolidColorBrush(Color.FromArgb(0x40, set.BackgroundColor.R, set.BackgroundColor.G, set.BackgroundColor.B)) };
            foreach (var tab in set.TabItems)
                contextualHeaders.Children.Add(Header(tab));
            band.Children.Add(contextualHeaders);
            tabStrip.Children.Add(band);
        }

        private ToggleButton Header(BinaryRibbonTabItem tab)
        {
            var header = new ToggleButton { Content = tab.HeaderText, IsChecked = tab.IsCurrentlySelected, Style = TryFindResource(TabHeaderStyleKey) as Style };
            header.Click += (s, e) =>
            {
                // Read before the selection changes, so a click on the already selected tab can be
                // told apart.
                bool wasSelected = selected == tab;
                tab.IsCurrentlySelected = true;
                // A checked ToggleButton unchecks itself when clicked, so the check is put back: a
                // tab's header stays checked while its tab is selected.
                header.IsChecked = true;
                // The popup toggles for the selected tab and opens for any other. With tab A
                // selected and the popup open, clicking A gives !(true && true), so it closes;
                // clicking B gives !(false && true), so it opens.
                if (CanMinimize && groupsPopup != null)
                    groupsPopup.IsOpen = !(wasSelected && groupsPopup.IsOpen);
            };
            headers[tab] = header;
            return header;
        }

        /// <summary>
        /// The style of the tab headers, in Themes/Generic.xaml.
        /// </summary>
        public static readonly ComponentResourceKey TabHeaderStyleKey = new ComponentResourceKey(typeof(BinaryRibbonBarPanel), "TabHeader");

        /// <summary>
        /// Puts the groups in the bar, or with CanMinimize into the popup under the tab headers.
        /// </summary>
        private void PlaceGroups()
        {
            // Both host parts are needed; until the template supplies them, the panel stays
            // unplaced.
            if (groupsHost == null || popupHost == null)
                return;
            groupsHost.Child = null;
            popupHost.Child = null;
            if (CanMinimize)
            {
                groupsHost.Visibility = Visibility.Collapsed;
                popupHost.Child = groupsPanel;
            }
            else
            {
                // Without CanMinimize the popup would be left empty, so it is closed.
                if (groupsPopup != null)
                    groupsPopup.IsOpen = false;
                groupsHost.Visibility = Visibility.Visible;
                groupsHost.Child = groupsPanel;
            }
        }

        #region Key tips

        private void HookWindowKeys()
        {
            // Unhooking first stops a repeated Loaded from subscribing twice, and drops any
            // earlier window.
            UnhookWindowKeys();
            window = Window.GetWindow(this);
            if (window == null)
                return;
            window.PreviewKeyDown += HandleWindowKeyDown;
            window.PreviewKeyUp += HandleWindowKeyUp;
            window.Deactivated += HandleWindowDeactivated;
        }

        private void UnhookWindowKeys()
        {
            if (window == null)
                return;
            window.PreviewKeyDown -= HandleWindowKeyDown;
            window.PreviewKeyUp -= HandleWindowKeyUp;
            window.Deactivated -= HandleWindowDeactivated;
            window = null;
        }

        private void HandleWindowDeactivated(object sender, EventArgs e) => HideKeyTips();

        /// <summary>
        /// While Alt is held, WPF reports Key.System and puts the real key in SystemKey.
        /// </summary>
        private static Key RealKey(KeyEventArgs e) => e.Key == Key.System ? e.SystemKey : e.Key;

        private void HandleWindowKeyDown(object sender, KeyEventArgs e)
        {
            var key = RealKey(e);
            if (key == Key.LeftAlt || key == Key.RightAlt)
            {
                altAlone = true;
                return;
            }
            altAlone = false;
            if (keyTipScope.Count == 0)
                return;
            // While tips are shown, each non-Alt key is consumed, so it doesn't also reach the
            // focused control.
            e.Handled = true;
            if (key == Key.Escape)
            {
                HideKeyTips();
                return;
            }
            var text = new KeyConverter().ConvertToInvariantString(key);
            // Both digit rows are reduced to the bare digit, so Key.D3 and Key.NumPad3 both
            // compare as "3".
            if (key >= Key.D0 && key <= Key.D9)
                text = (key - Key.D0).ToString();
            else if (key >= Key.NumPad0 && key <= Key.NumPad9)
                text = (key - Key.NumPad0).ToString();
            // Matching ignores case, and the first pair in scope wins when two share a key. An
            // unmatched key yields a default pair whose Key is null.
            var match = keyTipScope.FirstOrDefault(tip => string.Equals(BinaryKeyTip.GetAccessKey(tip.Key), text, StringComparison.OrdinalIgnoreCase));
            // Tips are hidden before invoking, so the target's next tips start from an empty
            // scope. A key with no match only closes the tips.
            HideKeyTips();
            if (match.Key != null)
                Invoke(match.Key);
        }

        private void HandleWindowKeyUp(object sender, KeyEventArgs e)
        {
            var key = RealKey(e);
            if ((key == Key.LeftAlt || key == Key.RightAlt) && altAlone)
            {
                altAlone = false;
                // Cycles through three cases. Shown tips are hidden. If the minimized groups popup
                // is open, the selected tab's control tips appear. Otherwise the top-level tips
                // appear.
                if (keyTipScope.Count > 0)
                    HideKeyTips();
                else if (groupsPopup != null && groupsPopup.IsOpen && selected != null)
                    ShowKeyTips(ControlKeyTips(selected));
                else
                    ShowKeyTips(TopLevelKeyTips());
                e.Handled = true;
            }
        }

        /// <summary>
        /// Order is the application menu, then quick access items, then tab headers. For a tab, the
        /// access key is read from the tab while the tip is drawn on its header.
        /// </summary>
        private IEnumerable<KeyValuePair<DependencyObject, UIElement>> TopLevelKeyTips()
        {
            if (ApplicationMenu != null)
                yield return new KeyValuePair<DependencyObject, UIElement>(ApplicationMenu, ApplicationMenu);
            if (QuickAccessToolBar != null)
            {
                foreach (var item in QuickAccessToolBar.Items.OfType<UIElement>())
                    yield return new KeyValuePair<DependencyObject, UIElement>(item, item);
            }
            foreach (var header in headers)
                yield return new KeyValuePair<DependencyObject, UIElement>(header.Key, header.Value);
        }

        private static IEnumerable<KeyValuePair<DependencyObject, UIElement>> ElementKeyTips(IEnumerable<UIElement> elements) =>
            elements.Select(element => new KeyValuePair<DependencyObject, UIElement>(element, element));

        private static IEnumerable<KeyValuePair<DependencyObject, UIElement>> ControlKeyTips(BinaryRibbonTabItem tab) =>
            ElementKeyTips(tab.AvailableRibbonGroups.SelectMany(g => g.Controls));

        private void ShowKeyTips(IEnumerable<KeyValuePair<DependencyObject, UIElement>> scope)
        {
            HideKeyTips();
            // Keeps only pairs with an access key and a visible element, evaluated once into a
            // list. A pair whose element has no adorner layer stays matchable but gets no tip
            // drawn.
            keyTipScope = scope.Where(tip => BinaryKeyTip.GetAccessKey(tip.Key) != null && tip.Value.IsVisible).ToList();
            foreach (var tip in keyTipScope)
            {
                var layer = AdornerLayer.GetAdornerLayer(tip.Value);
                if (layer == null)
                    continue;
                var adorner = new BinaryKeyTipAdorner(tip.Value, BinaryKeyTip.GetAccessKey(tip.Key));
                layer.Add(adorner);
                keyTips.Add(adorner);
            }
        }

        private void HideKeyTips()
        {
            // An element no longer in the visual tree has no layer, so its adorner is skipped.
            foreach (var adorner in keyTips)
                AdornerLayer.GetAdornerLayer(adorner.AdornedElement)?.Remove(adorner);
            keyTips.Clear();
            keyTipScope = new List<KeyValuePair<DependencyObject, UIElement>>();
        }

        /// <summary>
        /// What a key tip's key does: a tab is selected and its controls' tips shown, the
        /// application menu opens with its items' tips, a button is clicked and a toggle toggled.
        /// </summary>
        private void Invoke(DependencyObject target)
        {
            switch (target)
            {
                case BinaryRibbonTabItem tab:
                    tab.IsCurrentlySelected = true;
                    // With the groups in the popup, the popup opens so their tips can show.
                    if (CanMinimize && groupsPopup != null)
                        groupsPopup.IsOpen = true;
                    // Deferred to Loaded priority, so the tab's groups, and the popup if it was
                    // opened, are laid out and visible before the tips are filtered by IsVisible
                    // and given adorner layers.
                    Dispatcher.BeginInvoke(new Action(() => ShowKeyTips(ControlKeyTips(tab))), System.Windows.Threading.DispatcherPriority.Loaded);
                    break;
                case BinaryRibbonApplicationMenu menu:
                    menu.IsOpen = true;
                    // The same deferral applies here: the items become visible only once the
                    // opened menu has been laid out.
                    Dispatcher.BeginInvoke(new Action(() => ShowKeyTips(ElementKeyTips(menu.Items.OfType<UIElement>()))), System.Windows.Threading.DispatcherPriority.Loaded);
                    break;
                case MenuItem item:
                    // Inside the application menu, this Click bubbles up to the handler that
                    // closes the menu.
                    item.RaiseEvent(new RoutedEventArgs(MenuItem.ClickEvent, item));
                    break;
                case ToggleButton toggle:
                    // Raising Click doesn't toggle the button, so the flip happens here. Unchecked
                    // or indeterminate becomes checked, and checked becomes unchecked.
                    toggle.IsChecked = toggle.IsChecked != true;
                    toggle.RaiseEvent(new RoutedEventArgs(ButtonBase.ClickEvent, toggle));
                    break;
                // Invoking through the automation peer clicks the button as user input would, so
                // its Click handlers and command run.
                case Button button:
                    (new ButtonAutomationPeer(button).GetPattern(PatternInterface.Invoke) as IInvokeProvider)?.Invoke();
                    break;
            }
        }

        #endregion
    }
}
