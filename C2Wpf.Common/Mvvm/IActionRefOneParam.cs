namespace C2Wpf.Common.Mvvm
{
    /// <summary>
    /// Internal: Action with one parameter
    /// </summary>
    internal interface IActionRefOneParam
    {
        /// <summary>
        /// Untyped, so recipients of any message type share one list.
        /// </summary>
        void Execute(object parameter);

        /// <summary>
        /// False once the target or owner has been collected, so the call can never run again.
        /// </summary>
        bool ValidForExecution { get; }
    }
}
