/*
 * Declares ITaskbarList2, which adds MarkFullscreenWindow to ITaskbarList, along with the TBATFLAG
 * values.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MangaZip
{
    public enum TBATFLAG
    {
        TBATF_USEMDITHUMBNAIL = 0x1,
        TBATF_USEMDILIVEPREVIEW = 0x2
    }

    /// <summary>
    /// An interop interface does not inherit its base's vtable slots. The base methods are
    /// therefore declared again with new, in the same order, before the added method.
    /// </summary>
    [ComImport]
    [Guid("602D4995-B13A-429B-A66E-1935E44F4317")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITaskbarList2 : ITaskbarList
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void HrInit();
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void AddTab([In] IntPtr hwnd);
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void DeleteTab([In] IntPtr hwnd);
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void ActivateTab([In] IntPtr hwnd);
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void SetActivateAlt([In] IntPtr hwnd);

        /// <summary>
        /// A nonzero fFullscreen marks hwnd as full-screen, and zero clears the mark.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void MarkFullscreenWindow([In] IntPtr hwnd, [In] int fFullscreen);
    }
}
