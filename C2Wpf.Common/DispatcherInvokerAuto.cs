/*
 * Runs an action synchronously on the application's dispatcher, or on the calling thread's
 * dispatcher when no Application exists.
 */
namespace C2Wpf.Common
{
    using System;
    using System.Windows;
    using System.Windows.Threading;

    public class DispatcherInvokerAuto : IDispatcherInvoker
    {
        public void Invoke(Action action)
        {
            var dispatcher = Application.Current != null ? Application.Current.Dispatcher : Dispatcher.CurrentDispatcher;
            if (dispatcher == null)
                throw new InvalidOperationException("Failed to find Dispatcher object.");
            dispatcher.Invoke(action);
        }
    }
}
