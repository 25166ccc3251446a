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
    }
}
