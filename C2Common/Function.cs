namespace C2Common
{
    /// <summary>
    /// Function of one argument, used where a caller supplies a callback.
    /// </summary>
    public delegate TResult Function<in T, out TResult>(T arg);
}
