using System;

namespace C2Wpf.Controls.ViewModels
{
    /// <summary>
    /// Data class for the <see cref="DialogViewModel.OnViewModelClose"/> event
    /// </summary>
    public class ViewModelCloseEventArgs : EventArgs
    {
        #region Props

        /// <summary>
        /// Null means the dialog closed without a yes or no answer.
        /// </summary>
        public bool? DialogResult { get; private set; }

        #endregion

        public ViewModelCloseEventArgs(bool? result)
        {
            DialogResult = result;
        }
    }
}
