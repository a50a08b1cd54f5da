/*
 * Declares ITaskbarList3, which adds taskbar progress, tab and thumbnail-toolbar calls to
 * ITaskbarList2, along with TaskbarList, the interface through which TaskbarListClass is created.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MangaZip
{
    /// <summary>
    /// As in ITaskbarList2, the base methods are declared again with new, in vtable order, before
    /// the added methods.
    /// </summary>
    [ComImport]
    [Guid("EA1AFB91-9E28-4B86-90E9-9E9F8A5EEFAF")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITaskbarList3 : ITaskbarList2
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
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void MarkFullscreenWindow([In] IntPtr hwnd, [In] int fFullscreen);

        /// <summary>
        /// Shows ullCompleted out of ullTotal on the window's taskbar button.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetProgressValue([In] IntPtr hwnd, [In] ulong ullCompleted, [In] ulong ullTotal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetProgressState([In] IntPtr hwnd, [In] TBPFLAG tbpFlags);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RegisterTab([In] IntPtr hwndTab, [In] IntPtr hwndMDI);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UnregisterTab([In] IntPtr hwndTab);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetTabOrder([In] IntPtr hwndTab, [In] IntPtr hwndInsertBefore);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetTabActive([In] IntPtr hwndTab, [In] IntPtr hwndMDI, [In] TBATFLAG tbatFlags);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ThumbBarAddButtons([In] IntPtr hwnd, [In] uint cButtons, [In] IntPtr pButton);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ThumbBarUpdateButtons([In] IntPtr hwnd, [In] uint cButtons, [In] IntPtr pButton);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ThumbBarSetImageList([In] IntPtr hwnd, [In] IntPtr himl);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetOverlayIcon([In] IntPtr hwnd, [In] IntPtr hIcon, [MarshalAs(UnmanagedType.LPWStr)] [In] string pszDescription);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetThumbnailTooltip([In] IntPtr hwnd, [MarshalAs(UnmanagedType.LPWStr)] [In] string pszTip);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetThumbnailClip([In] IntPtr hwnd, [In] IntPtr prcClip);
    }

    /// <summary>
    /// new TaskbarListClass() creates the shell's taskbar list object, reached through this
    /// interface.
    /// </summary>
    [ComImport]
    [Guid("EA1AFB91-9E28-4B86-90E9-9E9F8A5EEFAF")]
    [CoClass(typeof(TaskbarListClass))]
    public interface TaskbarList : ITaskbarList3
    {
    }
}
