/*
 * View model of a message box window: the title, buttons, image, and content held as WPF inlines.
 * A click passes the chosen MessageBoxResult to CommandClick, which stores it in Result and closes
 * through DialogViewModel, with a dialog result of true for Yes or OK and false otherwise.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Documents;
using C2Wpf.Common.Mvvm;

namespace C2Wpf.Controls.ViewModels
{
    public class MessageBoxWindowViewModel : DialogViewModel
    {
        #region Props

        public MessageBoxButton Buttons { get; private set; }

        public MessageBoxImage Image { get; private set; }


        public string Title { get; private set; }

        public IEnumerable<Inline> ContentInlines { get; private set; }


        public RelayCommand<MessageBoxResult> CommandClick { get; private set; }

        public MessageBoxResult Result { get; private set; }

        #endregion


        #region Constructor

        public MessageBoxWindowViewModel(string strTitle, MessageBoxButton buttons, MessageBoxImage icon, IEnumerable<Inline> inlines)
        {
            Image = icon;
            Buttons = buttons;
            Title = strTitle;

            // The inlines are copied into a new list, so later changes to the caller's sequence
            // are not seen; the Inline objects themselves are shared.
            ContentInlines = new List<Inline>(inlines);

            CommandClick = new RelayCommand<MessageBoxResult>(OnCommandClick);
        }

        /// <summary>
        /// A plain message becomes a single Run.
        /// </summary>
        public MessageBoxWindowViewModel(string strTitle, MessageBoxButton buttons, MessageBoxImage icon, string strMessage)
            : this(strTitle, buttons, icon, new Inline[] {new Run(strMessage)})
        {
        }

        #endregion

        #region Methods

        private void OnCommandClick(MessageBoxResult result)
        {
            try
            {
                Result = result;
                // Example: No or Cancel sets Result to No or Cancel and gives a dialog result of
                // false.
                PostViewModelClose(result == MessageBoxResult.Yes || result == MessageBoxResult.OK);
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
