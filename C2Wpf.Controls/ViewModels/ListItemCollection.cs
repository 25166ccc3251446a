/*
 * Observable collection of list items that tags multi-item additions with a shared batch number,
 * removes items in bulk, and raises change notification for IsEmpty after every collection change.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;

namespace C2Wpf.Controls.ViewModels
{
    public class ListItemCollection<_value> : ObservableCollection<_value> where _value : ListItemModel
    {
		public ListItemCollection()
        {
			
        }

        public ListItemCollection(IEnumerable<_value> items) : base(items)
        {
            
        }

        public bool IsEmpty
        {
            get { return !this.Any(); }
        }

        #region Public Methods
        public void Add(IEnumerable<_value> newItems)
        {
			C2Common.Ensure.ParamNotNull(newItems, nameof(newItems));

			// A single item is added without a batch number. Any other count, even zero, takes a
			// new batch number: with the last number at 0, adding three items tags each of them
			// with 1.
			if (newItems.Count() == 1)
            {
                Add(newItems.ElementAt(0));
                return;
            }

            ++m_iLastBatchID;
            foreach (var item in newItems)
            {
                item.BatchID = m_iLastBatchID;
                this.Add(item);
            }
        }

        public void Remove(IEnumerable<_value> items)
        {
			C2Common.Ensure.ParamNotNull(items, nameof(items));

			// Removes from the end first, and each Remove drops the first equal occurrence.
			// Enumerable.Reverse buffers the whole sequence before yielding, so RemoveAll can pass
			// a lazy query over Items without the collection changing while it is enumerated.
			foreach (var item in items.Reverse())
            {
                Remove(item);
            }
        }


        public void RemoveAll(Predicate<_value> predicate)
        {
			C2Common.Ensure.ParamNotNull(predicate, nameof(predicate));

			Remove(Items.Where(x => predicate(x)));
        }

        #endregion

        #region Private

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            try
            {
                base.OnCollectionChanged(e);

                // IsEmpty is derived from the contents, so its notification follows every change;
                // exceptions from the handlers are caught and dropped.
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("IsEmpty"));
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region Fields

        int m_iLastBatchID;
        #endregion
    }

    public class ListItemCollection : ListItemCollection<ListItemModel>
    {
        public ListItemCollection()
        {

        }

        public ListItemCollection(IEnumerable<ListItemModel> items) : base(items)
        {
            
        }
    }
}
