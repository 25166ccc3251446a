/*
 * Bindable node of a tree view, holding a display name, an optional icon and checkbox, and
 * expanded and selected state, each of which raises change notification through SetProperty.
 * Children load lazily, like the tree root: reading Nodes runs LoadChildrenNodes on a pool thread
 * and wraps it with a fallback that holds one placeholder, and LoadedNodes exposes the result of
 * the latest such load. C2TreeViewNodeLoading is that placeholder, a node captioned "Loading..."
 * with no checkbox.
 */
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Media;
using C2Wpf.Common;
using C2Wpf.Common.Mvvm;

namespace C2Wpf.Controls.ViewModels
{
    public class C2TreeViewNode : BindableBase
    {
        #region Fields

        protected string m_strDisplayName;
        protected ImageSource m_icon;

        protected bool m_bHasCheckbox;
        protected bool m_bIsCheckboxChecked;

        protected bool m_bIsExpanded;

        protected bool m_bIsSelected;

        /// <summary>
        /// Wrapper from the most recent read of Nodes; it is null until Nodes is first read.
        /// </summary>
        private NotifyTaskCompletion<ObservableCollection<C2TreeViewNode>> m_nodesLoaderTask;

        #endregion

        #region Constructor

        public C2TreeViewNode()
        {

        }

        public C2TreeViewNode(string strDisplayName) : this()
        {
            m_strDisplayName = strDisplayName;
        }

        #endregion

        #region Props

        public ObservableCollection<C2TreeViewNode> LoadedNodes
        {
            get
            {
                // Reads the Result of the latest load; while no load has started, a new empty
                // collection is returned on each call.
                if (m_nodesLoaderTask != null)
                    return m_nodesLoaderTask.Result;

                return new ObservableCollection<C2TreeViewNode>();
            }
        }

        /// <summary>
        /// Gets the children of the current node.
        /// </summary>
        public virtual NotifyTaskCompletion<ObservableCollection<C2TreeViewNode>> Nodes
        {
            get
            {
                // Each read starts its own LoadChildrenNodes run and overwrites m_nodesLoaderTask,
                // so reading Nodes twice loads the children twice.
                var task = Task.Run(async () => await LoadChildrenNodes());
                var fallbackValue = new ObservableCollection<C2TreeViewNode>();
                fallbackValue.Add(new C2TreeViewNodeLoading());
                m_nodesLoaderTask = new NotifyTaskCompletion<ObservableCollection<C2TreeViewNode>>(task, fallbackValue);

                return m_nodesLoaderTask;
            }
        }

        /// <summary>
        /// Gets or sets the display of this node.
        /// </summary>
        public string DisplayName
        {
            get { return m_strDisplayName; }
            set { SetProperty(ref m_strDisplayName, value); }
        }

        public ImageSource Icon
        {
            get { return m_icon; }
            set
            {
                // HasIcon is computed from m_icon, so it gets its own notification whenever Icon
                // is set.
                SetProperty(ref m_icon, value);
                OnPropertyChanged(nameof(HasIcon));
            }
        }

        /// <summary>
        /// Returns true if the node has a icon
        /// </summary>
        public virtual bool HasIcon
        {
            get { return m_icon != null; }
        }

        public virtual bool IsCheckboxChecked
        {
            get { return m_bIsCheckboxChecked; }
            set { SetProperty(ref m_bIsCheckboxChecked, value); }
        }


        public virtual bool HasCheckbox
        {
            get { return m_bHasCheckbox; }
            set { SetProperty(ref m_bHasCheckbox, value); }
        }


        /// <summary>
        /// Gets or sets whether the node is expanded. 
        /// </summary>
        public bool IsExpanded
        {
            get { return m_bIsExpanded; }
            set { SetProperty(ref m_bIsExpanded, value); }
        }


        /// <summary>
        /// Gets or sets whether the node is selected. 
        /// </summary>
        public bool IsSelected
        {
            get { return m_bIsSelected; }
            set { SetProperty(ref m_bIsSelected, value); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns the display name, which stays null for a node built with the parameterless
        /// constructor until DisplayName is set.
        /// </summary>
        public override string ToString()
        {
            return m_strDisplayName;
        }

        /// <summary>
        /// Leaf default: an already completed, empty child collection; subclasses override this to
        /// supply children.
        /// </summary>
        protected virtual Task<ObservableCollection<C2TreeViewNode>> LoadChildrenNodes()
        {
            return Task.FromResult(new ObservableCollection<C2TreeViewNode>());
        }

        #endregion
    }

    /// <summary>
    /// Placeholder node put into the fallback collection on every read of Nodes.
    /// </summary>
    public class C2TreeViewNodeLoading : C2TreeViewNode
    {
        public C2TreeViewNodeLoading() : base("Loading...")
        {
            HasCheckbox = false;
        }
    }
}
