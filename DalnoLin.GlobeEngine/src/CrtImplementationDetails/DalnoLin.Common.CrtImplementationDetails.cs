/*
 * Supports loading and unloading of a C++ module. ModuleLoadException reports a load failure, and
 * ModuleLoadExceptionHandlerException also carries a second exception raised while the first was
 * being handled; both types survive serialization. ModuleUninitializer gathers EventHandler
 * callbacks under one static lock and runs them when the application domain unloads or the process
 * exits. The NativeBlock structs reserve fixed-size opaque blocks whose sizes come from their
 * layout attributes.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Threading;

namespace CrtImplementationDetails
{
[Serializable]
internal class ModuleLoadException : Exception
{
    /// <summary>
    /// Message text callers can use when a second failure follows the one that stopped the module
    /// from loading; nothing in this class applies it on its own.
    /// </summary>
    public const string Nested = "A nested exception occurred after the "
                               + "primary exception that caused the C++ "
                               + "module to fail to load.\n";

    /// <summary>
    /// Serialization constructor, needed so the serializable exception can be rebuilt from a
    /// SerializationInfo.
    /// </summary>
    protected ModuleLoadException(
        System.Runtime.Serialization.SerializationInfo info,
        System.Runtime.Serialization.StreamingContext context) : base(info, context)
    {
    }

    public ModuleLoadException(string message, Exception innerException)
        : base(message, innerException)
    {
    }

    public ModuleLoadException(string message) : base(message)
    {
    }
}

[Serializable]
internal class ModuleLoadExceptionHandlerException : ModuleLoadException
{
    /// <summary>
    /// Placeholders: {0} is the runtime type, {1} the message, {2} the primary (inner) exception
    /// text and {3} the nested exception text, each framed by start and end marker lines.
    /// </summary>
    private const string formatString =
        "\n{0}: {1}\n"
        + "--- Start of primary exception ---\n"
        + "{2}\n"
        + "--- End of primary exception ---"
        + "\n\n"
        + "--- Start of nested exception ---\n"
        + "{3}\n"
        + "--- End of nested exception ---\n";

    /// <summary>
    /// The exception raised while the primary failure was being handled, kept apart from
    /// InnerException, which holds the primary one.
    /// </summary>
    Exception nestedException;

    protected ModuleLoadExceptionHandlerException(
        System.Runtime.Serialization.SerializationInfo info,
        System.Runtime.Serialization.StreamingContext context) : base(info, context)
    {
        // Reads the value stored under the same key in GetObjectData, so the two key strings must
        // stay identical or deserialization fails.
        nestedException = (Exception)info.GetValue(
            "NestedException", typeof(Exception));
    }

    public ModuleLoadExceptionHandlerException(string message,
        Exception innerException, Exception nestedException)
        : base(message, innerException)
    {
        this.nestedException = nestedException;
    }

    public Exception NestedException
    {
        get { return nestedException; }

        set { nestedException = value; }
    }

    public override string ToString()
    {
        // A null inner or nested exception becomes an empty string, so its marker block still
        // appears but is empty; for example, with no nested exception the text ends with the start
        // marker, an empty line and the end marker.
        return String.Format(formatString, GetType(), Message, InnerException != null ? InnerException.ToString() : String.Empty, NestedException != null ? NestedException.ToString() : String.Empty);
    }

    [System.Security.SecurityCritical]
    public override void GetObjectData(
        System.Runtime.Serialization.SerializationInfo info,
        System.Runtime.Serialization.StreamingContext context)
    {
        base.GetObjectData(info, context);

        // Stored with a declared type of Exception so the serialization constructor can cast it
        // back.
        info.AddValue("NestedException", nestedException, typeof(Exception));
    }
}

/// <summary>
/// Derives from Stack, so handlers are enumerated last in, first out: the handler added most
/// recently runs first.
/// </summary>
internal class ModuleUninitializer : System.Collections.Stack
{
    /// <summary>
    /// One static lock guards both registration and execution, so a handler cannot be pushed while
    /// the stack is being enumerated.
    /// </summary>
    static object @lock = new object();

    /// <summary>
    /// Static field initializers run before the static constructor body, which needs this instance
    /// to build its unload handler.
    /// </summary>
    internal static ModuleUninitializer
        _ModuleUninitializer = new ModuleUninitializer();

    [System.Security.SecuritySafeCritical]
    internal void AddHandler(EventHandler handler)
    {
        bool acquired = false;
        try
        {
            // Marks the following try/finally as a constrained execution region, so the finally
            // that releases the lock is prepared in advance.
            RuntimeHelpers.PrepareConstrainedRegions();
            // The ref overload sets acquired only once the lock is really taken, so the finally
            // never exits a lock it does not hold.
            Monitor.Enter(@lock, ref acquired);
            // Prepares the handler ahead of time so it can run during unload without fresh JIT
            // work.
            RuntimeHelpers.PrepareDelegate(handler);
            Push(handler);
        }
        finally
        {
            if (acquired)
            {
                Monitor.Exit(@lock);
            }
        }
    }

    [System.Security.SecurityCritical]
    static ModuleUninitializer()
    {
        EventHandler handler =
            new EventHandler(_ModuleUninitializer.SingletonDomainUnload);
        // One handler serves both events, so whichever occurs runs the registered callbacks; the
        // stack is only enumerated, never emptied.
        AppDomain.CurrentDomain.DomainUnload += handler;
        AppDomain.CurrentDomain.ProcessExit += handler;
    }

    /// <summary>
    /// Private, so the static field holds the only instance.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    private ModuleUninitializer()
    {
    }

    [PrePrepareMethod]
    [System.Security.SecurityCritical]
    void SingletonDomainUnload(object source, System.EventArgs arguments)
    {
        bool acquired = false;
        try
        {
            RuntimeHelpers.PrepareConstrainedRegions();
            Monitor.Enter(@lock, ref acquired);

            // Runs under the lock in stack order; an exception from one handler propagates out and
            // the remaining handlers do not run.
            foreach (EventHandler handler in this)
            {
                handler(source, arguments);
            }
        }
        finally
        {
            if (acquired)
            {
                Monitor.Exit(@lock);
            }
        }
    }
}
}
/// <summary>
/// The Size argument, not the single long field, fixes each block's size; for example, this one
/// occupies 116 bytes.
/// </summary>
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 116)]
[UnsafeValueType]
internal struct NativeBlock116
{ 
    private long _storage;
}
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 118)]
[UnsafeValueType]
internal struct NativeBlock118
{ 
    private long _storage;
}
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 120)]
[UnsafeValueType]
internal struct NativeBlock120
{ 
    private long _storage;
}
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 122)]
[UnsafeValueType]
internal struct NativeBlock122
{ 
    private long _storage;
}
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 128)]
[UnsafeValueType]
internal struct NativeBlock128
{ 
    private long _storage;
}
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 130)]
[UnsafeValueType]
internal struct NativeBlock130
{ 
    private long _storage;
}
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 136)]
[UnsafeValueType]
internal struct NativeBlock136
{ 
    private long _storage;
}
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 143)]
[UnsafeValueType]
internal struct NativeBlock143
{ 
    private long _storage;
}
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 154)]
[UnsafeValueType]
internal struct NativeBlock154
{ 
    private long _storage;
}
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 158)]
[UnsafeValueType]
internal struct NativeBlock158
{ 
    private long _storage;
}
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 160)]
[UnsafeValueType]
internal struct NativeBlock160
{ 
    private long _storage;
}
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 163)]
[UnsafeValueType]
internal struct NativeBlock163
{ 
    private long _storage;
}
