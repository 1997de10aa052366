/*
 * Bridges .NET event subscription to a COM connection point. Each add_ method finds the connection
 * point on the container given to the constructor if none is held yet, creates a fresh sink
 * helper, advises it, records its cookie and the one handler it carries, and keeps it in a shared
 * list. Each remove_ method searches that list for the first helper whose delegate of the matching
 * kind equals the handler, unadvises it and drops it. When the last helper of any kind goes, the
 * connection point is released and both it and the list are reset to null, so the next add starts
 * over through Init. All add and remove calls lock on the instance.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
namespace MP_CORELib
{
  internal sealed partial class _IMPEvents_EventProvider:_IMPEvents_Event, IDisposable
  {
    #region _IMPEvents_Event Members

    #region OnStartJob Method

    /// <summary>
    /// Subscribes one OnStartJob handler by giving it its own sink helper and its own advise
    /// connection, so adding the same handler twice yields two helpers with two cookies, and each
    /// helper forwards the event to it.
    /// </summary>
    public void add_OnStartJob(_IMPEvents_OnStartJobEventHandler handler)
    {
      // Locking the instance keeps Init, Advise and the list update from interleaving with another
      // add or remove on this provider.
      lock(this)
      {
        // A null connection point means either no handler was ever added or the last one was
        // removed, which also left the list null, so Init must rebuild both.
        if(m_ConnectionPoint==null)
        {
          Init();
        }
        // A new helper starts with every delegate null and a cookie of 0.
        _IMPEvents_SinkHelper helper=new _IMPEvents_SinkHelper();
        int cookie=0;
        // If Advise throws, the helper is never stored, so the list holds only connections that
        // were made. Until the next two lines run, an event reaching this helper finds a null
        // delegate and is ignored.
        m_ConnectionPoint.Advise(helper, out cookie);
        // This cookie is what the matching remove_ method later passes to Unadvise to cut exactly
        // this connection.
        helper.m_dwCookie=cookie;
        helper.m_OnStartJobDelegate=handler;
        m_aEventSinkHelpers.Add(helper);
      }
    }

    /// <summary>
    /// Unsubscribes the first helper whose OnStartJob delegate equals the handler under
    /// Delegate.Equals (same target and method); a handler that was never added, or a call made
    /// after everything was removed, changes nothing.
    /// </summary>
    public void remove_OnStartJob(_IMPEvents_OnStartJobEventHandler handler)
    {
      lock(this)
      {
        if(m_aEventSinkHelpers!=null)
        {
          // helperNum is the count before removal, so a value of 1 means the helper about to be
          // removed is the last one of any event kind.
          int helperNum=m_aEventSinkHelpers.Count;
          for(int i=0;i<helperNum;i++)
          {
            _IMPEvents_SinkHelper helper=(_IMPEvents_SinkHelper)m_aEventSinkHelpers[i];
            // Helpers created for other events have a null OnStartJob delegate and are skipped.
            if(helper.m_OnStartJobDelegate!=null)
            {
              if(helper.m_OnStartJobDelegate.Equals(handler))
              {
                // RemoveAt and Unadvise both act on the helper read above, and the loop stops
                // right after, so the index shift caused by RemoveAt never affects the search.
                m_aEventSinkHelpers.RemoveAt(i);
                m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                // Example: with one OnError and one OnProgress helper, removing the OnError
                // handler sees helperNum 2 and keeps the connection point; removing the OnProgress
                // handler next sees helperNum 1, releases the connection point and nulls the list.
                if(helperNum==1)
                {
                  // Releasing the runtime callable wrapper drops this provider's reference to the
                  // COM connection point; nulling both fields makes the next add call Init again.
                  Marshal.ReleaseComObject(m_ConnectionPoint);
                  m_ConnectionPoint=null;
                  m_aEventSinkHelpers=null;
                }
                // Only one matching helper is removed per call, so a handler added twice needs two
                // removes.
                break;
              }
            }
          }
        }
      }
    }
    #endregion
    #region OnError Method

    /// <summary>
    /// Same steps as add_OnStartJob, but the handler goes into the helper's OnError slot, so the
    /// source's OnError callbacks reach it with the error code and description.
    /// </summary>
    public void add_OnError(_IMPEvents_OnErrorEventHandler handler)
    {
      lock(this)
      {
        if(m_ConnectionPoint==null)
        {
          Init();
        }
        _IMPEvents_SinkHelper helper=new _IMPEvents_SinkHelper();
        int cookie=0;
        // Every helper, whatever event it carries, is advised on the same connection point, so
        // each one receives all _IMPEvents callbacks and ignores those it holds no delegate for.
        m_ConnectionPoint.Advise(helper, out cookie);
        helper.m_dwCookie=cookie;
        helper.m_OnErrorDelegate=handler;
        m_aEventSinkHelpers.Add(helper);
      }
    }

    /// <summary>
    /// Matches only helpers whose OnError delegate equals the handler, leaving helpers for every
    /// other event untouched.
    /// </summary>
    public void remove_OnError(_IMPEvents_OnErrorEventHandler handler)
    {
      lock(this)
      {
        if(m_aEventSinkHelpers!=null)
        {
          int helperNum=m_aEventSinkHelpers.Count;
          for(int i=0;i<helperNum;i++)
          {
            _IMPEvents_SinkHelper helper=(_IMPEvents_SinkHelper)m_aEventSinkHelpers[i];
            if(helper.m_OnErrorDelegate!=null)
            {
              if(helper.m_OnErrorDelegate.Equals(handler))
              {
                m_aEventSinkHelpers.RemoveAt(i);
                m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                // Removing the last helper of any event kind, not only the last OnError helper,
                // releases the shared connection point.
                if(helperNum==1)
                {
                  Marshal.ReleaseComObject(m_ConnectionPoint);
                  m_ConnectionPoint=null;
                  m_aEventSinkHelpers=null;
                }
                break;
              }
            }
          }
        }
      }
    }
    #endregion
    #region OnPagePrinted Method

    /// <summary>
    /// Each page-printed handler gets its own advise connection through the shared connection
    /// point, created here if this is the first subscription.
    /// </summary>
    public void add_OnPagePrinted(_IMPEvents_OnPagePrintedEventHandler handler)
    {
      lock(this)
      {
        if(m_ConnectionPoint==null)
        {
          Init();
        }
        _IMPEvents_SinkHelper helper=new _IMPEvents_SinkHelper();
        int cookie=0;
        m_ConnectionPoint.Advise(helper, out cookie);
        helper.m_dwCookie=cookie;
        // The page number from each OnPagePrinted callback is passed to this delegate by the
        // helper.
        helper.m_OnPagePrintedDelegate=handler;
        m_aEventSinkHelpers.Add(helper);
      }
    }

    /// <summary>
    /// Unadvising happens only for a helper whose OnPagePrinted delegate equals the handler; a
    /// different delegate instance pointing at another target does not match.
    /// </summary>
    public void remove_OnPagePrinted(_IMPEvents_OnPagePrintedEventHandler handler)
    {
      lock(this)
      {
        if(m_aEventSinkHelpers!=null)
        {
          int helperNum=m_aEventSinkHelpers.Count;
          for(int i=0;i<helperNum;i++)
          {
            _IMPEvents_SinkHelper helper=(_IMPEvents_SinkHelper)m_aEventSinkHelpers[i];
            if(helper.m_OnPagePrintedDelegate!=null)
            {
              if(helper.m_OnPagePrintedDelegate.Equals(handler))
              {
                m_aEventSinkHelpers.RemoveAt(i);
                m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                if(helperNum==1)
                {
                  Marshal.ReleaseComObject(m_ConnectionPoint);
                  m_ConnectionPoint=null;
                  m_aEventSinkHelpers=null;
                }
                break;
              }
            }
          }
        }
      }
    }
    #endregion
    #region OnAllPagesPrinted Method

    /// <summary>
    /// Subscribes an OnAllPagesPrinted handler, which takes no arguments, through its own helper
    /// and cookie.
    /// </summary>
    public void add_OnAllPagesPrinted(_IMPEvents_OnAllPagesPrintedEventHandler handler)
    {
      lock(this)
      {
        if(m_ConnectionPoint==null)
        {
          Init();
        }
        _IMPEvents_SinkHelper helper=new _IMPEvents_SinkHelper();
        int cookie=0;
        m_ConnectionPoint.Advise(helper, out cookie);
        helper.m_dwCookie=cookie;
        helper.m_OnAllPagesPrintedDelegate=handler;
        m_aEventSinkHelpers.Add(helper);
      }
    }

    /// <summary>
    /// With the list null no search runs, so removing before any add or after the final remove is a
    /// no-op.
    /// </summary>
    public void remove_OnAllPagesPrinted(_IMPEvents_OnAllPagesPrintedEventHandler handler)
    {
      lock(this)
      {
        if(m_aEventSinkHelpers!=null)
        {
          int helperNum=m_aEventSinkHelpers.Count;
          for(int i=0;i<helperNum;i++)
          {
            _IMPEvents_SinkHelper helper=(_IMPEvents_SinkHelper)m_aEventSinkHelpers[i];
            if(helper.m_OnAllPagesPrintedDelegate!=null)
            {
              if(helper.m_OnAllPagesPrintedDelegate.Equals(handler))
              {
                m_aEventSinkHelpers.RemoveAt(i);
                m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                if(helperNum==1)
                {
                  Marshal.ReleaseComObject(m_ConnectionPoint);
                  m_ConnectionPoint=null;
                  m_aEventSinkHelpers=null;
                }
                break;
              }
            }
          }
        }
      }
    }
    #endregion
    #region OnProgress Method

    /// <summary>
    /// Subscribes an OnProgress handler, which the helper calls with the message string and integer
    /// value from each progress callback.
    /// </summary>
    public void add_OnProgress(_IMPEvents_OnProgressEventHandler handler)
    {
      lock(this)
      {
        if(m_ConnectionPoint==null)
        {
          Init();
        }
        _IMPEvents_SinkHelper helper=new _IMPEvents_SinkHelper();
        int cookie=0;
        m_ConnectionPoint.Advise(helper, out cookie);
        helper.m_dwCookie=cookie;
        helper.m_OnProgressDelegate=handler;
        m_aEventSinkHelpers.Add(helper);
      }
    }

    /// <summary>
    /// Scans helpers in subscription order, so when duplicates exist the earliest matching
    /// OnProgress subscription is removed first.
    /// </summary>
    public void remove_OnProgress(_IMPEvents_OnProgressEventHandler handler)
    {
      lock(this)
      {
        if(m_aEventSinkHelpers!=null)
        {
          int helperNum=m_aEventSinkHelpers.Count;
          for(int i=0;i<helperNum;i++)
          {
            _IMPEvents_SinkHelper helper=(_IMPEvents_SinkHelper)m_aEventSinkHelpers[i];
            if(helper.m_OnProgressDelegate!=null)
            {
              if(helper.m_OnProgressDelegate.Equals(handler))
              {
                m_aEventSinkHelpers.RemoveAt(i);
                m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                if(helperNum==1)
                {
                  Marshal.ReleaseComObject(m_ConnectionPoint);
                  m_ConnectionPoint=null;
                  m_aEventSinkHelpers=null;
                }
                break;
              }
            }
          }
        }
      }
    }
    #endregion
    #region OnPageReady Method

    /// <summary>
    /// Subscribes an OnPageReady handler, which receives the page number and path string from each
    /// callback.
    /// </summary>
    public void add_OnPageReady(_IMPEvents_OnPageReadyEventHandler handler)
    {
      lock(this)
      {
        if(m_ConnectionPoint==null)
        {
          Init();
        }
        _IMPEvents_SinkHelper helper=new _IMPEvents_SinkHelper();
        int cookie=0;
        m_ConnectionPoint.Advise(helper, out cookie);
        helper.m_dwCookie=cookie;
        helper.m_OnPageReadyDelegate=handler;
        m_aEventSinkHelpers.Add(helper);
      }
    }

    /// <summary>
    /// Removal mirrors the other events: first equal OnPageReady delegate wins, then the connection
    /// point is released if that helper was the last.
    /// </summary>
    public void remove_OnPageReady(_IMPEvents_OnPageReadyEventHandler handler)
    {
      lock(this)
      {
        if(m_aEventSinkHelpers!=null)
        {
          int helperNum=m_aEventSinkHelpers.Count;
          for(int i=0;i<helperNum;i++)
          {
            _IMPEvents_SinkHelper helper=(_IMPEvents_SinkHelper)m_aEventSinkHelpers[i];
            if(helper.m_OnPageReadyDelegate!=null)
            {
              if(helper.m_OnPageReadyDelegate.Equals(handler))
              {
                m_aEventSinkHelpers.RemoveAt(i);
                m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                if(helperNum==1)
                {
                  Marshal.ReleaseComObject(m_ConnectionPoint);
                  m_ConnectionPoint=null;
                  m_aEventSinkHelpers=null;
                }
                break;
              }
            }
          }
        }
      }
    }
    #endregion
    #region OnCancelJob Method

    /// <summary>
    /// Subscribes an OnCancelJob handler through its own helper; the call runs Init first if no
    /// connection point is currently held.
    /// </summary>
    public void add_OnCancelJob(_IMPEvents_OnCancelJobEventHandler handler)
    {
      lock(this)
      {
        if(m_ConnectionPoint==null)
        {
          Init();
        }
        _IMPEvents_SinkHelper helper=new _IMPEvents_SinkHelper();
        int cookie=0;
        m_ConnectionPoint.Advise(helper, out cookie);
        helper.m_dwCookie=cookie;
        helper.m_OnCancelJobDelegate=handler;
        m_aEventSinkHelpers.Add(helper);
      }
    }

    /// <summary>
    /// Helpers whose OnCancelJob delegate is null belong to other events and cannot match here.
    /// </summary>
    public void remove_OnCancelJob(_IMPEvents_OnCancelJobEventHandler handler)
    {
      lock(this)
      {
        if(m_aEventSinkHelpers!=null)
        {
          int helperNum=m_aEventSinkHelpers.Count;
          for(int i=0;i<helperNum;i++)
          {
            _IMPEvents_SinkHelper helper=(_IMPEvents_SinkHelper)m_aEventSinkHelpers[i];
            if(helper.m_OnCancelJobDelegate!=null)
            {
              if(helper.m_OnCancelJobDelegate.Equals(handler))
              {
                m_aEventSinkHelpers.RemoveAt(i);
                m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                if(helperNum==1)
                {
                  Marshal.ReleaseComObject(m_ConnectionPoint);
                  m_ConnectionPoint=null;
                  m_aEventSinkHelpers=null;
                }
                break;
              }
            }
          }
        }
      }
    }
    #endregion
    #region OnUnload Method

    /// <summary>
    /// Subscribes an OnUnload handler; like the other add_ methods it does not check whether the
    /// same handler is already registered.
    /// </summary>
    public void add_OnUnload(_IMPEvents_OnUnloadEventHandler handler)
    {
      lock(this)
      {
        if(m_ConnectionPoint==null)
        {
          Init();
        }
        _IMPEvents_SinkHelper helper=new _IMPEvents_SinkHelper();
        int cookie=0;
        m_ConnectionPoint.Advise(helper, out cookie);
        helper.m_dwCookie=cookie;
        helper.m_OnUnloadDelegate=handler;
        m_aEventSinkHelpers.Add(helper);
      }
    }

    /// <summary>
    /// After this removal the remaining helpers of other kinds keep their own cookies and stay
    /// advised.
    /// </summary>
    public void remove_OnUnload(_IMPEvents_OnUnloadEventHandler handler)
    {
      lock(this)
      {
        if(m_aEventSinkHelpers!=null)
        {
          int helperNum=m_aEventSinkHelpers.Count;
          for(int i=0;i<helperNum;i++)
          {
            _IMPEvents_SinkHelper helper=(_IMPEvents_SinkHelper)m_aEventSinkHelpers[i];
            if(helper.m_OnUnloadDelegate!=null)
            {
              if(helper.m_OnUnloadDelegate.Equals(handler))
              {
                m_aEventSinkHelpers.RemoveAt(i);
                m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                if(helperNum==1)
                {
                  Marshal.ReleaseComObject(m_ConnectionPoint);
                  m_ConnectionPoint=null;
                  m_aEventSinkHelpers=null;
                }
                break;
              }
            }
          }
        }
      }
    }
    #endregion
    #region OnProcessingEvent Method

    /// <summary>
    /// Subscribes an OnProcessingEvent handler, which is called with the integer event code from
    /// each callback.
    /// </summary>
    public void add_OnProcessingEvent(_IMPEvents_OnProcessingEventEventHandler handler)
    {
      lock(this)
      {
        if(m_ConnectionPoint==null)
        {
          Init();
        }
        _IMPEvents_SinkHelper helper=new _IMPEvents_SinkHelper();
        int cookie=0;
        m_ConnectionPoint.Advise(helper, out cookie);
        helper.m_dwCookie=cookie;
        helper.m_OnProcessingEventDelegate=handler;
        m_aEventSinkHelpers.Add(helper);
      }
    }

    /// <summary>
    /// Unsubscribes one OnProcessingEvent handler under the same lock that guards every add and
    /// remove on this instance.
    /// </summary>
    public void remove_OnProcessingEvent(_IMPEvents_OnProcessingEventEventHandler handler)
    {
      lock(this)
      {
        if(m_aEventSinkHelpers!=null)
        {
          int helperNum=m_aEventSinkHelpers.Count;
          for(int i=0;i<helperNum;i++)
          {
            _IMPEvents_SinkHelper helper=(_IMPEvents_SinkHelper)m_aEventSinkHelpers[i];
            if(helper.m_OnProcessingEventDelegate!=null)
            {
              if(helper.m_OnProcessingEventDelegate.Equals(handler))
              {
                m_aEventSinkHelpers.RemoveAt(i);
                m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                if(helperNum==1)
                {
                  Marshal.ReleaseComObject(m_ConnectionPoint);
                  m_ConnectionPoint=null;
                  m_aEventSinkHelpers=null;
                }
                break;
              }
            }
          }
        }
      }
    }
    #endregion
    #region OnAddRemovePrinter Method

    /// <summary>
    /// Subscribes an OnAddRemovePrinter handler, which receives the integer change value from each
    /// callback.
    /// </summary>
    public void add_OnAddRemovePrinter(_IMPEvents_OnAddRemovePrinterEventHandler handler)
    {
      lock(this)
      {
        if(m_ConnectionPoint==null)
        {
          Init();
        }
        _IMPEvents_SinkHelper helper=new _IMPEvents_SinkHelper();
        int cookie=0;
        m_ConnectionPoint.Advise(helper, out cookie);
        helper.m_dwCookie=cookie;
        helper.m_OnAddRemovePrinterDelegate=handler;
        m_aEventSinkHelpers.Add(helper);
      }
    }

    /// <summary>
    /// Releases the shared connection point as well when the matched OnAddRemovePrinter helper was
    /// the only helper left.
    /// </summary>
    public void remove_OnAddRemovePrinter(_IMPEvents_OnAddRemovePrinterEventHandler handler)
    {
      lock(this)
      {
        if(m_aEventSinkHelpers!=null)
        {
          int helperNum=m_aEventSinkHelpers.Count;
          for(int i=0;i<helperNum;i++)
          {
            _IMPEvents_SinkHelper helper=(_IMPEvents_SinkHelper)m_aEventSinkHelpers[i];
            if(helper.m_OnAddRemovePrinterDelegate!=null)
            {
              if(helper.m_OnAddRemovePrinterDelegate.Equals(handler))
              {
                m_aEventSinkHelpers.RemoveAt(i);
                m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                if(helperNum==1)
                {
                  Marshal.ReleaseComObject(m_ConnectionPoint);
                  m_ConnectionPoint=null;
                  m_aEventSinkHelpers=null;
                }
                break;
              }
            }
          }
        }
      }
    }
    #endregion
    #region OnSettingChanged Method

    /// <summary>
    /// Subscribes an OnSettingChanged handler, which receives the section, name and value of each
    /// changed setting.
    /// </summary>
    public void add_OnSettingChanged(_IMPEvents_OnSettingChangedEventHandler handler)
    {
      lock(this)
      {
        if(m_ConnectionPoint==null)
        {
          Init();
        }
        _IMPEvents_SinkHelper helper=new _IMPEvents_SinkHelper();
        int cookie=0;
        m_ConnectionPoint.Advise(helper, out cookie);
        helper.m_dwCookie=cookie;
        helper.m_OnSettingChangedDelegate=handler;
        m_aEventSinkHelpers.Add(helper);
      }
    }

    /// <summary>
    /// Removes the first helper whose OnSettingChanged delegate equals the handler.
    /// </summary>
    public void remove_OnSettingChanged(_IMPEvents_OnSettingChangedEventHandler handler)
    {
      lock(this)
      {
        if(m_aEventSinkHelpers!=null)
        {
          int helperNum=m_aEventSinkHelpers.Count;
          for(int i=0;i<helperNum;i++)
          {
            _IMPEvents_SinkHelper helper=(_IMPEvents_SinkHelper)m_aEventSinkHelpers[i];
            if(helper.m_OnSettingChangedDelegate!=null)
            {
              if(helper.m_OnSettingChangedDelegate.Equals(handler))
              {
                m_aEventSinkHelpers.RemoveAt(i);
                m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                if(helperNum==1)
                {
                  Marshal.ReleaseComObject(m_ConnectionPoint);
                  m_ConnectionPoint=null;
                  m_aEventSinkHelpers=null;
                }
                break;
              }
            }
          }
        }
      }
    }
    #endregion
    #region OnSettingChangeFailed Method

    /// <summary>
    /// Subscribes an OnSettingChangeFailed handler, which receives the section and name of the
    /// setting that failed.
    /// </summary>
    public void add_OnSettingChangeFailed(_IMPEvents_OnSettingChangeFailedEventHandler handler)
    {
      lock(this)
      {
        if(m_ConnectionPoint==null)
        {
          Init();
        }
        _IMPEvents_SinkHelper helper=new _IMPEvents_SinkHelper();
        int cookie=0;
        m_ConnectionPoint.Advise(helper, out cookie);
        helper.m_dwCookie=cookie;
        helper.m_OnSettingChangeFailedDelegate=handler;
        m_aEventSinkHelpers.Add(helper);
      }
    }

    /// <summary>
    /// Removal for the last event kind in this class follows the same first-match, release-on-last
    /// rule as all the others.
    /// </summary>
    public void remove_OnSettingChangeFailed(_IMPEvents_OnSettingChangeFailedEventHandler handler)
    {
      lock(this)
      {
        if(m_aEventSinkHelpers!=null)
        {
          int helperNum=m_aEventSinkHelpers.Count;
          for(int i=0;i<helperNum;i++)
          {
            _IMPEvents_SinkHelper helper=(_IMPEvents_SinkHelper)m_aEventSinkHelpers[i];
            if(helper.m_OnSettingChangeFailedDelegate!=null)
            {
              if(helper.m_OnSettingChangeFailedDelegate.Equals(handler))
              {
                m_aEventSinkHelpers.RemoveAt(i);
                m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                if(helperNum==1)
                {
                  Marshal.ReleaseComObject(m_ConnectionPoint);
                  m_ConnectionPoint=null;
                  m_aEventSinkHelpers=null;
                }
                break;
              }
            }
          }
        }
      }
    }
    #endregion
    /// <summary>
    /// Container given to the constructor, kept for the provider's lifetime so Init can find the
    /// connection point again after a full release.
    /// </summary>
    private IConnectionPointContainer m_ConnectionPointContainer;
    /// <summary>
    /// Sink helpers of every event kind in subscription order; null whenever m_ConnectionPoint is
    /// null, and set only by Init.
    /// </summary>
    private ArrayList m_aEventSinkHelpers;
    /// <summary>
    /// Connection point for the _IMPEvents interface, shared by all helpers; set by Init and
    /// released when the last helper is removed.
    /// </summary>
    private IConnectionPoint m_ConnectionPoint;
    #endregion

    #region Helper Methods

    /// <summary>
    /// Only stores the container; no connection point is looked up until the first add. The cast
    /// throws InvalidCastException if the object does not implement IConnectionPointContainer.
    /// </summary>
    public _IMPEvents_EventProvider(object container)
    {
      m_ConnectionPointContainer=(IConnectionPointContainer)container;
    }
    /// <summary>
    /// Called from the add_ methods, under the instance lock, whenever m_ConnectionPoint is null.
    /// </summary>
    private void Init()
    {
      // The interface ID requested from the container. If the container does not support it,
      // FindConnectionPoint throws and no connection point is stored.
      Guid iid=typeof(_IMPEvents).GUID;
      m_ConnectionPointContainer.FindConnectionPoint(ref iid, out m_ConnectionPoint);

      // The list is created only after FindConnectionPoint returns without throwing, so every
      // non-null list pairs with a connection point obtained here.
      m_aEventSinkHelpers=new ArrayList();
    }

    #endregion
    #region IDisposable Members

    /// <summary>
    /// Calls the class's Finalize logic directly instead of waiting for the garbage collector.
    /// </summary>
    public void Dispose()
    {
      Finalize();
      // Suppressing finalization after the direct call keeps that logic from running a second time
      // when the object is collected.
      GC.SuppressFinalize(this);
    }

    #endregion
  }
}
