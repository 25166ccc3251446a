namespace C2Wpf.Common
{
    using System;
    using System.ComponentModel;
    using System.Threading.Tasks;

    /// <summary>
    /// Watches a task and raises property-changed notifications when the task completes.
    /// </summary>
    public sealed class NotifyTaskCompletion<TResult> : INotifyPropertyChanged
    {
        /// <summary>
        /// Result returns this until the task runs to completion; it is default(TResult) unless the
        /// second constructor is used.
        /// </summary>
        private TResult m_resultDefaultValue;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Initializes a new instance of the <see cref="NotifyTaskCompletion&lt;TResult&gt;"/> class.
        /// </summary>
        /// <param name="task">The task to observe.</param>
        public NotifyTaskCompletion(Task<TResult> task)
        {
            Initialize(task);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NotifyTaskCompletion&lt;TResult&gt;"/> class.
        /// </summary>
        /// <param name="task">The task to observe.</param>
        /// <param name="resultDefaultValue">Default value of result when the task no complete.</param>
        public NotifyTaskCompletion(Task<TResult> task, TResult resultDefaultValue)
        {
            m_resultDefaultValue = resultDefaultValue;
            Initialize(task);
        }

        /// <summary>
        /// task must not be null. An already completed task is not watched and raises no
        /// notifications; bindings read its state directly.
        /// </summary>
        private void Initialize(Task<TResult> task)
        {
            Task = task;
            if (!task.IsCompleted)
            {
                // The returned task is not awaited; the watcher reports only through
                // PropertyChanged and cannot fault because it catches every exception.
                var _ = WatchTaskAsync(task);
            }
        }

        private async Task WatchTaskAsync(Task task)
        {
            // The await resumes on the captured synchronization context, so when built on the UI
            // thread the events are raised there. Faults and cancellation surface through
            // IsFaulted, IsCanceled and Exception instead.
            try
            {
                await task;
            }
            catch
            {
                // ignored
            }
            // Handlers are read once after completion; if none are subscribed by then, nothing is
            // raised.
            var propertyChanged = PropertyChanged;
            if (propertyChanged == null)
                return;
            propertyChanged(this, new PropertyChangedEventArgs("Status"));
            propertyChanged(this, new PropertyChangedEventArgs("IsCompleted"));
            if (task.IsCanceled)
            {
                propertyChanged(this, new PropertyChangedEventArgs("IsCanceled"));
            }
            else if (task.IsFaulted)
            {
                propertyChanged(this, new PropertyChangedEventArgs("IsFaulted"));
                propertyChanged(this, new PropertyChangedEventArgs("Exception"));
            }
            else
            {
                propertyChanged(this, new PropertyChangedEventArgs("IsSuccessfullyCompleted"));
                propertyChanged(this, new PropertyChangedEventArgs("Result"));
            }
        }

        /// <summary>
        /// Gets the task being watched.
        /// </summary>
        public Task<TResult> Task { get; private set; }

        /// <summary>
        /// Gets the result of the task. Returns the default result value if the task hasn't completed successfully.
        /// </summary>
        public TResult Result
        {
            get
            {
                // Avoids Task.Result, which would block on a running task and throw on a faulted
                // or cancelled one.
                return (Task.Status != TaskStatus.RanToCompletion)
                           ? m_resultDefaultValue
                           : Task.Result;
            }
        }

        /// <summary>
        /// Gets the status of the task.
        /// </summary>
        public TaskStatus Status { get { return Task.Status; } }

        /// <summary>
        /// Gets whether the task has completed.
        /// </summary>
        public bool IsCompleted { get { return Task.IsCompleted; } }

        /// <summary>
        /// Gets whether the task has completed successfully.
        /// </summary>
        public bool IsSuccessfullyCompleted { get { return Task.Status == TaskStatus.RanToCompletion; } }

        /// <summary>
        /// Gets whether the task has been canceled.
        /// </summary>
        public bool IsCanceled { get { return Task.IsCanceled; } }

        /// <summary>
        /// Gets whether the task has faulted.
        /// </summary>
        public bool IsFaulted { get { return Task.IsFaulted; } }

        /// <summary>
        /// Gets the <see cref="AggregateException"/> on Faulted state.
        /// </summary>
        public AggregateException Exception { get { return Task.Exception; } }
    }
}
