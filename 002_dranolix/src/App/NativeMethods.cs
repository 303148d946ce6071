/*
 * Declares Win32 entry points from User32, UxTheme and Gdi32 for finding windows, sending and
 * posting messages, joining the clipboard viewer chain and drawing themed backgrounds. Thin
 * instance wrappers forward to the static imports. SendCopyData fills a COPYDATASTRUCT-shaped
 * struct and sends it as WM_COPYDATA. Helpers pack and unpack COLORREF values, and nested structs
 * mirror the native RECT, DTBGOPTS and COPYDATASTRUCT layouts.
 */
using System.Runtime.InteropServices;

namespace App
{
    internal class NativeMethods
    {
        /// <summary>
        /// WM_USER is the base for private message numbers. The others are the standard
        /// WM_COPYDATA, WM_ASKCBFORMATNAME and WM_CHANGECBCHAIN codes.
        /// </summary>
        internal const int WmUser = 0x400;
        internal const int WmCopyData = 0x004A;
        internal const int WmAskCbFormatName = 0x0308;
        internal const int WmChangeCbChain = 0x030D;

        [DllImport("User32.dll", EntryPoint = "RegisterWindowMessage")]
        private static extern uint RegisterWindowMessage(string message);

        [DllImport("User32.dll", EntryPoint = "FindWindow")]
        internal static extern nint FindWindow(
          string className,
          string windowName);

        /// <summary>
        /// SendMessage blocks until the target window has handled the message. PostMessage only
        /// queues it and returns at once.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "SendMessage")]
        internal static extern nint SendMessage(
          nint hWnd,
          uint msg,
          nint wParam,
          ref CopyDataStruct lParam);

        [DllImport("User32.dll", EntryPoint = "PostMessage")]
        internal static extern nint PostMessage(
          nint hWnd,
          uint msg,
          nint wParam,
          ref CopyDataStruct lParam);

        [DllImport("User32.dll", EntryPoint = "SendMessage")]
        internal static extern nint SendMessage(
          nint hWnd,
          uint msg,
          nint wParam,
          nint lParam);

        [DllImport("User32.dll", EntryPoint = "PostMessage")]
        internal static extern nint PostMessage(
          nint hWnd,
          uint msg,
          nint wParam,
          nint lParam);

        [DllImport("User32.dll", EntryPoint = "SetForegroundWindow")]
        internal static extern bool SetForegroundWindow(nint hWnd);

        [DllImport("User32.dll", EntryPoint = "SetClipboardViewer")]
        internal static extern nint SetClipboardViewer(nint hWndNewViewer);

        /// <summary>
        /// A viewer leaving the chain passes its own handle and the next handle that
        /// SetClipboardViewer returned to it.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "ChangeClipboardChain", CharSet = CharSet.Auto)]
        internal static extern bool ChangeClipboardChain(
          nint hWndRemove,
          nint hWndNewNext);

        internal bool BringToFront(nint hWnd)
        {
            return NativeMethods.SetForegroundWindow(hWnd);
        }

        /// <summary>
        /// Sends text to another window as WM_COPYDATA and returns that window's reply.
        /// </summary>
        internal static nint SendCopyData(
          nint hWnd,
          nint wParam,
          nint dataId,
          string text)
        {
            // The default ANSI encoding is used only to count bytes. The string itself is
            // marshalled as LPStr, which is also ANSI.
            byte[] bytes = System.Text.Encoding.Default.GetBytes(text);
            int length = bytes.Length;
            NativeMethods.CopyDataStruct cStruct;
            cStruct.DataId = dataId;
            cStruct.Data = text;
            // The extra byte counts the null terminator that LPStr marshalling appends, so "abc"
            // gives a DataLength of 4.
            cStruct.DataLength = length + 1;
            return NativeMethods.SendMessage(
              hWnd,
              WmCopyData,
              wParam,
              ref cStruct);
        }

        internal nint SendWindowMessage(
          nint hWnd,
          uint msg,
          nint wParam,
          nint lParam)
        {
            return NativeMethods.SendMessage(hWnd, msg, wParam, lParam);
        }

        internal nint FindWindowHandle(string className, string windowName)
        {
            return NativeMethods.FindWindow(className, windowName);
        }

        /// <summary>
        /// Unicode is set because OpenThemeData takes only a wide-character class list.
        /// </summary>
        [DllImport("UxTheme.dll", CharSet = CharSet.Unicode)]
        internal static extern nint OpenThemeData(nint hWnd, string classList);

        [DllImport("UxTheme.dll")]
        internal static extern int CloseThemeData(nint hTheme);

        [DllImport("UxTheme.dll")]
        internal static extern int DrawThemeBackgroundEx(
          nint hTheme,
          nint hdc,
          int partId,
          int stateId,
          ref NativeRect rect,
          ref NativeOptions options);

        [DllImport("UxTheme.dll")]
        internal static extern nint GetThemeSysColorBrush(nint hTheme, int colorId);

        [DllImport("UxTheme.dll")]
        internal static extern uint GetThemeSysColor(nint hTheme, int colorId);

        [DllImport("UxTheme.dll")]
        internal static extern bool IsThemeActive();

        [DllImport("User32.dll")]
        internal static extern int FillRect(nint hdc, ref NativeRect rect, nint brush);

        [DllImport("Gdi32.dll")]
        internal static extern bool DeleteObject(nint hObject);

        /// <summary>
        /// A COLORREF: red in the low byte, then green, then blue.
        /// </summary>
        internal static uint RGB(byte r, byte g, byte b)
        {
            // For example, r=0x12, g=0x34, b=0x56 packs to 0x00563412, and the top byte stays
            // zero.
            return (uint)(r | (g << 8) | (b << 16));
        }

        internal static byte GetRValue(uint color)
        {
            // The cast keeps only the low eight bits, which hold red.
            return (byte)color;
        }

        internal static byte GetGValue(uint color)
        {
            return (byte)(color >> 8);
        }

        internal static byte GetBValue(uint color)
        {
            return (byte)(color >> 16);
        }

        /// <summary>
        /// The field order must match the Win32 RECT, because the struct is passed by reference to
        /// native code.
        /// </summary>
        internal struct NativeRect
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        /// <summary>
        /// The theme background options: its own size, the flags, then the clip rectangle.
        /// </summary>
        internal struct NativeOptions
        {
            /// <summary>
            /// Win32 requires Size to be set to the struct's marshalled size before calling
            /// DrawThemeBackgroundEx.
            /// </summary>
            public uint Size;
            public uint Flags;
            public NativeRect ClipRect;
        }

        internal struct CopyDataStruct
        {
            /// <summary>
            /// The field order follows the native dwData, cbData, lpData layout, which the
            /// receiving window reads directly.
            /// </summary>
            public nint DataId;
            public int DataLength;
            [MarshalAs(UnmanagedType.LPStr)]
            public string Data;
        }
    }
}
