/*
 * Declares the two user32 calls MainView uses to register its hotkey once its handle exists and
 * release it on close, matched by handle and id.
 */
using System;
using System.Runtime.InteropServices;

namespace SuperCopyPaster
{
    /// <summary>
    /// Windows' global hotkey functions from user32.dll.
    /// </summary>
    static class NativeMethods
    {
        [DllImport("user32.dll")]
        public static extern bool RegisterHotKey(IntPtr hWnd, int id, uint fsModifiers, uint vk);

        [DllImport("user32.dll")]
        public static extern bool UnregisterHotKey(IntPtr hWnd, int id);
    }
}
