namespace C2Wpf.Common.Mvvm
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Messanger to send and listen messages
    /// </summary>
    public class Messenger
    {
        /// <summary>
        /// Keyed by the compile-time message type; entries are only ever added here, never removed.
        /// </summary>
        private Dictionary<Type, MessengerRecipientsList> m_recipients = new Dictionary<Type, MessengerRecipientsList>();

        /// <summary>
        /// Listen message
        /// </summary>
        /// <typeparam name="TMessage">Type of message</typeparam>
        /// <param name="actionOwner">Action owner</param>
        /// <param name="action">Action to execute</param>
        public void Listen<TMessage>(object actionOwner, Action<TMessage> action)
        {
            var messageType = typeof(TMessage);
            MessengerRecipientsList recipients = null;
            m_recipients.TryGetValue(messageType, out recipients);
            if (recipients == null)
            {
                recipients = new MessengerRecipientsList();
                m_recipients.Add(messageType, recipients);
            }
            // Only a weak link to the handler is kept, so listening does not keep actionOwner
            // alive. Dead entries are skipped on Send and dropped at the next Listen.
            var recipient = new MessengerRecipient(new ActionWeakRef<TMessage>(actionOwner, action));
            recipients.Add(recipient);
        }

        /// <summary>
        /// Send message
        /// </summary>
        /// <typeparam name="TMessage">Type of message</typeparam>
        /// <param name="message">The message</param>
        public void Send<TMessage>(TMessage message)
        {
            // typeof(TMessage) is the static type, so Send<Base>(derived) reaches only Base
            // listeners.
            var messageType = typeof(TMessage);
            MessengerRecipientsList recipients = null;
            m_recipients.TryGetValue(messageType, out recipients);
            if (recipients == null || recipients.Count <= 0)
                return;

            // Walks a copy, so a handler may call Listen for this same type during Send; the new
            // listener gets the next message.
            foreach (var recipient in recipients.ToList())
            {
                recipient.ActionToExecute.Execute(message);
            }
        }
    }
}
