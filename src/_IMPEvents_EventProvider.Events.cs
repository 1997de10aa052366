using System.Runtime.InteropServices;
namespace MP_CORELib
{
  /// <summary>
  /// The events of _IMPEvents_Event, implemented explicitly since C# lets no plain add_X method
  /// implement an event; each accessor hands on to the add_X or remove_X method of the other part.
  /// </summary>
  internal sealed partial class _IMPEvents_EventProvider
  {
    event _IMPEvents_OnStartJobEventHandler _IMPEvents_Event.OnStartJob
    {
      add
      {
        add_OnStartJob(value);
      }
      remove
      {
        remove_OnStartJob(value);
      }
    }

    event _IMPEvents_OnErrorEventHandler _IMPEvents_Event.OnError
    {
      add
      {
        add_OnError(value);
      }
      remove
      {
        remove_OnError(value);
      }
    }

    event _IMPEvents_OnPagePrintedEventHandler _IMPEvents_Event.OnPagePrinted
    {
      add
      {
        add_OnPagePrinted(value);
      }
      remove
      {
        remove_OnPagePrinted(value);
      }
    }

    event _IMPEvents_OnAllPagesPrintedEventHandler _IMPEvents_Event.OnAllPagesPrinted
    {
      add
      {
        add_OnAllPagesPrinted(value);
      }
      remove
      {
        remove_OnAllPagesPrinted(value);
      }
    }

    event _IMPEvents_OnProgressEventHandler _IMPEvents_Event.OnProgress
    {
      add
      {
        add_OnProgress(value);
      }
      remove
      {
        remove_OnProgress(value);
      }
    }

    event _IMPEvents_OnPageReadyEventHandler _IMPEvents_Event.OnPageReady
    {
      add
      {
        add_OnPageReady(value);
      }
      remove
      {
        remove_OnPageReady(value);
      }
    }

    event _IMPEvents_OnCancelJobEventHandler _IMPEvents_Event.OnCancelJob
    {
      add
      {
        add_OnCancelJob(value);
      }
      remove
      {
        remove_OnCancelJob(value);
      }
    }

    event _IMPEvents_OnUnloadEventHandler _IMPEvents_Event.OnUnload
    {
      add
      {
        add_OnUnload(value);
      }
      remove
      {
        remove_OnUnload(value);
      }
    }

    event _IMPEvents_OnProcessingEventEventHandler _IMPEvents_Event.OnProcessingEvent
    {
      add
      {
        add_OnProcessingEvent(value);
      }
      remove
      {
        remove_OnProcessingEvent(value);
      }
    }

    event _IMPEvents_OnAddRemovePrinterEventHandler _IMPEvents_Event.OnAddRemovePrinter
    {
      add
      {
        add_OnAddRemovePrinter(value);
      }
      remove
      {
        remove_OnAddRemovePrinter(value);
      }
    }

    event _IMPEvents_OnSettingChangedEventHandler _IMPEvents_Event.OnSettingChanged
    {
      add
      {
        add_OnSettingChanged(value);
      }
      remove
      {
        remove_OnSettingChanged(value);
      }
    }

    event _IMPEvents_OnSettingChangeFailedEventHandler _IMPEvents_Event.OnSettingChangeFailed
    {
      add
      {
        add_OnSettingChangeFailed(value);
      }
      remove
      {
        remove_OnSettingChangeFailed(value);
      }
    }

    /// <summary>
    /// Drops every connection still held and releases the connection point, leaving the provider
    /// as it was before the first add; with no connection point held it does nothing. A plain
    /// method, since Dispose calls it by name (warning CS0465).
    /// </summary>
    public void Finalize()
    {
      lock(this)
      {
        if(m_ConnectionPoint!=null)
        {
          int helperNum=m_aEventSinkHelpers.Count;
          for(int i=0;i<helperNum;i++)
          {
            _IMPEvents_SinkHelper helper=(_IMPEvents_SinkHelper)m_aEventSinkHelpers[i];
            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
          }
          Marshal.ReleaseComObject(m_ConnectionPoint);
          m_ConnectionPoint=null;
          m_aEventSinkHelpers=null;
        }
      }
    }
  }
}
