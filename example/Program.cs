using System;
namespace MP_CORELib
{
  /// <summary>
  /// Listens to a print job that the engine (here its stand-in, stubs/) runs over the page images
  /// given as arguments, then reads the engine's images by index.
  /// </summary>
  internal static class Program
  {
    private static int Main(string[] args)
    {
      if(args.Length==0)
      {
        Console.WriteLine("usage: mono Example.exe PAGE_IMAGE...");
        return 1;
      }
      IntPtr pointer;
      object engine=EngineStub.Create(out pointer);
      _IMPEvents_Event events=EngineStub.GetEvents(engine);
      _IMPEvents_OnStartJobEventHandler onStartJob=()=>Console.WriteLine("OnStartJob");
      _IMPEvents_OnPageReadyEventHandler onPageReady=(page, path)=>Console.WriteLine("OnPageReady "+page+" "+path);
      _IMPEvents_OnPagePrintedEventHandler onPagePrinted=page=>Console.WriteLine("OnPagePrinted "+page);
      _IMPEvents_OnAllPagesPrintedEventHandler onAllPagesPrinted=()=>Console.WriteLine("OnAllPagesPrinted");
      events.OnStartJob+=onStartJob;
      events.OnPageReady+=onPageReady;
      events.OnPagePrinted+=onPagePrinted;
      events.OnAllPagesPrinted+=onAllPagesPrinted;

      // The job: OnStartJob; OnPageReady and OnPagePrinted for each page; OnAllPagesPrinted.
      EngineStub.engine_raise(pointer, 0, 0, null, null);
      for(int page=1;page<=args.Length;page++)
      {
        EngineStub.engine_raise(pointer, 5, page, args[page-1], null);
        EngineStub.engine_raise(pointer, 2, page, null, null);
      }
      EngineStub.engine_raise(pointer, 3, 0, null, null);

      IImageCollection images=(IImageCollection)engine;
      for(int i=0;i<args.Length;i++)
      {
        Console.WriteLine("image "+i+": "+images.Item(i));
      }

      events.OnStartJob-=onStartJob;
      events.OnPageReady-=onPageReady;
      events.OnPagePrinted-=onPagePrinted;
      events.OnAllPagesPrinted-=onAllPagesPrinted;
      ((IDisposable)events).Dispose();
      return 0;
    }
  }
}
