/*
 * ICommand implementations that forward Execute and CanExecute to delegates held weakly through
 * ActionWeakRef and FuncWeakRef, so binding a command does not keep the delegate's target alive. A
 * missing predicate means the command can always execute; once the predicate's target is collected
 * CanExecute turns false, and once the action's target is collected Execute does nothing.
 * CanExecuteChanged is routed to CommandManager.RequerySuggested, so WPF re-queries CanExecute on
 * its own input events rather than on an explicit raise.
 */
namespace C2Wpf.Common.Mvvm
{
    using System;
    using System.Windows.Input;

    /// <summary>
    /// RelayCommand with delegate callbacks
    /// </summary>
    public class RelayCommand : ICommand
    {
        protected ActionWeakRef m_executeAction;
        protected FuncWeakRef<bool> m_canExecutePredicate;

        public RelayCommand(Action executeAction)
            : this(executeAction, null)
        {
        }

        public RelayCommand(Action executeAction, Func<bool> canExecutePredicate)
        {
            C2Common.Ensure.ParamNotNull(executeAction, "executeAction");
            m_executeAction = new ActionWeakRef(executeAction);
            if (canExecutePredicate != null)
            {
                m_canExecutePredicate = new FuncWeakRef<bool>(canExecutePredicate);
            }
        }

        public bool CanExecute(object parameter)
        {
            return m_canExecutePredicate == null || m_canExecutePredicate.Execute();
        }

        public event EventHandler CanExecuteChanged
        {
            // With no predicate, subscriptions are dropped, since CanExecute is then constantly
            // true and never needs requerying.
            add
            {
                if (m_canExecutePredicate != null)
                {
                    // RequerySuggested holds its handlers weakly, so whoever subscribes must keep
                    // its own reference to the handler.
                    System.Windows.Input.CommandManager.RequerySuggested += value;
                }
            }
            remove
            {
                if (m_canExecutePredicate != null)
                {
                    System.Windows.Input.CommandManager.RequerySuggested -= value;
                }
            }
        }

        public void Execute(object parameter)
        {
            m_executeAction.Execute();
        }
    }

    /// <summary>
    /// RelayCommand with delegate callbacks
    /// </summary>
    public class RelayCommand<T> : ICommand
    {
        protected ActionWeakRef<T> m_executeAction;
        protected FuncWeakRef<T, bool> m_canExecutePredicate;

        public RelayCommand(Action<T> executeAction)
            : this(executeAction, null)
        {
        }

        public RelayCommand(Action<T> executeAction, Func<T, bool> canExecutePredicate)
        {
            C2Common.Ensure.ParamNotNull(executeAction, "executeAction");
            m_executeAction = new ActionWeakRef<T>(executeAction);
            if (canExecutePredicate != null)
            {
                m_canExecutePredicate = new FuncWeakRef<T, bool>(canExecutePredicate);
            }
        }

        public bool CanExecute(object parameter)
        {
            // The command parameter is cast straight to T, so a parameter of another type throws
            // InvalidCastException.
            return m_canExecutePredicate == null || m_canExecutePredicate.Execute((T)parameter);
        }

        public event EventHandler CanExecuteChanged
        {
            add
            {
                if (m_canExecutePredicate != null)
                {
                    System.Windows.Input.CommandManager.RequerySuggested += value;
                }
            }
            remove
            {
                if (m_canExecutePredicate != null)
                {
                    System.Windows.Input.CommandManager.RequerySuggested -= value;
                }
            }
        }

        public void Execute(object parameter)
        {
            m_executeAction.Execute((T)parameter);
        }
    }
}
