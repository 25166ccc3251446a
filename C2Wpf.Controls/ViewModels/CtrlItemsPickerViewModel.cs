/*
 * View model of an item picker that loads a list from an IDataSource into Items, with loading
 * flags, filtering and cancellation. Setting DataSource, the refresh command and the search
 * commands all go through RefreshDataAsync, which drops a call that arrives while another load is
 * running. ForceGetItemsAsync then cancels and awaits the previous load, clears both lists and
 * starts a new load in GetItemsAsync. The running load is kept in m_getItemsTask so that
 * CommandCancel can stop it, and load errors are shown through the optional message box service.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using C2Wpf.Common.Mvvm;

namespace C2Wpf.Controls.ViewModels
{
    public class CtrlItemsPickerViewModel : ViewModelBase
    {
        #region Props	     

        public object SelectedItem
        {
            get { return m_selectedItem; }
            set { SetProperty(ref m_selectedItem, value); }
        }

        public IDataSource DataSource
        {
            get
            {
                return m_dataSource;
            }
            set
            {
                m_dataSource = value;

                // The load runs on a pool thread after 100 ms, with no filter and without forcing;
                // the setter does not wait for it.
                Task.Run(async () =>
                    {
                        await Task.Delay(100);
                        await RefreshDataAsync(null, false);
                    }
                );
            }
        }

        public bool IsLoading
        {
            get { return m_bIsLoading; }
            set { SetProperty(ref m_bIsLoading, value); }
        }
        public bool IsLoaded
        {
            get { return m_bIsLoaded; }
            set { SetProperty(ref m_bIsLoaded, value); }
        }

        string m_strItemsCount = " ";
        public string ItemsCount
        {
            get { return m_strItemsCount; }
            set { SetProperty(ref m_strItemsCount, value); }
        }

        IList m_items = new List<object>();
        public IList Items
        {
            get { return m_items; }
            set { SetProperty(ref m_items, value); }
        }

        IList m_itemsSelected = new List<object>();
        public IList ItemsSelected
        {
            get { return m_itemsSelected;  }
            set { SetProperty(ref m_itemsSelected, value); }
        }

        public bool CanSearch
        {
            get
            {
                return m_bCanSearch;
            }
            set
            {
                SetProperty(ref m_bCanSearch, value);
            }
        }
        public string FilterText
        {
            get { return m_strFilterText; }
            set
            {
                SetProperty(ref m_strFilterText, value);

                // Search is offered only for a filter with visible text; an empty, blank or null
                // filter turns CanSearch off.
                CanSearch = !string.IsNullOrWhiteSpace(m_strFilterText);
            }
        }

        public string HeaderLineText
        {
            get { return m_listHeader; }
            set { SetProperty(ref m_listHeader, value); }
        }
        #endregion

        #region Commands

        public RelayCommand CommandRefresh { get; private set; }
        public RelayCommand CommandCancel { get; private set; }

        public RelayCommand CommandSearch { get; private set; }

        public RelayCommand CommandSearchClear { get; private set; }

        #endregion

        #region Events

        public event EventHandler ItemDoubleClick;

        public void RaiseItemDoubleClick()
        {
            // With no subscriber, the null-conditional call does nothing.
            ItemDoubleClick?.Invoke(this, EventArgs.Empty);
        }
        #endregion

        #region Constructor/Destructor

        public CtrlItemsPickerViewModel() : this(null, null)
        {
        }

        public CtrlItemsPickerViewModel(IDataSource dataSource) : this(dataSource, null)
        {
        }

        /// <summary>
        /// Both arguments may be null. With a null data source, a load clears the lists and
        /// returns; without a message box service, load errors are swallowed unseen.
        /// </summary>
        public CtrlItemsPickerViewModel(IDataSource dataSource, IMessageBoxService messageBoxService)
        {
            m_dataSource = dataSource;
            m_messageBoxService = messageBoxService;

            CommandRefresh = new RelayCommand(async () => { await OnCommandRefreshDataAsync(); });
            CommandCancel = new RelayCommand(() => { OnCommandCancel(); });
            CommandSearch = new RelayCommand(() => OnCommandSearch());
            CommandSearchClear = new RelayCommand(() => OnCommandSearchClear());

            // m_getItemsTask starts as an already completed task, so the first load's
            // cancel-and-wait returns at once and does not block GetItemsAsync.
            FilterTextTask = Task.FromResult(1);
            m_getItemsTask = CancellableTask.Empty();
        }

        #endregion

        #region Methods
        /// <summary>
        /// Only the refresh command forces loading from the data source; the other paths pass
        /// false.
        /// </summary>
        protected internal async virtual Task OnCommandRefreshDataAsync()
        {
            await RefreshDataAsync(null, true);
        }
        private async void OnCommandCancel()
        {
            if (m_getItemsTask!=null)
            {
                try
                {
                    await m_getItemsTask.CancelAndWaitAsync();
                }
                catch (Exception)
                {
                    // A load that fails while cancel waits reports the fault itself.
                }
            }
        }
        private async void OnCommandSearch()
        {
            await RefreshDataAsync(FilterText, false);
        }

        private async void OnCommandSearchClear()
        {
            // Clearing the search runs a load with an empty filter, which also empties FilterText
            // and turns CanSearch off.
            await RefreshDataAsync(string.Empty, false);
        }

        private async Task RefreshDataAsync(string filter, bool bForceLoadFromDataSource)
        {
            // A refresh that arrives while another is running is dropped, not queued. The check
            // and the set are one step, since the DataSource setter starts its load on a pool
            // thread.
            lock (m_lockLoading)
            {
                if (IsLoading)
                    return;

                IsLoaded = false;
                IsLoading = true;
            }

            try
            {
                await ForceGetItemsAsync(filter, bForceLoadFromDataSource);
            }
            finally
            {
                // The flags are reset in finally, so a faulted load still frees the next refresh.
                IsLoading = false;
                IsLoaded = true;
            }
        }

        private async Task ForceGetItemsAsync(string filter, bool bForceLoadFromDataSource)
        {
            // Cancelling and awaiting first leaves m_getItemsTask completed, which GetItemsAsync
            // requires before it starts a new load.
            await m_getItemsTask.CancelAndWaitAsync();

            Items = new List<object>();
            ItemsSelected = new List<object>();

            await GetItemsAsync(filter, bForceLoadFromDataSource);
        }

        private async Task GetItemsAsync(string filter, bool bForceLoadFromDataSource)
        {
            // A load that is still running is left alone, and no new one starts.
            if (!m_getItemsTask.IsCompleted)
                return;

            if (m_dataSource == null)
                return;

            try
            {
                // The filter in use is written back, so a null or empty filter also turns
                // CanSearch off.
                FilterText = filter;

                var cts = new CancellationTokenSource();

                Task<IList> task = null;
                // The forced path needs both the flag and a data source that implements
                // IDataSource2; otherwise IDataSource.GetItemsAsync is used.
                if (bForceLoadFromDataSource && (m_dataSource is IDataSource2))
                {
                    task = (m_dataSource as IDataSource2).ForceLoadFromDataSource(filter, cts.Token);
                }
                else
                {
                    task = m_dataSource.GetItemsAsync(filter, cts.Token);
                }
                // The task is stored before awaiting so Cancel can reach the running load; the
                // finished one it replaces is disposed.
                m_getItemsTask.Dispose();
                m_getItemsTask = new CancellableTask(task, cts);

                // A cancelled load throws here and is ignored below, which leaves Items as the
                // empty list set before the load.
                Items = await task;
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception ex)
            {
                // The fault is handled here, so the next load's cancel and wait must not throw it
                // again.
                m_getItemsTask.Dispose();
                m_getItemsTask = CancellableTask.Empty();
                if (m_messageBoxService != null)
                    m_messageBoxService.ShowError(ex.ToString());
            }
        }

        #endregion


        #region IDataSource

        /// <summary>
        /// Contract for item sources. The filter may be null (the first load after DataSource is
        /// set) or empty (a search clear), and the token is cancelled by CommandCancel or by a
        /// newer load.
        /// </summary>
        public interface IDataSource
        {
            Task<IList> GetItemsAsync(string filter, CancellationToken cancellationToken);
        }

        /// <summary>
        /// Optional extension: ForceLoadFromDataSource is called instead of GetItemsAsync, and only
        /// for the refresh command.
        /// </summary>
        public interface IDataSource2 : IDataSource
        {
            Task<IList> ForceLoadFromDataSource(string filter, CancellationToken cancellationToken);
        }

        #endregion

        #region Fields        
        readonly IMessageBoxService m_messageBoxService;

        CancellableTask m_getItemsTask;
        /// <summary>
        /// Guards the IsLoading check-and-set in RefreshDataAsync.
        /// </summary>
        readonly object m_lockLoading = new object();


        IDataSource m_dataSource;

        bool m_bIsLoading;
        bool m_bIsLoaded;
        string m_listHeader;
        private string m_strFilterText;
        private bool m_bCanSearch;

        protected internal Task FilterTextTask;
        private object m_selectedItem;

        #endregion
    }
}
