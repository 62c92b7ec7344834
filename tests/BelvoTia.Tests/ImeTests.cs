/*
 * Tests the input-method handler on a bare UserControl. Commit stores a composition string into
 * the control's input context through imm32. Typed then feeds window messages one at a time to a
 * new ImeComponent's ImmOperation and collects, in order, every string its InputText event raises.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using BelvoTia.IControl.CodeTextBox;
using Xunit;

namespace BelvoTia.Tests
{
    [Collection("UI")]
    public class ImeTests
    {
        /// <summary>
        /// WM_CHAR carries the character code in wParam; WM_IME_SETCONTEXT is sent with wParam 1
        /// before the other messages.
        /// </summary>
        private const int WM_IME_SETCONTEXT = 0x0281, WM_IME_COMPOSITION = 0x010f, WM_CHAR = 0x102;
        /// <summary>
        /// GCS_RESULTSTR in the composition message's lParam asks for the finished result string;
        /// SCS_SETSTR tells ImmSetCompositionStringW to replace the composition string.
        /// </summary>
        private const int GCS_RESULTSTR = 0x0800, SCS_SETSTR = 0x0009;

        [DllImport("imm32")]
        private static extern bool ImmSetCompositionStringW(IntPtr hIMC, int dwIndex, byte[] lpComp, int dwCompLen,
            byte[] lpRead, int dwReadLen);

        private static void Commit(Control control, string text)
        {
            // dwCompLen is a byte count of UTF-16 text, so "中文" is passed as 4 bytes; the assert
            // fails the test at once if the context rejects the string.
            var bytes = Encoding.Unicode.GetBytes(text);
            Assert.True(ImmSetCompositionStringW(ImeComponent.ImmGetContext(control.Handle), SCS_SETSTR, bytes,
                bytes.Length, null, 0));
        }

        private static List<string> Typed(Control control, params Message[] messages)
        {
            // Each call builds a new component, so handlers added by earlier calls never add
            // strings to this list.
            var ime = new ImeComponent((UserControl)control);
            var got = new List<string>();
            ime.InputText += got.Add;
            foreach (var m in messages)
                ime.ImmOperation(m);
            return got;
        }

        private static Message Msg(Control control, int msg, int wParam, int lParam = 0)
        {
            return Message.Create(control.Handle, msg, (IntPtr)wParam, (IntPtr)lParam);
        }

        [Fact]
        public void RaisesTypedCharactersAndCommittedText()
        {
            using (var control = new UserControl())
            {
                Commit(control, "中文");
                var got = Typed(control,
                    Msg(control, WM_IME_SETCONTEXT, 1),
                    Msg(control, WM_CHAR, 'a'),
                    Msg(control, WM_IME_COMPOSITION, 0, GCS_RESULTSTR),
                    Msg(control, WM_CHAR, 'Z'));
                Assert.Equal(new[] { "a", "中文", "Z" }, got);

                // An empty committed composition must raise nothing, not an empty string.
                Commit(control, "");
                Assert.Empty(Typed(control, Msg(control, WM_IME_COMPOSITION, 0, GCS_RESULTSTR)));
            }
        }

        /// <summary>
        /// 31/32 and 126/127 bracket the printable ASCII range; backspace and a CJK character
        /// arriving as WM_CHAR are expected to be dropped.
        /// </summary>
        [Theory]
        [InlineData(31, false)]
        [InlineData(32, true)]
        [InlineData(126, true)]
        [InlineData(127, false)]
        [InlineData('\b', false)]
        [InlineData('中', false)]
        public void OnlyPrintableAsciiCharactersAreTyped(int c, bool typed)
        {
            using (var control = new UserControl())
            {
                var got = Typed(control, Msg(control, WM_CHAR, c));
                Assert.Equal(typed ? new[] { ((char)c).ToString() } : new string[0], got);
            }
        }
    }
}
