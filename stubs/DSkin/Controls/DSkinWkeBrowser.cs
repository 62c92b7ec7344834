// Stand-in for the DSkin UI library (which cannot be had), written from this project's callers only.
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DSkin.DirectUI;

namespace DSkin.Controls
{
    /// <summary>
    /// The embedded browser, as a plain stand-in: it keeps the HTML it is given and shows it as
    /// text, keeps the functions bound for the page's script, and lets them be called by name.
    /// </summary>
    public class DSkinWkeBrowser : Control
    {
        private readonly Dictionary<string, DuiWkeBrowser.jsNativeFunction> functions = new Dictionary<string, DuiWkeBrowser.jsNativeFunction>();
        private readonly TextBox view = new TextBox();

        public DSkinWkeBrowser()
        {
            view.Multiline = true;
            view.ReadOnly = true;
            view.ScrollBars = ScrollBars.Vertical;
            view.Dock = DockStyle.Fill;
            Controls.Add(view);
        }

        /// <summary>Shows the page as text; a script that sets <c>window.location.hash</c> scrolls to that anchor.</summary>
        public void LoadHTML(string html)
        {
            view.Text = html;
            Match hash = Regex.Match(html, "<script[^>]*>\\s*window\\.location\\.hash\\s*=\\s*\"#(\\w+)\"");
            if (hash.Success)
            {
                int anchor = html.IndexOf("id='" + hash.Groups[1].Value + "'");
                if (anchor >= 0)
                {
                    view.SelectionStart = anchor;
                    view.ScrollToCaret();
                }
            }
        }

        /// <summary>Makes <paramref name="function"/> callable from the page as <paramref name="name"/>.</summary>
        public void JsBindFun(string name, DuiWkeBrowser.jsNativeFunction function, int argCount)
        {
            functions[name] = function;
        }

        /// <summary>Calls a bound function as the page's script would, with string arguments.</summary>
        public long CallJsFunction(string name, params string[] args)
        {
            GCHandle call = GCHandle.Alloc(args);
            try
            {
                return functions[name](GCHandle.ToIntPtr(call));
            }
            finally
            {
                call.Free();
            }
        }
    }
}
