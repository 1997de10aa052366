/*
 * Declares a COM interface, fixed by its GUID, whose default Item member takes an integer index
 * and returns a BSTR marshaled as a .NET string.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace MP_CORELib
{
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [DefaultMember("Item")]
  [Guid("1B52F3DF-CEAE-4DFC-8954-F9C6A64D3137")]
  [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
  public interface IImageCollection
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return:MarshalAs(UnmanagedType.BStr)]
    string Item([In] int index);
  }
}
