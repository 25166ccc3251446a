/*
 * Runs an action on a UI dispatcher; each implementation chooses which dispatcher.
 */
namespace C2Wpf.Common
{
    using System;

    public interface IDispatcherInvoker
    {
        void Invoke(Action action);
    }
}
