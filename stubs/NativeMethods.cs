// Stand-in for Windows' user32.dll hotkey functions, compiled in place of
// src/SuperCopyPaster/NativeMethods.cs where Windows is absent. It is no global hotkey: it watches
// the key presses that reach this program's own windows and, when one matches a registered key
// and modifiers, hands the registered window a WM_HOTKEY message with the registered id through
// that window's own WndProc. UnregisterHotKey stops that.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace SuperCopyPaster
{
    static class NativeMethods
    {
        const int WM_KEYDOWN = 0x0100;
        const int WM_SYSKEYDOWN = 0x0104;
        const int WM_HOTKEY = 0x0312;

        static List<HotKey> hotKeys = new List<HotKey>();

        class HotKey : IMessageFilter
        {
            public IntPtr Window;
            public int Id;
            public uint Modifiers;
            public uint Key;

            public bool PreFilterMessage(ref Message m)
            {
                if (m.Msg != WM_KEYDOWN && m.Msg != WM_SYSKEYDOWN)
                    return false;
                Keys held = Control.ModifierKeys;
                uint modifiers = ((held & Keys.Alt) != 0 ? 1u : 0u) | ((held & Keys.Control) != 0 ? 2u : 0u) | ((held & Keys.Shift) != 0 ? 4u : 0u);
                Control window = Control.FromHandle(Window);
                if (((uint)m.WParam.ToInt64() & 0xFF) != Key || modifiers != Modifiers || window == null)
                    return false;
                object[] args = { Message.Create(Window, WM_HOTKEY, (IntPtr)Id, IntPtr.Zero) };
                typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(window, args);
                return true;
            }
        }

        public static bool RegisterHotKey(IntPtr hWnd, int id, uint fsModifiers, uint vk)
        {
            HotKey hotKey = new HotKey { Window = hWnd, Id = id, Modifiers = fsModifiers, Key = vk };
            hotKeys.Add(hotKey);
            Application.AddMessageFilter(hotKey);
            return true;
        }

        public static bool UnregisterHotKey(IntPtr hWnd, int id)
        {
            HotKey hotKey = hotKeys.Find(k => k.Window == hWnd && k.Id == id);
            if (hotKey == null)
                return false;
            hotKeys.Remove(hotKey);
            Application.RemoveMessageFilter(hotKey);
            return true;
        }
    }
}
