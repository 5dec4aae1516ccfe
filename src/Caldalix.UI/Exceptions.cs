/*
 * Throws ArgumentNullException, carrying the parameter's name, when the checked value is null.
 */
namespace Caldalix.UI
{
    using System;

    /// <summary>
    /// Argument checks.
    /// </summary>
    public static class Exceptions
    {
        public static void ThrowIfNull(object value, string name)
        {
            if (value == null)
            {
                throw new ArgumentNullException(name);
            }
        }
    }
}
