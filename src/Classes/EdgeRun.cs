using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace PDFMover.Classes
{
    /// <summary>
    /// Starts Edge through the Windows application activation COM service, using Edge's app user
    /// model ID rather than an executable path.
    /// </summary>
    internal class EdgeRun
    {
        public enum ActivateOptions
        {
            None = 0x00000000,  // No flags set
            DesignMode = 0x00000001,  // The application is being activated for design mode, and thus will not be able to
                                      // to create an immersive window. Window creation must be done by design tools which
                                      // load the necessary components by communicating with a designer-specified service on
                                      // the site chain established on the activation manager.  The splash screen normally
                                      // shown when an application is activated will also not appear.  Most activations
                                      // will not use this flag.
            NoErrorUI = 0x00000002,  // Do not show an error dialog if the app fails to activate.
            NoSplashScreen = 0x00000004,  // Do not show the splash screen when activating the app.
        }

        /// <summary>
        /// This GUID identifies the native interface. The method order must match its vtable, so
        /// reordering or inserting members would call the wrong slot.
        /// </summary>
        [ComImport, Guid("2e941141-7f97-4756-ba1d-9decde894a3d"),
         InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        interface IApplicationActivationManager
        {
            IntPtr ActivateApplication([In] String appUserModelId,
                [In] String arguments,
                [In] ActivateOptions options,
                out UInt32 processId);
            IntPtr ActivateForFile([In] String appUserModelId,
                [In] IntPtr /*IShellItemArray* */ itemArray,
                [In] String verb,
                out UInt32 processId);
            IntPtr ActivateForProtocol([In] String appUserModelId,
                [In] IntPtr /* IShellItemArray* */itemArray,
                out UInt32 processId);
        }

        /// <summary>
        /// The coclass GUID makes `new` create the system activation manager through COM. The
        /// runtime supplies the extern bodies, which must mirror the interface order.
        /// </summary>
        [ComImport, Guid("45BA127D-10A8-46EA-8AB7-56EA9078943C")]
        class ApplicationActivationManager : IApplicationActivationManager
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            public extern IntPtr ActivateApplication([In] String appUserModelId,
                [In] String arguments,
                [In] ActivateOptions options,
                out UInt32 processId);

            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            public extern IntPtr ActivateForFile([In] String appUserModelId,
                [In] IntPtr /*IShellItemArray* */ itemArray,
                [In] String verb,
                out UInt32 processId);

            [MethodImpl(MethodImplOptions.InternalCall,
                MethodCodeType = MethodCodeType.Runtime)]
            public extern IntPtr ActivateForProtocol([In] String appUserModelId,
                [In] IntPtr /* IShellItemArray* */itemArray,
                out UInt32 processId);
        }

        private const string EdgeName = "Microsoft.MicrosoftEdge_8wekyb3d8bbwe!MicrosoftEdge";

        public static void EdgeLauncher(string filePath)
        {
            var appActivationManager = new ApplicationActivationManager();
            // filePath is passed as the command-line arguments for Edge, and the returned process
            // id is discarded.
            appActivationManager.ActivateApplication(EdgeName, filePath, ActivateOptions.None, out _);
        }
    }
}
