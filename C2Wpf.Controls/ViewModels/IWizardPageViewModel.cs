namespace C2Wpf.Controls.ViewModels
{
    /// <summary>
    /// One page of a C2WizardViewModel; the pages themselves are the caller's.
    /// </summary>
    public interface IWizardPageViewModel
    {
        /// <summary>
        /// Name shown in the wizard's list of steps.
        /// </summary>
        string DisplayName { get; }

        /// <summary>
        /// Returns false to keep the wizard on this page.
        /// </summary>
        bool Validate();
    }
}
