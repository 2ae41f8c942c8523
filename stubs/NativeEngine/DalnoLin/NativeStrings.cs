// Stand-in for the native engine's string object: its first field holds a handle to the managed text.
using System;
using System.Runtime.InteropServices;

internal static unsafe class NativeStrings
{
    internal static string Read(NativeLayout.NativeString* value)
    {
        if (value == null)
        {
            return string.Empty;
        }
        IntPtr handle = *(IntPtr*)value;
        return handle == IntPtr.Zero ? string.Empty : (GCHandle.FromIntPtr(handle).Target as string ?? string.Empty);
    }

    internal static void Write(NativeLayout.NativeString* value, string text)
    {
        if (value == null)
        {
            return;
        }
        IntPtr old = *(IntPtr*)value;
        if (old != IntPtr.Zero)
        {
            GCHandle.FromIntPtr(old).Free();
        }
        *(IntPtr*)value = text == null ? IntPtr.Zero : GCHandle.ToIntPtr(GCHandle.Alloc(text));
    }
}
