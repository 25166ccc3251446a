using System;

namespace C2Common
{
    /// <summary>
    /// Argument checks shared by the libraries; each throws when its rule is broken.
    /// </summary>
    public static class Ensure
    {
        /// <summary>
        /// Throws ArgumentNullException naming the parameter when the value is null.
        /// </summary>
        public static void ParamNotNull(object value, string strParamName)
        {
            if (value == null)
                throw new ArgumentNullException(strParamName);
        }

        /// <summary>
        /// Throws ArgumentException naming the parameter when the text is null or empty.
        /// </summary>
        public static void ParamNotNullOrEmpty(string value, string strParamName)
        {
            if (String.IsNullOrEmpty(value))
                throw new ArgumentException("Value must not be null or empty.", strParamName);
        }
    }
}
