/*
 * Lets callers subscribe to the engine's callbacks with plain += and -=. The runtime, or
 * EngineStub.GetEvents under Mono, makes an _IMPEvents_EventProvider for the engine object. Each
 * subscription then goes through that provider to the engine's connection point.
 */
using System.Runtime.InteropServices;
namespace MP_CORELib
{
  /// <summary>
  /// The engine's events as .NET events. ComEventInterface names the provider class that serves
  /// them for an engine object.
  /// </summary>
  [ComEventInterface(typeof(_IMPEvents), typeof(_IMPEvents_EventProvider))]
  [ComVisible(false)]
  public interface _IMPEvents_Event
  {
    /// <summary>
    /// Each event's handler type takes the same arguments as the _IMPEvents method of the same
    /// name.
    /// </summary>
    event _IMPEvents_OnStartJobEventHandler OnStartJob;

    event _IMPEvents_OnErrorEventHandler OnError;

    event _IMPEvents_OnPagePrintedEventHandler OnPagePrinted;

    event _IMPEvents_OnAllPagesPrintedEventHandler OnAllPagesPrinted;

    event _IMPEvents_OnProgressEventHandler OnProgress;

    event _IMPEvents_OnPageReadyEventHandler OnPageReady;

    event _IMPEvents_OnCancelJobEventHandler OnCancelJob;

    event _IMPEvents_OnUnloadEventHandler OnUnload;

    event _IMPEvents_OnProcessingEventEventHandler OnProcessingEvent;

    event _IMPEvents_OnAddRemovePrinterEventHandler OnAddRemovePrinter;

    event _IMPEvents_OnSettingChangedEventHandler OnSettingChanged;

    event _IMPEvents_OnSettingChangeFailedEventHandler OnSettingChangeFailed;
  }
}
