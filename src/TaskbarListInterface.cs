/*
 * Declares the shell's ITaskbarList COM interface for interop, along with the TBPFLAG
 * progress-state values.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MangaZip
{
    /// <summary>
    /// COM calls these methods by vtable slot, so they must stay in this order. HrInit must be
    /// called before the others.
    /// </summary>
    [ComImport]
    [Guid("56FDF342-FD6D-11D0-958A-006097C9A090")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITaskbarList
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void HrInit();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddTab([In] IntPtr hwnd);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteTab([In] IntPtr hwnd);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ActivateTab([In] IntPtr hwnd);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetActivateAlt([In] IntPtr hwnd);
    }

    /// <summary>
    /// Each value is a single bit. TBPF_NOPROGRESS clears any progress display.
    /// </summary>
    public enum TBPFLAG
    {
        TBPF_NOPROGRESS = 0,
        TBPF_INDETERMINATE = 0x1,
        TBPF_NORMAL = 0x2,
        TBPF_ERROR = 0x4,
        TBPF_PAUSED = 0x8
    }
}
