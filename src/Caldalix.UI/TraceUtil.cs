namespace Caldalix.UI
{
    using System;
    using System.Diagnostics;
    using System.Reflection;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Writes the program's trace through System.Diagnostics.Trace; App.config sends it to
    /// SuiteManager.log.
    /// </summary>
    public static class TraceUtil
    {
        public static void TraceMessage(string message)
        {
            Trace.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + message);
        }

        /// <summary>
        /// Writes the exception, its stack trace and whether the program handled it.
        /// </summary>
        public static void TraceException(Exception exception, bool handled)
        {
            TraceMessage((handled ? "Handled exception: " : "Unhandled exception: ") + exception);
        }

        /// <summary>
        /// Traces entering the calling method with its arguments; disposing the result traces
        /// leaving it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IDisposable TraceMethod(params object[] args)
        {
            MethodBase method = new StackFrame(1).GetMethod();
            string name = method.DeclaringType.Name + "." + method.Name;
            TraceMessage("Entering " + name + "(" + string.Join(", ", args) + ")");
            return new MethodTrace(name);
        }

        private class MethodTrace : IDisposable
        {
            private string name;

            public MethodTrace(string name)
            {
                this.name = name;
            }

            public void Dispose()
            {
                TraceMessage("Leaving " + this.name);
            }
        }
    }
}
