// Stand-in for the engine, which these machines lack: the C# side of engine_stub.c, shared by the
// tests and the example. Not part of the library.
using System;
using System.Reflection;
using System.Runtime.InteropServices;
namespace MP_CORELib
{
  internal static class EngineStub
  {
    [DllImport("engine_stub")]
    public static extern IntPtr engine_create();

    /// <summary>
    /// Raises event eventNumber (0 = OnStartJob ... 11 = OnSettingChangeFailed) on every sink.
    /// </summary>
    [DllImport("engine_stub", CharSet=CharSet.Unicode)]
    public static extern void engine_raise(IntPtr engine, int eventNumber, int number, string text1, string text2);

    /// <summary>
    /// A new engine, as the COM object that a program is handed; pointer is what engine_raise takes.
    /// </summary>
    public static object Create(out IntPtr pointer)
    {
      pointer=engine_create();
      return Marshal.GetObjectForIUnknown(pointer);
    }

    /// <summary>
    /// The engine's events, made as the runtime does on Windows and Mono does not: the provider
    /// that _IMPEvents_Event's ComEventInterface attribute names, created with the engine object.
    /// </summary>
    public static _IMPEvents_Event GetEvents(object engine)
    {
      ComEventInterfaceAttribute attribute=(ComEventInterfaceAttribute)typeof(_IMPEvents_Event).GetCustomAttributes(typeof(ComEventInterfaceAttribute), false)[0];
      return (_IMPEvents_Event)Activator.CreateInstance(attribute.EventProvider, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new object[] { engine }, null);
    }
  }
}
