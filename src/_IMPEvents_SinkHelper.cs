/*
 * Acts as the COM event sink handed to the connection point: each instance implements every
 * _IMPEvents callback, but the provider sets just one delegate on it, along with the cookie Advise
 * returned. When the source fires an event, the matching method forwards its arguments to that
 * delegate, and a callback whose delegate is null returns without doing anything, so one helper
 * answers only the event it was created for.
 */
using System.Runtime.InteropServices;
namespace MP_CORELib
{
  /// <summary>
  /// With no class interface generated, COM callers reach this object only through the interfaces
  /// it implements, such as _IMPEvents.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  [TypeLibType(TypeLibTypeFlags.FHidden)]
  public sealed class _IMPEvents_SinkHelper:_IMPEvents
  {
    #region _IMPEvents Members

    /// <summary>
    /// The provider sets one of these delegate fields per helper, and its remove_ methods test the
    /// field of the matching kind to find which helper to drop.
    /// </summary>
    public _IMPEvents_OnStartJobEventHandler m_OnStartJobDelegate;

    public _IMPEvents_OnErrorEventHandler m_OnErrorDelegate;

    public _IMPEvents_OnPagePrintedEventHandler m_OnPagePrintedDelegate;

    public _IMPEvents_OnAllPagesPrintedEventHandler m_OnAllPagesPrintedDelegate;

    public _IMPEvents_OnProgressEventHandler m_OnProgressDelegate;

    public _IMPEvents_OnPageReadyEventHandler m_OnPageReadyDelegate;

    public _IMPEvents_OnCancelJobEventHandler m_OnCancelJobDelegate;

    public _IMPEvents_OnUnloadEventHandler m_OnUnloadDelegate;

    public _IMPEvents_OnProcessingEventEventHandler m_OnProcessingEventDelegate;

    public _IMPEvents_OnAddRemovePrinterEventHandler m_OnAddRemovePrinterDelegate;

    public _IMPEvents_OnSettingChangedEventHandler m_OnSettingChangedDelegate;

    public _IMPEvents_OnSettingChangeFailedEventHandler m_OnSettingChangeFailedDelegate;

    /// <summary>
    /// Cookie from IConnectionPoint.Advise, kept so the provider can Unadvise exactly this sink.
    /// </summary>
    public int m_dwCookie;

    /// <summary>
    /// Copying the field to a local before the null check means a reset of the field between the
    /// check and the call cannot cause a call through null.
    /// </summary>
    public void OnStartJob()
    {
      _IMPEvents_OnStartJobEventHandler handler = m_OnStartJobDelegate;
      if (handler == null)
      {
        return;
      }
      handler();
    }

    /// <summary>
    /// The BSTR description is marshaled into a .NET string and passed with the code unchanged.
    /// </summary>
    public void OnError(int code, [MarshalAs(UnmanagedType.BStr)] string description)
    {
      _IMPEvents_OnErrorEventHandler handler = m_OnErrorDelegate;
      if (handler == null)
      {
        return;
      }
      handler(code, description);
    }

    public void OnPagePrinted(int page)
    {
      _IMPEvents_OnPagePrintedEventHandler handler = m_OnPagePrintedDelegate;
      if (handler == null)
      {
        return;
      }
      handler(page);
    }

    public void OnAllPagesPrinted()
    {
      _IMPEvents_OnAllPagesPrintedEventHandler handler = m_OnAllPagesPrintedDelegate;
      if (handler == null)
      {
        return;
      }
      handler();
    }

    public void OnProgress([MarshalAs(UnmanagedType.BStr)] string message, int value)
    {
      _IMPEvents_OnProgressEventHandler handler = m_OnProgressDelegate;
      if (handler == null)
      {
        return;
      }
      handler(message, value);
    }

    public void OnPageReady(int page, [MarshalAs(UnmanagedType.BStr)] string path)
    {
      _IMPEvents_OnPageReadyEventHandler handler = m_OnPageReadyDelegate;
      if (handler == null)
      {
        return;
      }
      handler(page, path);
    }

    public void OnCancelJob()
    {
      _IMPEvents_OnCancelJobEventHandler handler = m_OnCancelJobDelegate;
      if (handler == null)
      {
        return;
      }
      handler();
    }

    public void OnUnload()
    {
      _IMPEvents_OnUnloadEventHandler handler = m_OnUnloadDelegate;
      if (handler == null)
      {
        return;
      }
      handler();
    }

    public void OnProcessingEvent(int eventCode)
    {
      _IMPEvents_OnProcessingEventEventHandler handler = m_OnProcessingEventDelegate;
      if (handler == null)
      {
        return;
      }
      handler(eventCode);
    }

    public void OnAddRemovePrinter(int change)
    {
      _IMPEvents_OnAddRemovePrinterEventHandler handler = m_OnAddRemovePrinterDelegate;
      if (handler == null)
      {
        return;
      }
      handler(change);
    }

    /// <summary>
    /// The value parameter is an object, which COM interop fills from a VARIANT, and it is passed
    /// on to the delegate without conversion.
    /// </summary>
    public void OnSettingChanged([MarshalAs(UnmanagedType.BStr)] string section, [MarshalAs(UnmanagedType.BStr)] string name, object value)
    {
      _IMPEvents_OnSettingChangedEventHandler handler = m_OnSettingChangedDelegate;
      if (handler == null)
      {
        return;
      }
      handler(section, name, value);
    }

    public void OnSettingChangeFailed([MarshalAs(UnmanagedType.BStr)] string section, [MarshalAs(UnmanagedType.BStr)] string name)
    {
      _IMPEvents_OnSettingChangeFailedEventHandler handler = m_OnSettingChangeFailedDelegate;
      if (handler == null)
      {
        return;
      }
      handler(section, name);
    }
    #endregion

    #region Helper Methods

    /// <summary>
    /// Internal, so helpers are created only from this assembly, as the provider's add_ methods do;
    /// the assignments restate the default values.
    /// </summary>
    internal _IMPEvents_SinkHelper()
    {
      this.m_dwCookie = 0;
      this.m_OnStartJobDelegate = null;
      this.m_OnErrorDelegate = null;
      this.m_OnPagePrintedDelegate = null;
      this.m_OnAllPagesPrintedDelegate = null;
      this.m_OnProgressDelegate = null;
      this.m_OnPageReadyDelegate = null;
      this.m_OnCancelJobDelegate = null;
      this.m_OnUnloadDelegate = null;
      this.m_OnProcessingEventDelegate = null;
      this.m_OnAddRemovePrinterDelegate = null;
      this.m_OnSettingChangedDelegate = null;
      this.m_OnSettingChangeFailedDelegate = null;
    }
    #endregion
  }
}
