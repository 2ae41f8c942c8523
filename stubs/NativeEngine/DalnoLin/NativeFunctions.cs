// Stand-in for the native engine's exported functions that the wrapper calls through the
// dalnolin and NativeModule holders: plain bodies that keep the values given and draw nothing.
internal static unsafe partial class dalnolin
{
}

internal static unsafe partial class NativeModule
{
}
