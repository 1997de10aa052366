/*
 * Describes, as a dispatch interface, the twelve callbacks that the engine makes to a connected
 * sink, from OnStartJob to OnSettingChangeFailed. String arguments cross as BSTRs and arrive as
 * .NET strings. The order of declaration matches engine_raise's event numbers, 0 through 11.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace MP_CORELib
{
  /// <summary>
  /// The engine's event interface: the one whose connection point the event provider asks for, and
  /// that each sink implements. Declared dispatch-based, with the methods in the engine's order.
  /// </summary>
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  [Guid("BCDAF6C5-8CA2-4EEA-A299-45F0FE0365F5")]
  public interface _IMPEvents
  {
    /// <summary>
    /// InternalCall gives these methods no managed body; the runtime provides the call path, as for
    /// any ComImport interface.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void OnStartJob();

    [MethodImpl(MethodImplOptions.InternalCall)]
    void OnError(int code, [MarshalAs(UnmanagedType.BStr)] string description);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void OnPagePrinted(int page);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void OnAllPagesPrinted();

    [MethodImpl(MethodImplOptions.InternalCall)]
    void OnProgress([MarshalAs(UnmanagedType.BStr)] string message, int value);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void OnPageReady(int page, [MarshalAs(UnmanagedType.BStr)] string path);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void OnCancelJob();

    [MethodImpl(MethodImplOptions.InternalCall)]
    void OnUnload();

    [MethodImpl(MethodImplOptions.InternalCall)]
    void OnProcessingEvent(int eventCode);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void OnAddRemovePrinter(int change);

    /// <summary>
    /// value comes as a VARIANT: the tests raise it with 300 and read it back by casting to int.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void OnSettingChanged([MarshalAs(UnmanagedType.BStr)] string section, [MarshalAs(UnmanagedType.BStr)] string name, object value);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void OnSettingChangeFailed([MarshalAs(UnmanagedType.BStr)] string section, [MarshalAs(UnmanagedType.BStr)] string name);
  }
}
