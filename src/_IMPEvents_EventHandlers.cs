/*
 * Declares one delegate per _IMPEvents method, with matching name and parameters; the events of
 * _IMPEvents_Event take these as their types.
 */
namespace MP_CORELib
{
  /// <summary>
  /// Handlers of the engine's events; each takes the arguments that the sink hands on.
  /// </summary>
  public delegate void _IMPEvents_OnStartJobEventHandler();

  /// <summary>
  /// Raise(1, 7, "paper jam") in the tests reaches this handler as code 7 and description "paper
  /// jam".
  /// </summary>
  public delegate void _IMPEvents_OnErrorEventHandler(int code, string description);

  public delegate void _IMPEvents_OnPagePrintedEventHandler(int page);

  public delegate void _IMPEvents_OnAllPagesPrintedEventHandler();

  public delegate void _IMPEvents_OnProgressEventHandler(string message, int value);

  public delegate void _IMPEvents_OnPageReadyEventHandler(int page, string path);

  public delegate void _IMPEvents_OnCancelJobEventHandler();

  public delegate void _IMPEvents_OnUnloadEventHandler();

  public delegate void _IMPEvents_OnProcessingEventEventHandler(int eventCode);

  public delegate void _IMPEvents_OnAddRemovePrinterEventHandler(int change);

  /// <summary>
  /// The tests receive value as a boxed int, so their handler casts it with (int).
  /// </summary>
  public delegate void _IMPEvents_OnSettingChangedEventHandler(string section, string name, object value);

  public delegate void _IMPEvents_OnSettingChangeFailedEventHandler(string section, string name);
}
