/*
 * Couples a running task with the CancellationTokenSource that can cancel it, so a caller can
 * cancel, await the end and dispose both together.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace C2Wpf.Controls.ViewModels
{
    public class CancellableTask : IDisposable
    {
        public bool IsCompleted
        {
            get { return m_task.IsCompleted; }
        }

        public CancellableTask(Task task, CancellationTokenSource cancellationTokenSource)
        {
            m_task = task;
            m_cancellationTokenSource = cancellationTokenSource;
        }

        public static CancellableTask Empty()
        {
            // Uses an already completed task, so IsCompleted is true and CancelAndWaitAsync
            // returns at once.
            return new CancellableTask(Task.FromResult(true), new CancellationTokenSource());
        }

        public async Task WaitAsync()
        {
            // Awaiting WhenAll rethrows the task's fault, if it has one, to the caller.
            await Task.WhenAll(m_task);
        }

        public async Task CancelAndWaitAsync()
        {
            // Cancelling only requests a stop, and the wait lasts until the task ends. Only
            // OperationCanceledException is swallowed, so any other fault reaches the caller.
            m_cancellationTokenSource.Cancel();

            try
            {
                await WaitAsync();
            }
            catch (OperationCanceledException)
            {
            }
        }

        public void Dispose()
        {
            // Task.Dispose throws for a task that has not completed, so call this only after the
            // task has finished.
            m_task.Dispose();
            m_cancellationTokenSource.Dispose();
        }

        private readonly Task m_task;
        private readonly CancellationTokenSource m_cancellationTokenSource;
    }
}
