/*
 * Depth-first search of the WPF visual tree below a parent for the first descendant of type T,
 * optionally also matching a FrameworkElement Name. Each child is tested first, and only if it is
 * not a match is its own subtree searched before moving on to the next sibling, so the result is
 * the first match in pre-order.
 */
namespace C2Wpf.Common
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Media;

    using System.Resources;
    using System.Runtime.CompilerServices;

    public class ControlFinder
    {
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = ".")]
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "strChildName", Justification = ".")]
        public static T FindChild<T>(DependencyObject parent, string strChildName = null) where T : DependencyObject
        {
            if (parent == null)
                return null;

            T childFound = null;
            var intCount = VisualTreeHelper.GetChildrenCount(parent);
            for (var i = 0; i < intCount; i++)
            {
                var objChild = VisualTreeHelper.GetChild(parent, i);

                var objChildFound = objChild as T;
                if (objChildFound != null)
                {
                    if (!String.IsNullOrEmpty(strChildName))
                    {
                        var objChildFwkElement = objChild as FrameworkElement;
                        // A T that is not a FrameworkElement has no Name here, so it can never
                        // match when a name is given.
                        if (objChildFwkElement != null && objChildFwkElement.Name == strChildName)
                        {
                            childFound = objChildFound;
                            break;
                        }
                    }
                    else
                    {
                        childFound = objChildFound;
                        break;
                    }
                }
                // Any child that is not the match, a T with another Name included, is searched
                // inside before its next sibling.
                childFound = FindChild<T>(objChild, strChildName);
                if (childFound != null)
                    break;
            }
            return childFound;
        }
    }
}
