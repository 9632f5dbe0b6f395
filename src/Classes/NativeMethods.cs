/*
 * Wraps a few Win32 shell, window and GDI functions for the form code: a known-folder lookup,
 * deletion into the Recycle Bin, the shell Properties dialog, finding and raising a window,
 * sending a window message, and creating and releasing rounded regions. The private imports take
 * raw pointers and structs. The internal wrappers turn these into strings and booleans and free
 * what the shell allocates, so callers never handle native memory themselves.
 */
using System;
using System.Runtime.InteropServices;

namespace PDFMover.Classes
{
    internal static class NativeMethods
    {
        /// <summary>
        /// Edit-control message id, passed as Msg to the SendMessage wrapper below.
        /// </summary>
        internal const uint EM_SETMARGINS = 0xD3;

        [DllImport("shell32.dll", EntryPoint = "SHGetKnownFolderPath", ExactSpelling = true)]
        private static extern int SHGetKnownFolderPathNative(ref Guid rfid, uint dwFlags, IntPtr hToken, out IntPtr ppszPath);

        /// <summary>
        /// Returns the path of a known folder (e.g. Downloads), or null if the shell does not know it.
        /// </summary>
        internal static string SHGetKnownFolderPath(Guid rfid, uint dwFlags, IntPtr hToken)
        {
            // The shell allocates the path buffer itself and returns it through path. rfid goes by
            // reference because the native function takes a pointer to the GUID.
            int hr = SHGetKnownFolderPathNative(ref rfid, dwFlags, hToken, out IntPtr path);
            try
            {
                // A negative HRESULT means failure, so the buffer is read as a UTF-16 string only
                // when the result is non-negative.
                return hr >= 0 ? Marshal.PtrToStringUni(path) : null;
            }
            finally
            {
                // The buffer is freed in finally whether or not the call succeeded, after the
                // string has been copied into managed memory. FreeCoTaskMem does nothing for a
                // zero pointer.
                Marshal.FreeCoTaskMem(path);
            }
        }

        /// <summary>
        /// Sequential Unicode layout lines the fields up with the native struct that
        /// SHFileOperationW reads, and the string fields are marshalled as wide strings.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct SHFILEOPSTRUCT
        {
            public IntPtr hwnd;
            public uint wFunc;
            public string pFrom;
            public string pTo;
            public ushort fFlags;
            /// <summary>
            /// The shell sets this to nonzero when the operation was cancelled before it finished.
            /// </summary>
            public int fAnyOperationsAborted;
            public IntPtr hNameMappings;
            public string lpszProgressTitle;
        }

        [DllImport("shell32.dll", EntryPoint = "SHFileOperationW", CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern int SHFileOperation(ref SHFILEOPSTRUCT lpFileOp);

        /// <summary>
        /// Deletes a file into the Recycle Bin (FO_DELETE with FOF_ALLOWUNDO, without questions or progress).
        /// </summary>
        /// <returns>true when the file was moved there</returns>
        internal static bool MoveToRecycleBin(string path)
        {
            // pFrom is a list of paths ended by an extra null, so the single path gets two
            // trailing nulls. Without them the shell would read past the string.
            SHFILEOPSTRUCT fileOp = new() { wFunc = 3, pFrom = path + "\0\0", fFlags = 0x40 | 0x10 | 0x400 | 0x4 };
            // A zero return alone is not enough, because the operation can still have been
            // aborted; the abort flag must also be zero.
            return SHFileOperation(ref fileOp) == 0 && fileOp.fAnyOperationsAborted == 0;
        }

        // Shows the shell's Properties dialog of an object (SHOP_FILEPATH = 2: a file); false without it.
        [DllImport("shell32.dll", CharSet = CharSet.Unicode, ExactSpelling = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool SHObjectProperties(IntPtr hwnd, uint shopObjectType, string pszObjectName, string pszPropertyPage);

        [DllImport("user32.dll", EntryPoint = "FindWindowW", CharSet = CharSet.Unicode, ExactSpelling = true)]
        internal static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "SendMessageW", ExactSpelling = true)]
        private static extern IntPtr SendMessageNative(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Widens the int arguments to pointer size so callers can pass plain numbers.
        /// </summary>
        internal static IntPtr SendMessage(IntPtr hWnd, uint Msg, int wParam, int lParam)
            => SendMessageNative(hWnd, Msg, (IntPtr)wParam, (IntPtr)lParam);

        /// <summary>
        /// Returns a region handle, which DeleteObject below releases when it is not handed over to
        /// a window.
        /// </summary>
        [DllImport("gdi32.dll")]
        internal static extern IntPtr CreateRoundRectRgn(int x1, int y1, int x2, int y2, int cx, int cy);

        [DllImport("gdi32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool DeleteObject(IntPtr hObject);
    }
}
