/*
 * Drives a multi-page wizard over the Pages list, keeping the current index, the Previous, Next,
 * Cancel and Help commands, and the button state. Moving forward always validates the page being
 * left: OnCommandNext stops when Validate fails, and a forward set of SelectedPageIndex is undone
 * through the dispatcher. Next on the last page calls OnFinish instead of advancing. OnFinish,
 * OnCommandCancel and OnCommandHelp are empty virtual hooks for subclasses.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using C2Wpf.Common.Mvvm;

namespace C2Wpf.Controls.ViewModels
{
    public class C2WizardViewModel : ViewModelBase
    {
        #region Props

        protected List<IWizardPageViewModel> Pages { get; set; }

        public RelayCommand CommandPrevious { get; set; }

        public RelayCommand CommandNext { get; set; }

        public RelayCommand CommandCancel { get; set; }

        public RelayCommand CommandHelp { get; set; }

        #endregion

        #region Constructor/Destructor

        public C2WizardViewModel()
        {
            Pages = new List<IWizardPageViewModel>();

            CommandNext = new RelayCommand(OnCommandNext);
            CommandPrevious = new RelayCommand(OnCommandPrevious);
            CommandCancel = new RelayCommand(OnCommandCancel);
            CommandHelp = new RelayCommand(OnCommandHelp);

            // Both flags start true, but PreviousButtonEnabled still reports false while the first
            // page is shown.
            m_bPreviousButtonEnabled = true;
            m_bNextButtonEnabled = true;
        }

        #endregion

        #region Wizard props
        public int SelectedPageIndex
        {
            get { return m_iSelectedPageIndex; }
            set
            {
                // Setting the current value again does nothing and raises no notification.
                if (m_iSelectedPageIndex == value)
                    return;

                var iOriginSelectedPageIndex = m_iSelectedPageIndex;
                m_iSelectedPageIndex = value;

                //Validate origin page. Force stay on this page if target page is other than current one, and validation fails
                if ((m_iSelectedPageIndex > iOriginSelectedPageIndex) && !Pages[iOriginSelectedPageIndex].Validate())
                {
                    // The new index is already stored, so the rollback is posted at ContextIdle.
                    // That later set moves backward, so it skips validation and raises the
                    // notification. Example: on page 1, setting 3 while page 1 is invalid leaves 3
                    // for a moment, then the posted set returns the index to 1.
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            SelectedPageIndex = iOriginSelectedPageIndex;
                        }),
                        DispatcherPriority.ContextIdle, null);
                    return;
                }

                OnAnyPropertyChanged();
            }
        }

        public IWizardPageViewModel SelectedPage
        {
            get
            {
                // Returns null when the index is outside Pages, for example while Pages is still
                // empty.
                if ((m_iSelectedPageIndex < 0) || (m_iSelectedPageIndex >= Pages.Count))
                {
                    return null;
                }

                return Pages[m_iSelectedPageIndex];
            }
        }

        public IEnumerable StepsListItemsSource
        {
            get
            {
                // Lazy projection: the page names are read when the view enumerates it, not when
                // this getter runs.
                return (Pages.Select(x => x.DisplayName));
            }
        }

        #endregion

        #region Buttons props
        public bool PreviousButtonEnabled
        {
            // The stored flag can only disable the button; on the first page Previous is off
            // whatever the flag holds.
            get { return m_iSelectedPageIndex > 0 && m_bPreviousButtonEnabled; }
            set
            {
                m_bPreviousButtonEnabled = value;
                OnAnyPropertyChanged();
            }
        }

        public bool NextButtonEnabled
        {
            get { return m_bNextButtonEnabled; }
            set
            {
                m_bNextButtonEnabled = value;
                OnAnyPropertyChanged();
            }
        }

        public string NextButtonCaption
        {
            get
            {
                // With Pages empty, Count - 1 is -1 and never matches, so the caption stays "Next
                // >>".
                if (m_iSelectedPageIndex == Pages.Count - 1)
                {
                    return "Finish";
                }

                return "Next >>";
            }
        }
        #endregion

        #region Methods

        public virtual void OnCommandNext()
        {
            // ElementAtOrDefault gives null for an index outside Pages, and the command then does
            // nothing.
            var page = Pages.ElementAtOrDefault(m_iSelectedPageIndex);
            if (page == null)
                return;

            if (!page.Validate())
                return;

            //If final page, we finish wizard
            if (m_iSelectedPageIndex == Pages.Count - 1)
            {
                OnFinish();
            }
            else
            {
                // The field is incremented directly, bypassing the setter's validation, because
                // the page has just been validated above.
                ++m_iSelectedPageIndex;
            }

            OnAnyPropertyChanged();
        }

        public virtual void OnCommandPrevious()
        {
            if (m_iSelectedPageIndex > 0)
            {
                --m_iSelectedPageIndex;
                OnAnyPropertyChanged();
            }
        }

        public virtual void OnCommandHelp()
        {
        }

        public virtual void OnCommandCancel()
        {
        }

        public virtual void OnFinish()
        {
        }

        #endregion

        #region Fields

        private bool m_bPreviousButtonEnabled;
        private bool m_bNextButtonEnabled;
        private int m_iSelectedPageIndex;

        #endregion

    }
}
