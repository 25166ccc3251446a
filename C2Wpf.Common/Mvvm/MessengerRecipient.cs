namespace C2Wpf.Common.Mvvm
{
    using System;
    using System.Collections.Generic;
    using System.Collections;

    /// <summary>
    /// Internal: Messenger recipient info
    /// </summary>
    internal class MessengerRecipient
    {
        /// <summary>
        /// Wraps one weakly held handler; at call time the handler itself checks whether its target
        /// still lives.
        /// </summary>
        private IActionRefOneParam m_actionToExecute;

        public MessengerRecipient(IActionRefOneParam actionToExecute)
        {
            m_actionToExecute = actionToExecute;
        }

        /// <summary>
        /// Action to execute
        /// </summary>
        public IActionRefOneParam ActionToExecute { get { return m_actionToExecute; } }
    }

    /// <summary>
    /// Internal: Messenger recipient list
    /// </summary>
    internal class MessengerRecipientsList : IEnumerable<MessengerRecipient>
    {
        /// <summary>
        /// Kept in Listen order, so Send calls handlers in that order. The same handler added twice
        /// is called twice.
        /// </summary>
        private List<MessengerRecipient> m_data = new List<MessengerRecipient>();

        /// <summary>
        /// Add messaes recipient
        /// </summary>
        /// <param name="recipient">Recipient</param>
        public void Add(MessengerRecipient recipient)
        {
            // Entries whose handler can no longer run are dropped here, so the list does not grow
            // with every discarded listener.
            m_data.RemoveAll(x => !x.ActionToExecute.ValidForExecution);
            m_data.Add(recipient);
        }

        /// <summary>
        /// Count of recipients
        /// </summary>
        public int Count { get { return m_data.Count; } }

        public IEnumerator<MessengerRecipient> GetEnumerator()
        {
            // Hands out the live List enumerator, so changing the list during a foreach throws.
            return m_data.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_data.GetEnumerator();
        }
    }
}
