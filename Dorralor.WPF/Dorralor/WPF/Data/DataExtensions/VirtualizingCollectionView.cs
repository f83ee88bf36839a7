using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace Dorralor.WPF.Data.DataExtensions
{
    /// <summary>
    /// A view of a list that groups by its first GroupDescription and exposes each group's
    /// header as an item of its own, just before the group's items, so a virtualising panel can
    /// realise the headers with the items. A container that sets CheckForVirtualizedGroupHeaders
    /// gets IsCurrentItemAVirtualizedGroupHeader set while it holds a header.
    /// </summary>
    public class VirtualizingCollectionView : CollectionView
    {
        public static readonly DependencyProperty CheckForVirtualizedGroupHeadersProperty =
            DependencyProperty.RegisterAttached("CheckForVirtualizedGroupHeaders", typeof(bool), typeof(VirtualizingCollectionView),
                new PropertyMetadata(false, CheckForVirtualizedGroupHeadersChanged));

        public static readonly DependencyProperty IsCurrentItemAVirtualizedGroupHeaderProperty =
            DependencyProperty.RegisterAttached("IsCurrentItemAVirtualizedGroupHeader", typeof(bool), typeof(VirtualizingCollectionView), new PropertyMetadata(false));

        private readonly IList source;
        private readonly ObservableCollection<GroupDescription> groupDescriptions = new ObservableCollection<GroupDescription>();
        private List<object> items = new List<object>();

        public VirtualizingCollectionView(IList list) : base(list)
        {
            source = list;
            groupDescriptions.CollectionChanged += (s, e) => Refresh();
            Rebuild();
        }

        public static bool GetCheckForVirtualizedGroupHeaders(DependencyObject element) => (bool)element.GetValue(CheckForVirtualizedGroupHeadersProperty);
        public static void SetCheckForVirtualizedGroupHeaders(DependencyObject element, bool value) => element.SetValue(CheckForVirtualizedGroupHeadersProperty, value);
        public static bool GetIsCurrentItemAVirtualizedGroupHeader(DependencyObject element) => (bool)element.GetValue(IsCurrentItemAVirtualizedGroupHeaderProperty);
        public static void SetIsCurrentItemAVirtualizedGroupHeader(DependencyObject element, bool value) => element.SetValue(IsCurrentItemAVirtualizedGroupHeaderProperty, value);

        private static void CheckForVirtualizedGroupHeadersChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is FrameworkElement element))
                return;
            element.DataContextChanged -= UpdateHeaderFlag;
            if ((bool)e.NewValue)
            {
                element.DataContextChanged += UpdateHeaderFlag;
                SetIsCurrentItemAVirtualizedGroupHeader(element, element.DataContext is CollectionViewGroup);
            }
        }

        private static void UpdateHeaderFlag(object sender, DependencyPropertyChangedEventArgs e)
        {
            SetIsCurrentItemAVirtualizedGroupHeader((DependencyObject)sender, e.NewValue is CollectionViewGroup);
        }

        public override ObservableCollection<GroupDescription> GroupDescriptions => groupDescriptions;

        public override bool CanGroup => true;

        public override int Count => items.Count;

        public override bool IsEmpty => items.Count == 0;

        public override object GetItemAt(int index) => items[index];

        public override int IndexOf(object item) => items.IndexOf(item);

        public override bool Contains(object item) => items.Contains(item);

        protected override IEnumerator GetEnumerator() => items.GetEnumerator();

        /// <summary>
        /// Moves the current item within the flat list, headers included; the base class would
        /// index the source list, which has no headers.
        /// </summary>
        public override bool MoveCurrentToPosition(int position)
        {
            if (position < -1 || position > Count)
                throw new System.ArgumentOutOfRangeException(nameof(position));
            if ((position != CurrentPosition || !IsCurrentInSync) && OKToChangeCurrent())
            {
                SetCurrent(position >= 0 && position < Count ? items[position] : null, position);
                OnCurrentChanged();
                foreach (var name in new[] { nameof(IsCurrentAfterLast), nameof(IsCurrentBeforeFirst), nameof(CurrentPosition), nameof(CurrentItem) })
                    OnPropertyChanged(new PropertyChangedEventArgs(name));
            }
            return CurrentPosition >= 0 && CurrentPosition < Count;
        }

        protected override void RefreshOverride()
        {
            var current = CurrentItem;
            Rebuild();
            // The current item keeps its place by its index in the new flat list.
            var position = items.IndexOf(current);
            SetCurrent(position < 0 ? null : current, position);
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            OnCurrentChanged();
        }

        /// <summary>
        /// The flat list: with a group description, each group's header (in the order the
        /// groups first appear) followed by the group's items; without one, the items alone.
        /// </summary>
        private void Rebuild()
        {
            var description = groupDescriptions.FirstOrDefault();
            if (description == null)
            {
                items = source.Cast<object>().ToList();
                return;
            }
            var groups = new List<VirtualizedGroupHeader>();
            var byName = new Dictionary<object, VirtualizedGroupHeader>();
            foreach (var item in source)
            {
                var name = description.GroupNameFromItem(item, 0, CultureInfo.CurrentCulture) ?? string.Empty;
                if (!byName.TryGetValue(name, out var group))
                {
                    group = new VirtualizedGroupHeader(name);
                    byName[name] = group;
                    groups.Add(group);
                }
                group.Add(item);
            }
            items = new List<object>();
            foreach (var group in groups)
            {
                items.Add(group);
                items.AddRange(group.Items.Cast<object>());
            }
        }
    }
}
