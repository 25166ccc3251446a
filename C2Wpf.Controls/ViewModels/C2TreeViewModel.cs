/*
 * Root of a tree view model whose top-level nodes are loaded on a pool thread each time Nodes is
 * read. Subclasses supply the nodes by overriding LoadRootNodes, and LoadedNodes reads the result
 * of the most recent load.
 */
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using C2Wpf.Common;
using C2Wpf.Common.Mvvm;

namespace C2Wpf.Controls.ViewModels
{
    public class C2TreeViewModel : ViewModelBase
    {
        private NotifyTaskCompletion<ObservableCollection<C2TreeViewNode>> m_nodesLoaderTask;
        private C2TreeViewNode m_selectedItem;

        public C2TreeViewModel()
        {

        }

        #region Props

        public virtual C2TreeViewNode SelectedItem
        {
            get { return m_selectedItem; }
            set { SetProperty(ref m_selectedItem, value); }
        }

        public NotifyTaskCompletion<ObservableCollection<C2TreeViewNode>> Nodes
        {
            get
            {
                // Every read starts a new load and replaces m_nodesLoaderTask, so LoadedNodes
                // follows the latest read. The fallback collection holds one C2TreeViewNodeLoading
                // placeholder.
                var task = Task.Run(async () => await LoadRootNodes());
                var fallbackValue = new ObservableCollection<C2TreeViewNode>();
                fallbackValue.Add(new C2TreeViewNodeLoading());
                m_nodesLoaderTask = new NotifyTaskCompletion<ObservableCollection<C2TreeViewNode>>(task, fallbackValue);

                return m_nodesLoaderTask;
            }
        }

        protected ObservableCollection<C2TreeViewNode> LoadedNodes
        {
            get
            {
                // Before Nodes has been read there is no task, and a new empty collection is
                // returned; otherwise the Result of the last wrapper is returned.
                if (m_nodesLoaderTask != null)
                    return m_nodesLoaderTask.Result;

                return new ObservableCollection<C2TreeViewNode>();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The base version yields an already completed, empty collection.
        /// </summary>
        protected virtual Task<ObservableCollection<C2TreeViewNode>> LoadRootNodes()
        {
            return Task.FromResult(new ObservableCollection<C2TreeViewNode>());
        }

        #endregion
    }
}
