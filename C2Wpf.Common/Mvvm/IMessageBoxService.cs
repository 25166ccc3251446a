/*
 * Message box operations a view model can call without touching WPF windows: exception, question,
 * warning, error and info prompts, some returning the button pressed.
 */
namespace C2Wpf.Common.Mvvm
{
    using System;
    using System.Windows;

    public interface IMessageBoxService
    {
        void Show(Exception ex);
        void Show(Exception ex, string strMessage);

        MessageBoxResult ShowQuestion(string strMessage, MessageBoxButton buttons);

        void ShowWarning(string strMessage);
        MessageBoxResult ShowWarning(string strMessage, MessageBoxButton buttons);

        void ShowError(string strMessage);

        void ShowInfo(string strMessage);
    }
}
