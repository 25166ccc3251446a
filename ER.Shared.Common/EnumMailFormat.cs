namespace ER.Shared.Common
{
    /// <summary>
    /// Format of a mail body. Text is a second name for PlainText.
    /// </summary>
    public enum EnumMailFormat
    {
        AutomaticallyDetect,
        PlainText,
        Html,
        Rtf,
        Text = PlainText
    }
}
