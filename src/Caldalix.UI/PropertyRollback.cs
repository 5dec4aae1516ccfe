namespace Caldalix.UI
{
    using System;
    using System.Reflection;
    using System.Windows.Forms;

    /// <summary>
    /// Sets a static property for the length of a using block and puts the old value back when it
    /// is disposed. The after delegate runs after each change.
    /// </summary>
    public class PropertyRollback : IDisposable
    {
        private PropertyInfo property;
        private object oldValue;
        private MethodInvoker after;

        public PropertyRollback(Type type, string property, object value, MethodInvoker after)
        {
            this.property = type.GetProperty(property, BindingFlags.Public | BindingFlags.Static);
            this.after = after;
            this.oldValue = this.property.GetValue(null, null);
            this.Set(value);
        }

        public void Dispose()
        {
            this.Set(this.oldValue);
        }

        private void Set(object value)
        {
            this.property.SetValue(null, value, null);
            if (this.after != null)
            {
                this.after();
            }
        }
    }
}
