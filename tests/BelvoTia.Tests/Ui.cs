using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace BelvoTia.Tests
{
    /// <summary>Drives controls as WinForms would: protected input methods, a shown form, a pumped message loop.</summary>
    internal static class Ui
    {
        /// <summary>Calls a (protected) method whose parameters take exactly the given arguments' types.</summary>
        public static object Call(object target, string name, params object[] args)
        {
            MethodInfo method = null;
            for (Type t = target.GetType(); t != null && method == null; t = t.BaseType)
            {
                method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Select(p => p.ParameterType).SequenceEqual(args.Select(a => a.GetType())));
            }
            if (method == null)
            {
                throw new MissingMethodException(target.GetType().Name, name);
            }
            return method.Invoke(target, args);
        }

        public static MouseEventArgs Mouse(int x, int y, int clicks = 1)
        {
            return new MouseEventArgs(MouseButtons.Left, clicks, x, y, 0);
        }

        /// <summary>Shows a form holding the controls, away from the pointer.</summary>
        public static Form Show(params Control[] controls)
        {
            Form form = new Form { ShowInTaskbar = false, StartPosition = FormStartPosition.Manual, Location = new Point(200, 200), Size = new Size(640, 480) };
            form.Controls.AddRange(controls);
            Cursor.Position = new Point(0, 0);
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>Pumps the message loop until the condition holds or the time runs out.</summary>
        public static bool Pump(Func<bool> until, int milliseconds = 3000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!until() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
            return until();
        }

        /// <summary>The element that a click at the middle of the target lands on: the topmost visible one there.</summary>
        public static Control Hit(Control target)
        {
            Point screen = target.PointToScreen(new Point(target.Width / 2, target.Height / 2));
            Control c = target.FindForm();
            for (Control child; (child = c.GetChildAtPoint(c.PointToClient(screen), GetChildAtPointSkip.Invisible)) != null; c = child)
            {
            }
            return c;
        }

        public static Bitmap Snap(Control c)
        {
            Bitmap bmp = new Bitmap(Math.Max(1, c.Width), Math.Max(1, c.Height));
            c.DrawToBitmap(bmp, new Rectangle(Point.Empty, bmp.Size));
            return bmp;
        }
    }
}
