namespace C2Wpf.Common.Mvvm
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Base of bindable classes: raises PropertyChanged when a property changes.
    /// </summary>
    public abstract class BindableBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Stores the value and raises PropertyChanged, only when it differs from the stored one.
        /// </summary>
        protected bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string strPropertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
                return false;

            storage = value;
            OnPropertyChanged(strPropertyName);
            return true;
        }

        protected void OnPropertyChanged(string strPropertyName)
        {
            var propertyChanged = PropertyChanged;
            if (propertyChanged != null)
                propertyChanged(this, new PropertyChangedEventArgs(strPropertyName));
        }

        /// <summary>
        /// An empty name tells a binding that every property changed.
        /// </summary>
        protected void OnAnyPropertyChanged()
        {
            OnPropertyChanged(string.Empty);
        }
    }
}
