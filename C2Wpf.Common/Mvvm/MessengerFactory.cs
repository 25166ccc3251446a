/*
 * One shared Messenger, created when the class is first used and returned by Default to every
 * caller.
 */
namespace C2Wpf.Common.Mvvm
{
    /// <summary>
    /// Messenger Factory
    /// </summary>
    public static class MessengerFactory
    {
        private static Messenger m_default = new Messenger();

        public static Messenger Default { get { return m_default; } }
    }
}
