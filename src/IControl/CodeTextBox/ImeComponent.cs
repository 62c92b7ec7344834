/*
 * Turns Windows input-method messages for one form or user control into an InputText event that
 * carries finished text. Each constructor reads the window handle and gets an input context for
 * it, and both stay fixed for the object's life. ImmOperation has to be handed each window
 * message. An activating WM_IME_SETCONTEXT binds the stored context back to the window. A
 * WM_IME_COMPOSITION reads the committed result string, and a WM_CHAR passes printable ASCII
 * through, so typed Chinese and plain keys both arrive through the same event.
 */
using BelvoTia.IHelper;
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BelvoTia.IControl.CodeTextBox
{
    /// <summary>
    /// 中文输入法支持类
    /// </summary>
    public class ImeComponent
    {
        #region 引用外部类

        [DllImport("imm32.dll", EntryPoint = "ImmGetContext")]
        public static extern IntPtr ImmGetContext(IntPtr hWnd);
        [DllImport("imm32.dll", EntryPoint = "ImmReleaseContext")]
        public static extern bool ImmReleaseContext(IntPtr hWnd, IntPtr hIMC);
        [DllImport("imm32.dll", EntryPoint = "ImmAssociateContext")]
        private static extern IntPtr ImmAssociateContext(IntPtr hWnd, IntPtr hIMC);

        [DllImport("imm32.dll", EntryPoint = "ImmCreateContext", CharSet = CharSet.Auto)]
        private static extern int ImmCreateContext();

        [DllImport("imm32.dll", EntryPoint = "ImmDestroyContext", CharSet = CharSet.Auto)]
        private static extern bool ImmDestroyContext(int hImc);

        [DllImport("imm32.dll", EntryPoint = "SetFocus", CharSet = CharSet.Auto)]
        private static extern IntPtr SetFocus(IntPtr hWnd);


        [DllImport("Imm32.dll", EntryPoint = "ImmGetCompositionStringW", CharSet = CharSet.Unicode)]
        static extern int ImmGetCompositionStringW(
            IntPtr hIMC,
            int dwIndex,
            byte[] lpBuf,
            int dwBufLen);

        [DllImport("imm32.dll", EntryPoint = "ImmGetCompositionString")]
        static extern int ImmGetCompositionString(
            IntPtr hIMC,
            int dwIndex,
            StringBuilder lPBuf,
            int dwBufLen);


        #endregion
        #region 变量
        /// <summary>
        /// The context from the constructor is kept without release, so it can be bound again on
        /// each activation.
        /// </summary>
        private IntPtr hIMC = IntPtr.Zero;
        private IntPtr handle = IntPtr.Zero;

        private const int WM_IME_SETCONTEXT = 0x0281;

        private const int WM_IME_CHAR = 0x0286;

        private const int WM_CHAR = 0x102;

        private const int WM_IME_COMPOSITION = 0x010f;

        private const int GCS_RESULTSTR = 0x0800;

        private const int GCS_COMPSTR = 0x8;

        public delegate void InputTextEvent(string text);

        public event InputTextEvent InputText;
        #endregion

        #region 构造函数

        public ImeComponent(UserControl control)
        {
            // Reading Handle creates the window handle if the control has none yet.
            var handle = control.Handle;
            hIMC = ImmGetContext(handle);
            this.handle = handle;
        }

        public ImeComponent(Form form)
        {
            var handle = form.Handle;
            hIMC = ImmGetContext(handle);
            this.handle = handle;
        }
        #endregion


        #region 方法

        public void ImmOperation(Message m)
        {
            // A WParam of 1 marks activation. The method returns after binding the context, so
            // this message never produces text.
            if (m.Msg == WM_IME_SETCONTEXT)
            {
                if ((int)m.WParam == 1)
                {
                    //激活输入法  
                    ImmAssociateContext(handle);
                    return;
                }
            }
            // Only the result string (GCS_RESULTSTR) is read, so text still being composed never
            // raises InputText, and an empty result is dropped.
            if (m.Msg == WM_IME_COMPOSITION)
            {
                var chinese = CurrentCompStr(handle);
                if (!string.IsNullOrEmpty(chinese)) InputText?.Invoke(chinese);
            }
            else if (m.Msg == WM_CHAR)
            {
                //接收非中文键盘输入 
                Char charCharacter = (Char)(int)m.WParam;

                // Keeps codes 32 through 126, the printable ASCII range. Control characters such
                // as backspace (8) or enter (13), and any non-ASCII character, are ignored.
                if (charCharacter > 31 && charCharacter < 127)
                {
                    InputText?.Invoke(charCharacter.ToString());
                }
            }
        }

        public string CurrentCompStr(IntPtr handle)
        {
            // Taken afresh for each read, as the finally block releases it; the context kept from
            // the constructor stays held for ImmAssociateContext.
            IntPtr hIMC = ImmGetContext(handle);
            try
            {
                // A null buffer of length 0 makes the call return the result's size in bytes, not
                // in characters.
                int intLen = ImmGetCompositionStringW(hIMC, GCS_RESULTSTR, null, 0);
                if (intLen > 0)
                {
                    // The byte count sizes the buffer, and UTF-16 decoding halves it: two Chinese
                    // characters report 4 bytes and decode to a two-character string.
                    byte[] bytBuffer = new byte[intLen];
                    ImmGetCompositionStringW(hIMC, GCS_RESULTSTR, bytBuffer, intLen);
                    return Encoding.Unicode.GetString(bytBuffer);
                }
                return string.Empty;
            }
            finally
            {
                ImmReleaseContext(handle, hIMC);
            }
        }


        #endregion

        #region 私有方法
        /// <summary>
        /// Binds the context kept since construction back to the window, replacing whatever context
        /// the window had.
        /// </summary>
        private IntPtr ImmAssociateContext(IntPtr hWnd)
        {
            return ImmAssociateContext(hWnd, this.hIMC);
        }
        #endregion
    }
}
