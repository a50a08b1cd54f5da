/*
 * Declares the managed side of two native interfaces: a COM class for the Windows taskbar list and
 * a struct laid out to match the zlib stream record. Callers create the COM object with new and
 * reach its methods through the taskbar interfaces. The zlib struct is filled in by the caller and
 * then updated by zlib as data flows through it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MangaZip
{
    /// <summary>
    /// ComImport with this Guid makes new TaskbarListClass() create the registered COM object, and
    /// each extern InternalCall method is forwarded to the matching COM interface slot.
    /// ClassInterfaceType.None means no class interface is generated, so calls go through the
    /// implemented interfaces.
    /// </summary>
    [ComImport]
    [Guid("56FDF344-FD6D-11D0-958A-006097C9A090")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class TaskbarListClass : ITaskbarList3, ITaskbarList2, ITaskbarList, TaskbarList
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ActivateTab([In] IntPtr hwnd);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddTab([In] IntPtr hwnd);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DeleteTab([In] IntPtr hwnd);

        /// <summary>
        /// Initializes the taskbar object and must run before the other taskbar calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void HrInit();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void MarkFullscreenWindow([In] IntPtr hwnd, [In] int fFullscreen);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RegisterTab([In] IntPtr hwndTab, [In] IntPtr hwndMDI);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetActivateAlt([In] IntPtr hwnd);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetOverlayIcon([In] IntPtr hwnd, [In] IntPtr hIcon, [MarshalAs(UnmanagedType.LPWStr)] [In] string pszDescription);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetProgressState([In] IntPtr hwnd, [In] TBPFLAG tbpFlags);

        /// <summary>
        /// Progress is shown as ullCompleted out of ullTotal; for example 30 of 120 fills a quarter
        /// of the bar.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetProgressValue([In] IntPtr hwnd, [In] ulong ullCompleted, [In] ulong ullTotal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetTabActive([In] IntPtr hwndTab, [In] IntPtr hwndMDI, [In] TBATFLAG tbatFlags);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetTabOrder([In] IntPtr hwndTab, [In] IntPtr hwndInsertBefore);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetThumbnailClip([In] IntPtr hwnd, [In] IntPtr prcClip);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetThumbnailTooltip([In] IntPtr hwnd, [MarshalAs(UnmanagedType.LPWStr)] [In] string pszTip);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ThumbBarAddButtons([In] IntPtr hwnd, [In] uint cButtons, [In] IntPtr pButton);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ThumbBarSetImageList([In] IntPtr hwnd, [In] IntPtr himl);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ThumbBarUpdateButtons([In] IntPtr hwnd, [In] uint cButtons, [In] IntPtr pButton);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UnregisterTab([In] IntPtr hwndTab);
    }
    /// <summary>
    /// Fields must keep this exact order and these sizes, because zlib reads and writes the struct
    /// in place by native layout.
    /// </summary>
    public struct z_stream
    {
        /// <summary>
        /// zlib advances next_in and lowers avail_in as it consumes input.
        /// </summary>
        public unsafe byte* next_in;

        public uint avail_in;

        public uint total_in;

        /// <summary>
        /// next_out and avail_out move the same way as output is written.
        /// </summary>
        public unsafe byte* next_out;

        public uint avail_out;

        public uint total_out;

        [MarshalAs(UnmanagedType.LPStr)]
        public string msg;

        /// <summary>
        /// Internal state belongs to zlib and is set up and released by its own init and end calls.
        /// </summary>
        public IntPtr state;

        /// <summary>
        /// Zero allocator pointers let zlib use its default allocation.
        /// </summary>
        public IntPtr zalloc;

        public IntPtr zfree;

        public IntPtr opaque;

        public int data_type;

        public uint adler;

        public uint reserved;
    }
}
