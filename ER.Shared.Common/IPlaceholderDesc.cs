namespace ER.Shared.Common
{
    /// <summary>
    /// Describes one placeholder that an e-mail template holds.
    /// </summary>
    public interface IPlaceholderDesc
    {
        /// <summary>
        /// Number that tells placeholders of the same display name apart; 0 for none.
        /// </summary>
        int ID { get; set; }

        /// <summary>
        /// Text placed into a template, built from DisplayName and ID.
        /// </summary>
        string Tag { get; }

        string DisplayName { get; }

        /// <summary>
        /// True when the placeholder carries settings, so each instance gets its own ID.
        /// </summary>
        bool IsComplex { get; }

        bool ExistInFormat(EnumMailFormat format);

        IPlaceholderDesc Clone();
    }

    /// <summary>
    /// Marks placeholders for internal use.
    /// </summary>
    public interface IPlaceholderDescInternal
    {
    }
}
