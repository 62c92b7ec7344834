// Stand-in for the DSkin UI library (which cannot be had), written from this project's callers only.
using System;
using System.Runtime.InteropServices;

namespace DSkin.DirectUI
{
    /// <summary>
    /// The browser's JavaScript binding types. A bound function receives the state of the current
    /// call; <see cref="JsValue"/> reads its arguments from it.
    /// </summary>
    public class DuiWkeBrowser
    {
        /// <summary>A .NET function that the page calls by name; <paramref name="es"/> is the call's state.</summary>
        public delegate long jsNativeFunction(IntPtr es);

        /// <summary>One argument of the current JavaScript call.</summary>
        public struct JsValue
        {
            private readonly string value;

            public JsValue(IntPtr es, int argIndex)
            {
                string[] args = (string[])GCHandle.FromIntPtr(es).Target;
                value = args[argIndex];
            }

            public override string ToString()
            {
                return value;
            }
        }
    }
}
