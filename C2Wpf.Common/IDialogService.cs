/*
 * Shows a dialog for a view model and returns its nullable dialog result.
 */
namespace C2Wpf.Common
{
    using C2Wpf.Common.Mvvm;

    public interface IDialogService
    {
        bool? ShowDialog(ViewModelBase model);
    }
}
