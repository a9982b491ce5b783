/*
 * Declares a managed COM view of the host application's ISldWorks interface. It holds only
 * document activation, creation, closing and string user-preference members. MethodImpl
 * InternalCall with a Runtime code type marks each member as having no managed body; the runtime
 * forwards the call to the COM object.
 */
namespace SolidWorks.Interop.sldworks
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Security;

    /// <summary>
    /// The host's COM interface: only the members declared here can be called, and each call is bound by
    /// its DispId, so every DispId must match the application's own interface.
    /// </summary>
    [ComImport, Guid("83A33D22-27C5-11CE-BFD4-00400513BB57")]
    public interface ISldWorks
    {
        /// <summary>
        /// This is read-only. The current document comes back untyped as an IDispatch object.
        /// </summary>
        [DispId(1)]
        object ActiveDoc { [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// The document name is marshalled as a BSTR, and the result comes back as an IDispatch
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)][return: MarshalAs(UnmanagedType.IDispatch)]
        object ActivateDoc([In, MarshalAs(UnmanagedType.BStr)] string Name);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void CloseDoc([In, MarshalAs(UnmanagedType.BStr)] string Name);

        /// <summary>
        /// This takes a template name, a paper size code, and a width and height as doubles.
        /// </summary>
        [DispId(111), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.IDispatch)]
        object NewDocument([In, MarshalAs(UnmanagedType.BStr)] string TemplateName, [In] int PaperSize, [In] double Width, [In] double Height);

        /// <summary>
        /// DispId 0x77 is 119, next to the setter's 120. The preference is picked by an integer
        /// code.
        /// </summary>
        [DispId(0x77), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.BStr)]
        string GetUserPreferenceStringValue([In] int UserPreference);
        [DispId(120), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool SetUserPreferenceStringValue([In] int UserPreference, [In, MarshalAs(UnmanagedType.BStr)] string Value);

        /// <summary>
        /// DispId 0x132 is 306. Errors is passed by ref both ways, so the caller must set it before
        /// the call and read it afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x132)][return: MarshalAs(UnmanagedType.IDispatch)]
        object ActivateDoc3([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] bool UseUserPreferences, [In] int Option, [In, Out] ref int Errors);
    }

}
