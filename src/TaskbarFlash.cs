/*
 * Flashes a window's taskbar button through the Win32 FlashWindowEx call so the user notices a
 * window that is not in front. Flash does nothing when the window already has the foreground.
 */
using System;
using System.Runtime.InteropServices;

namespace MangaZip
{
    /// <summary>
    /// タスクバーのFlash
    /// </summary>
    public class TaskbarFlash
    {
        /// <summary>
        /// Matches the native FLASHWINFO structure field for field, in the same order, because it
        /// is passed by reference to user32.
        /// </summary>
        private struct FLASHWINFO
        {
            public UInt32 cbSize;			/* この構造体のサイズ */
            public IntPtr hwnd;				/* 対象となるウィンドウのハンドル */
            public UInt32 dwFlags;			/* 点滅動作を決める各種フラグ */
            public UInt32 uCount;			/* 点滅を繰り返す回数 */
            public UInt32 dwTimeout;		/* ウィンドウ点滅の周期 ミリ秒単位 */
        };

        /* FLASHWINFOのdwFlags */
        const UInt32 FLASHW_STOP = 0x0;			/* 点滅停止、元に戻す */
        const UInt32 FLASHW_CAPTION = 0x1;		/* Captionを点滅 	*/
        const UInt32 FLASHW_TRAY = 0x2;			/* Taskbarを点滅 	*/
        const UInt32 FLASHW_ALL = 0x3;			/* CaptionとTaskbarを同時に点滅 */
        const UInt32 FLASHW_TIMER = 0x4;		/* 指定した回数, 継続して点滅 */
        const UInt32 FLASHW_TIMERNOFG = 0xC;	/* フォアグラウンドになるまで点滅 */

        [DllImport("user32.dll")]
        private static extern int FlashWindowEx(ref FLASHWINFO pwfi);

        [DllImport("user32.dll")]
        private static extern IntPtr GetForegroundWindow();

        /// <summary>
        /// 対象のハンドルのタスクバーを点滅させる
        /// </summary>
        /// <param name="handle"></param>
        public static void Flash(IntPtr handle)
        {
            if (GetForegroundWindow() != handle)
            {
                FLASHWINFO fInfo = new FLASHWINFO();

                // The native call reads cbSize to learn the structure version, so cbSize must hold
                // the marshalled size.
                fInfo.cbSize = Convert.ToUInt32(Marshal.SizeOf(fInfo));
                fInfo.hwnd = handle;
                // Flashes only the taskbar button, not the caption, and keeps flashing until the
                // window comes to the foreground.
                fInfo.dwFlags = FLASHW_TRAY | FLASHW_TIMERNOFG;
                fInfo.uCount = 1;
                fInfo.dwTimeout = 0;

                FlashWindowEx(ref fInfo);
            }
        }
    }
}
