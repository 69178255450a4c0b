using System;
using System.Runtime.InteropServices;

namespace PP_COM_Wrapper
{
    /// <summary>
    /// The coclass interface: what a caller holds when it creates the server object. It joins the
    /// method interface and the event interface.
    /// </summary>
    [ComImport, Guid("6AC017C2-B7B7-45B7-B05E-CF59D4915E93"), CoClass(typeof(PSoCProgrammerCOM_ObjectClass))]
    public interface PSoCProgrammerCOM_Object : IPSoCProgrammerCOM_Object, _IPSoCProgrammerCOM_ObjectEvents_Event
    {
    }

    /// <summary>
    /// The server's outgoing dispinterface: it raises Connected and Disconnected with the name of
    /// the probe that was plugged in or pulled out.
    /// </summary>
    [ComImport, Guid("B5A7B0C1-8F4E-4F7B-9D5E-2C1A6F3E8D90"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType((short)4096)]
    public interface _IPSoCProgrammerCOM_ObjectEvents
    {
        [DispId(1)]
        void Connected([In, MarshalAs(UnmanagedType.BStr)] string deviceName);
        [DispId(2)]
        void Disconnected([In, MarshalAs(UnmanagedType.BStr)] string deviceName);
    }

    public delegate void _IPSoCProgrammerCOM_ObjectEvents_ConnectedEventHandler(string deviceName);
    public delegate void _IPSoCProgrammerCOM_ObjectEvents_DisconnectedEventHandler(string deviceName);

    /// <summary>The managed face of the dispinterface: one .NET event per outgoing method.</summary>
    [ComVisible(false), TypeLibType((short)16)]
    public interface _IPSoCProgrammerCOM_ObjectEvents_Event
    {
        event _IPSoCProgrammerCOM_ObjectEvents_ConnectedEventHandler Connected;
        event _IPSoCProgrammerCOM_ObjectEvents_DisconnectedEventHandler Disconnected;
    }

    /// <summary>
    /// Filled by GetFamilyInfo. No caller reads a field of it, so its layout is not known here.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct CFamilyInfo
    {
    }

    /// <summary>
    /// Filled by GetDeviceInfo1. No caller reads a field of it, so its layout is not known here.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct CDeviceInfo
    {
    }
}
