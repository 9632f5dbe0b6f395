using System;
using System.IO;
using System.Runtime.InteropServices;

namespace PDFMover
{
    /// <summary>
    /// Sends a file as an e-mail attachment through Simple MAPI.
    /// </summary>
    internal static class SendMailMapi
    {
        private const uint MAPI_LOGON_UI = 0x1;
        private const uint MAPI_DIALOG = 0x8;
        internal const uint MAPI_USER_ABORT = 1;

        /// <summary>
        /// A class, not a struct, so it is passed to MAPISendMail as a pointer. The field order
        /// must match the native layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class MapiMessage
        {
            public uint ulReserved;
            public string lpszSubject;
            public string lpszNoteText;
            public string lpszMessageType;
            public string lpszDateReceived;
            public string lpszConversationID;
            public uint flFlags;
            public IntPtr lpOriginator;
            public uint nRecipCount;
            public IntPtr lpRecips;
            public uint nFileCount;
            public IntPtr lpFiles;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private struct MapiFileDesc
        {
            public uint ulReserved;
            public uint flFlags;
            public uint nPosition;
            public string lpszPathName;
            public string lpszFileName;
            public IntPtr lpFileType;
        }

        [DllImport("mapi32.dll", CharSet = CharSet.Ansi)]
        private static extern uint MAPISendMail(IntPtr lhSession, IntPtr ulUIParam, MapiMessage lpMessage, uint flFlags, uint ulReserved);

        /// <summary>
        /// Opens a new message of the default mail program with the files attached.
        /// </summary>
        /// <returns>the MAPI result: 0 done, MAPI_USER_ABORT cancelled, else an error code</returns>
        internal static uint SendMail(IntPtr owner, string subject, params string[] files)
        {
            int size = Marshal.SizeOf(typeof(MapiFileDesc));
            // A single block holds all descriptors in a row, the array that lpFiles points to.
            IntPtr fileDescs = Marshal.AllocHGlobal(size * files.Length);
            // Counts the descriptors already marshalled, so finally destroys only those if a later
            // one fails.
            int written = 0;
            try
            {
                for (; written < files.Length; written++)
                {
                    // nPosition -1: der Anhang steht nicht im Text
                    MapiFileDesc file = new() { nPosition = uint.MaxValue, lpszPathName = files[written], lpszFileName = Path.GetFileName(files[written]) };
                    // false: the memory is fresh and holds no strings to free.
                    Marshal.StructureToPtr(file, fileDescs + written * size, false);
                }
                MapiMessage message = new() { lpszSubject = subject, nFileCount = (uint)files.Length, lpFiles = fileDescs };
                // No session handle: MAPI may log on and show its logon dialog, and MAPI_DIALOG
                // opens the message for editing.
                return MAPISendMail(IntPtr.Zero, owner, message, MAPI_LOGON_UI | MAPI_DIALOG, 0);
            }
            finally
            {
                // Frees the unmanaged string copies StructureToPtr made, then the block itself.
                for (int i = 0; i < written; i++) Marshal.DestroyStructure(fileDescs + i * size, typeof(MapiFileDesc));
                Marshal.FreeHGlobal(fileDescs);
            }
        }
    }
}
