// Stand-in for the native data-processing engine's object store: native objects are zeroed unmanaged
// blocks, and the settings given to them are kept here per object, so a getter returns what was set.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal static unsafe class BuilderHeap
{
    // Blocks are never smaller than this, so a wrapper that reads the first fields of a native
    // object finds zeros (null pointers) instead of memory it does not own.
    private const int MinimumBlock = 256;

    internal static void* Alloc(ulong size)
    {
        int bytes = (int)Math.Max((ulong)MinimumBlock, size);
        IntPtr block = Marshal.AllocHGlobal(bytes);
        byte* p = (byte*)block;
        for (int i = 0; i < bytes; i++)
        {
            p[i] = 0;
        }
        return (void*)block;
    }

    /// <summary>A block whose first field points at a fresh object block, as the wrapper's shared-pointer holders expect.</summary>
    internal static void* AllocHolder()
    {
        void* holder = Alloc(16UL);
        *(void**)holder = Alloc(0UL);
        return holder;
    }
}

internal static unsafe class BuilderState
{
    /// <summary>
    /// The error report a build gives through its progress event, as the engine reports a failed build: the
    /// callers wait for that event, not for the build's return value.
    /// </summary>
    internal static CalreRix.Parameter.BIDGetProgressInfoEventArgs NoBuild()
    {
        return new CalreRix.Parameter.BIDGetProgressInfoEventArgs(0, "No native build engine here (stand-in): nothing was built.", CalreRix.Parameter.TxmLogLevel.ErrorLevel);
    }

    private static readonly object Sync = new object();
    private static readonly Dictionary<long, Dictionary<string, object>> Values = new Dictionary<long, Dictionary<string, object>>();

    internal static long Handle(void* p) => (long)p;
    internal static long Handle(long p) => p;
    internal static long Handle(ulong p) => (long)p;
    internal static long Handle(IntPtr p) => (long)p;

    internal static void Set(long owner, string key, object value)
    {
        lock (Sync)
        {
            if (!Values.TryGetValue(owner, out var map))
            {
                map = new Dictionary<string, object>();
                Values[owner] = map;
            }
            map[key] = value;
        }
    }

    internal static bool TryGet(long owner, string key, out object value)
    {
        lock (Sync)
        {
            value = null;
            return Values.TryGetValue(owner, out var map) && map.TryGetValue(key, out value);
        }
    }

    internal static T Get<T>(long owner, string key)
    {
        return Get(owner, key, default(T));
    }

    internal static T Get<T>(long owner, string key, T fallback)
    {
        if (!TryGet(owner, key, out var value))
        {
            return fallback;
        }
        if (value is T typed)
        {
            return typed;
        }
        // A value kept through another width of the same number (a byte read back as an int).
        Type target = typeof(T).IsEnum ? Enum.GetUnderlyingType(typeof(T)) : typeof(T);
        if (value is IConvertible && target.IsPrimitive)
        {
            object converted = Convert.ChangeType(value is Enum ? Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType())) : value, target);
            return typeof(T).IsEnum ? (T)Enum.ToObject(typeof(T), converted) : (T)converted;
        }
        return fallback;
    }

    /// <summary>The native object that an owner hands out under a key: made on first use, the same one afterwards.</summary>
    internal static void* Child(long owner, string key)
    {
        lock (Sync)
        {
            if (TryGet(owner, "child:" + key, out var existing))
            {
                return (void*)(IntPtr)existing;
            }
            void* block = BuilderHeap.Alloc(0UL);
            Set(owner, "child:" + key, (IntPtr)block);
            return block;
        }
    }

    internal static void Forget(long owner)
    {
        lock (Sync)
        {
            Values.Remove(owner);
        }
    }
}
