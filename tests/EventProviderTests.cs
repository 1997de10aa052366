/*
 * Drives each event through the engine stub and the provider, then checks which handlers ran and
 * with what arguments. xUnit builds the class once per test, so every test gets its own engine and
 * starts with no connections. m_Engine and m_EngineObject refer to the same engine: events raised
 * through the pointer reach the handlers, and OnPageReady fills the images read through the
 * object.
 */
using System;
using System.Collections.Generic;
using Xunit;
namespace MP_CORELib
{
  /// <summary>
  /// Each job of the library, through the engine stand-in and the provider that _IMPEvents_Event
  /// names, as a program joins them.
  /// </summary>
  public class EventProviderTests
  {
    /// <summary>
    /// The raw pointer that engine_raise takes; m_EngineObject wraps the same engine for COM calls.
    /// </summary>
    private readonly IntPtr m_Engine;
    private readonly object m_EngineObject;
    private readonly _IMPEvents_Event m_Events;

    public EventProviderTests()
    {
      m_EngineObject=EngineStub.Create(out m_Engine);
      m_Events=EngineStub.GetEvents(m_EngineObject);
    }

    /// <summary>
    /// number fills the event's int argument and text1 and text2 fill its strings in order; for
    /// example, Raise(4, 50, "half") gives OnProgress message "half" and value 50.
    /// </summary>
    private void Raise(int eventNumber, int number=0, string text1=null, string text2=null)
    {
      EngineStub.engine_raise(m_Engine, eventNumber, number, text1, text2);
    }

    [Fact]
    public void EventsReachTheirHandlersWithTheirArguments()
    {
      List<string> calls=new List<string>();
      m_Events.OnStartJob+=()=>calls.Add("StartJob");
      m_Events.OnError+=(code, description)=>calls.Add("Error "+code+" "+description);
      m_Events.OnPagePrinted+=page=>calls.Add("PagePrinted "+page);
      m_Events.OnAllPagesPrinted+=()=>calls.Add("AllPagesPrinted");
      m_Events.OnProgress+=(message, value)=>calls.Add("Progress "+message+" "+value);
      m_Events.OnPageReady+=(page, path)=>calls.Add("PageReady "+page+" "+path);
      m_Events.OnCancelJob+=()=>calls.Add("CancelJob");
      m_Events.OnUnload+=()=>calls.Add("Unload");
      m_Events.OnProcessingEvent+=eventCode=>calls.Add("ProcessingEvent "+eventCode);
      m_Events.OnAddRemovePrinter+=change=>calls.Add("AddRemovePrinter "+change);
      m_Events.OnSettingChanged+=(section, name, value)=>calls.Add("SettingChanged "+section+" "+name+" "+(int)value);
      m_Events.OnSettingChangeFailed+=(section, name)=>calls.Add("SettingChangeFailed "+section+" "+name);

      Raise(0);
      Raise(1, 7, "paper jam");
      Raise(2, 3);
      Raise(3);
      Raise(4, 50, "half");
      Raise(5, 2, "page2.png");
      Raise(6);
      Raise(7);
      Raise(8, 9);
      Raise(9, -1);
      Raise(10, 300, "print", "dpi");
      Raise(11, 0, "print", "tray");

      Assert.Equal(new[] { "StartJob", "Error 7 paper jam", "PagePrinted 3", "AllPagesPrinted", "Progress half 50",
        "PageReady 2 page2.png", "CancelJob", "Unload", "ProcessingEvent 9", "AddRemovePrinter -1",
        "SettingChanged print dpi 300", "SettingChangeFailed print tray" }, calls);
    }

    [Fact]
    public void RemovingAHandlerDropsOnlyItsConnection()
    {
      int started=0, errors=0;
      _IMPEvents_OnStartJobEventHandler onStartJob=()=>started++;
      _IMPEvents_OnStartJobEventHandler neverAdded=()=>started+=100;
      _IMPEvents_OnErrorEventHandler onError=(code, description)=>errors++;

      // Removing a delegate that was never added changes nothing, both before and after the first
      // add.
      m_Events.OnStartJob-=neverAdded;
      m_Events.OnStartJob+=onStartJob;
      // Adding the same delegate twice makes two connections, so one start raises it twice and
      // started goes from 0 to 2.
      m_Events.OnStartJob+=onStartJob;
      m_Events.OnStartJob-=neverAdded;
      Raise(0);
      Assert.Equal(2, started);

      // One removal drops only one of the two connections, so the next start takes started from 2
      // to 3.
      m_Events.OnStartJob-=onStartJob;
      Raise(0);
      Assert.Equal(3, started);

      m_Events.OnError+=onError;
      // This drops the last start connection while onError stays connected: started stays 3 and
      // the error still counts.
      m_Events.OnStartJob-=onStartJob;
      Raise(0);
      Raise(1, 1, "error");
      Assert.Equal(3, started);
      Assert.Equal(1, errors);

      m_Events.OnError-=onError;
      Raise(1, 1, "error");
      Assert.Equal(1, errors);

      // An add works again after every start connection is gone: started goes from 3 to 4.
      m_Events.OnStartJob+=onStartJob;
      Raise(0);
      Assert.Equal(4, started);
    }

    [Fact]
    public void DisposeDropsEveryConnection()
    {
      int called=0;
      m_Events.OnStartJob+=()=>called++;
      m_Events.OnError+=(code, description)=>called++;
      m_Events.OnPageReady+=(page, path)=>called++;

      ((IDisposable)m_Events).Dispose();
      Raise(0);
      Raise(1, 1, "error");
      Raise(5, 1, "page1.png");
      Assert.Equal(0, called);

      // After Dispose, a new add connects again, so the provider is still usable.
      m_Events.OnStartJob+=()=>called++;
      Raise(0);
      Assert.Equal(1, called);
    }

    [Fact]
    public void ImagesAreReadByIndex()
    {
      // The engine object serves IImageCollection itself. Item is zero-based, so the path raised
      // for page 1 is read at index 0.
      IImageCollection images=(IImageCollection)m_EngineObject;
      Raise(5, 1, "page1.png");
      Raise(5, 2, "page2.png");

      Assert.Equal("page1.png", images.Item(0));
      Assert.Equal("page2.png", images.Item(1));
      // With two images stored, index 2 throws ArgumentException.
      Assert.Throws<ArgumentException>(()=>images.Item(2));
    }
  }
}
