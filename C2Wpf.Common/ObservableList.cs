/*
 * ObservableCollection with bulk AddRange and RemoveAll that raise one Reset notification instead
 * of one CollectionChanged per item. Both set a flag that makes the overridden OnCollectionChanged
 * drop per-item events, then call the base method directly to send the Reset, and clear the flag
 * in finally so a throwing enumeration or predicate does not leave notifications switched off.
 */
namespace C2Wpf.Common
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Collections.Specialized;

    public class ObservableList<T> : ObservableCollection<T>
    {
        private bool m_bSuppressNotifications;

        public ObservableList()
        {
        }

        public ObservableList(IEnumerable<T> items)
            : base(items)
        {
        }

        public void AddRange(IEnumerable<T> items)
        {
            C2Common.Ensure.ParamNotNull(items, "items");
            try
            {
                // Only OnCollectionChanged checks the flag, so Count and indexer PropertyChanged
                // events still fire for each item.
                m_bSuppressNotifications = true;
                foreach (var item in items)
                    Add(item);
                base.OnCollectionChanged(
                    new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
            finally
            {
                m_bSuppressNotifications = false;
            }
        }

        public void RemoveAll(Predicate<T> predicate)
        {
            C2Common.Ensure.ParamNotNull(predicate, "predicate");
            try
            {
                // Matches are gathered into an array first so the collection is not changed while
                // it is being enumerated; Reset is raised even when nothing matches.
                var itemsToRemove = this.Where(x => predicate(x)).ToArray();
                if (itemsToRemove == null)
                    return;
                m_bSuppressNotifications = true;
                foreach (var itemToRemove in itemsToRemove)
                    Remove(itemToRemove);
                base.OnCollectionChanged(
                    new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
            finally
            {
                m_bSuppressNotifications = false;
            }
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (m_bSuppressNotifications)
            {
                return;
            }
            base.OnCollectionChanged(e);
        }
    }
}
