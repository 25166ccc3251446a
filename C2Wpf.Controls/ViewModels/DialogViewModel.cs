/*
 * Base for dialog view models. The OK and Cancel commands raise OnViewModelClose with a dialog
 * result of true or false, and the close itself is left to the event's subscribers. Both services
 * are optional and are null when the parameterless constructor is used.
 */
using System;
using C2Wpf.Common;
using C2Wpf.Common.Mvvm;

namespace C2Wpf.Controls.ViewModels
{
    public abstract class DialogViewModel : ViewModelBase
    {
        #region Props

        protected IDialogService DialogService { get; private set; }

        protected IMessageBoxService MessageBoxService { get; private set; }

        #endregion

        #region Events

        public event EventHandler<ViewModelCloseEventArgs> OnViewModelClose;

        #endregion

        #region Commands

        public RelayCommand CommandOk { get; private set; }

        public RelayCommand CommandCancel { get; private set; }

        #endregion


        #region Constructor/Destructor

        protected DialogViewModel() : this(null, null)
        {
        }

        protected DialogViewModel(IDialogService serviceDialog, IMessageBoxService serviceMessageBox)
        {
            this.DialogService = serviceDialog;
            this.MessageBoxService = serviceMessageBox;

            this.CommandOk = new RelayCommand(this.OnCommandOk);
            this.CommandCancel = new RelayCommand(this.OnCommandCancel);
        }

        #endregion

        #region Methods

        /// <summary>
        /// The base version accepts every proposed result by returning true.
        /// </summary>
        public virtual bool OnClosing(bool? bDialogResult)
        {
            return true;
        }

        protected virtual void OnCommandOk()
        {
            // Exceptions from the close handlers are caught and dropped, so the command never
            // throws.
            try
            {
                PostViewModelClose(true);
            }
            catch
            {
            }
        }

        protected virtual void OnCommandCancel()
        {
            try
            {
                PostViewModelClose(false);
            }
            catch
            {
            }
        }

        /// <summary>
        /// With no subscribers, the close request is dropped. The result is nullable, so a subclass
        /// can post a close with no result.
        /// </summary>
        protected void PostViewModelClose(bool? bDialogResult)
        {
            if (OnViewModelClose == null)
            {
                return;
            }

            OnViewModelClose.Invoke(this, new ViewModelCloseEventArgs(bDialogResult));
        }

        #endregion
    }
}
