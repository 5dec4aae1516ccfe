namespace Caldalix.UI
{
    using System;

    /// <summary>
    /// Creates objects of a type known only at run time.
    /// </summary>
    public static class GenericFactory
    {
        /// <summary>
        /// Creates an instance through the constructor that fits args; null args picks the
        /// parameterless constructor.
        /// </summary>
        public static object Create(Type type, object[] args)
        {
            return Activator.CreateInstance(type, args);
        }
    }
}
