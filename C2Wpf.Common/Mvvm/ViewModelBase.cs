namespace C2Wpf.Common.Mvvm
{
    using System.ComponentModel;
    using System.Windows;

    /// <summary>
    /// Base class to be used by view model classes
    /// </summary>
    public class ViewModelBase : BindableBase
    {
        /// <summary>
        /// Gets a value whether the current environment is running in Blend or Visual Studio design mode.
        /// </summary>
        public static bool IsDesignMode
        {
            get
            {
                // The design tools set the default of IsInDesignModeProperty to true, so reading
                // its metadata needs no element. The result is cached after the first read.
                if (!m_bInDesignMode.HasValue)
                {
                    DependencyProperty prop = DesignerProperties.IsInDesignModeProperty;
                    m_bInDesignMode
                        = (bool)DependencyPropertyDescriptor.FromProperty(prop, typeof(FrameworkElement)).Metadata.DefaultValue;
                }

                return m_bInDesignMode.Value;
            }
        }

        private static bool? m_bInDesignMode;
    }
}
