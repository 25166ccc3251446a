/*
 * Runs actions synchronously on the dispatcher of a bound element, so BindToControl must be called
 * before Invoke.
 */
namespace C2Wpf.Common
{
    using System;
    using System.Windows;
    using System.Windows.Threading;

    public class DispatcherInvokerOnControl : IDispatcherInvoker
    {
        private Dispatcher m_dispatcher;

        public void BindToControl(FrameworkElement wnd)
        {
            m_dispatcher = wnd.Dispatcher;
        }

        public void Invoke(Action action)
        {
            // Before BindToControl has been called, the action is dropped and never run.
            if (m_dispatcher != null)
            {
                m_dispatcher.Invoke(action);
            }
        }
    }
}
