/*
 * Declares the managed view of a dual COM interface for a device-programming server, so C# code
 * can call its methods through runtime callable wrappers. No member has a managed body: each one
 * is a runtime-supplied stub that marshals its arguments across to the COM object and converts the
 * results back. Inputs are ints, uints, bytes, bools, BSTR strings or VARIANT objects. Almost
 * every method returns a status int and writes error text into a trailing BSTR out parameter. Many
 * methods take no port, file or bank argument. They act on state the same COM instance already
 * holds from earlier calls, such as an opened port, a selected bank or a loaded hex image.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace PP_COM_Wrapper
{
    /// <summary>
    /// This Guid is the interface id. Casting a COM wrapper to this interface sends QueryInterface
    /// with this exact value, so changing it makes every cast fail with InvalidCastException. The
    /// flag value passed to TypeLibType combines the dual, non-extensible and dispatchable bits of
    /// TypeLibTypeFlags. ComImport tells the runtime that the type's layout comes from COM, so no
    /// managed class may supply the method bodies.
    /// </summary>
    [Guid("6AC017C2-B7B7-45B7-B05E-CF59D4915E93")]
    [TypeLibType(4288)]
    [ComImport]
    public interface IPSoCProgrammerCOM_Object
    {
        /// <summary>
        /// InternalCall with the Runtime code type means the CLR itself generates the call stub.
        /// PreserveSig is not set, so the native method returns an HRESULT that the runtime checks:
        /// a failure HRESULT surfaces as a COMException, and the managed int is the native method's
        /// final retval out parameter. As a dual interface, early-bound calls use declaration order
        /// after IUnknown's three slots and IDispatch's four, so Acquire occupies vtable slot 7 and
        /// AcquireChip slot 8. Reordering, inserting or deleting members shifts every later slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1)]
        int Acquire([MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// DispId values are what late-bound IDispatch callers use to name a method, while
        /// early-bound callers use the slot position. Both must stay matched to the server's type
        /// library for the same method to be reached either way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2)]
        int AcquireChip([MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// delay is passed by value as a 32-bit int. Its unit is defined by the server, not by this
        /// declaration.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3)]
        int AcquireChipWithDelay([In] int delay, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// mode goes in as a BSTR and GetAcquireMode returns a BSTR, so the setting round-trips as
        /// text. Any value GetAcquireMode reports can be handed back to SetAcquireMode as is.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(4)]
        int SetAcquireMode([In][MarshalAs(UnmanagedType.BStr)] string mode, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// Two BSTR out parameters come back here: mode first, then strError. Each is converted to
        /// a managed string independently.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(5)]
        int GetAcquireMode([MarshalAs(UnmanagedType.BStr), Out] out string mode, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// UnmanagedType.Struct on an out object means the server fills a VARIANT. The runtime
        /// converts whatever VARIANT type it holds into a managed object, so the caller must test
        /// or cast the result before use. The same rule applies to every out object below.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(6)]
        int GetPorts([MarshalAs(UnmanagedType.Struct), Out] out object ports, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// ReleaseChip takes no device argument, so it acts on whatever chip the same COM instance
        /// acquired earlier.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(7)]
        int ReleaseChip([MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// port is a BSTR naming the port to open. The open port is then held by this COM instance,
        /// which is why ClosePort, IsPortOpen and GetOpenedPort take no port argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(8)]
        int OpenPort([In][MarshalAs(UnmanagedType.BStr)] string port, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// siliconID comes back as a VARIANT, so its managed type depends on what the server stores
        /// in it. The same object can be passed back through the in VARIANT of GetDeviceMatchedList
        /// or GetDeviceListBySiliconID.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(9)]
        int GetSiliconId([MarshalAs(UnmanagedType.Struct), Out] out object siliconID, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// ClosePort has no port parameter: it closes whatever port this instance opened through
        /// OpenPort.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(10)]
        int ClosePort([MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// isOpen is a plain out int rather than a bool, so the caller compares it against zero. No
        /// bool marshaling is involved.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(11)]
        int IsPortOpen(out int isOpen, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// This method takes only a process id and has no strError parameter. The int retval is the
        /// only result a caller receives beyond a COMException raised by a failure HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(12)]
        int _StartSelfTerminator([In] int clientProcessID);

        /// <summary>
        /// versionString and strError are separate BSTR outs, whereas Version further down returns
        /// its text directly as the retval.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(13)]
        int GetProgrammerVersion([MarshalAs(UnmanagedType.BStr), Out] out string versionString, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// The voltage is passed as text, not as a number, and GetPowerVoltage returns it the same
        /// way. Numeric readings come only from GetPower1 and GetPower2, through out ints.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(14)]
        int SetPowerVoltage([In][MarshalAs(UnmanagedType.BStr)] string voltage, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// PowerOn and PowerOff take no voltage. GetPower, GetPower1 and GetPower2 read state back
        /// from the same instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(15)]
        int PowerOn([MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(16)]
        int PowerOff([MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// GetPower, GetPower1 and GetPower2 share the power out parameter and add one and then two
        /// voltage outs. A caller chooses the overload by how many readings it needs, and every out
        /// must be supplied, using discards if unwanted.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(17)]
        int GetPower(out int power, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// caps is an out VARIANT filled with the capabilities of the currently opened port.
        /// GetProgrammerCapsByName returns the same kind of VARIANT for a port named by the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(18)]
        int GetProgrammerCapabilities([MarshalAs(UnmanagedType.Struct), Out] out object caps, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// ReadHexFile loads a file into this COM instance and reports imageSize through an out
        /// int. The ReadHex methods that follow take no filename and work from that loaded image.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(19)]
        int ReadHexFile([In][MarshalAs(UnmanagedType.BStr)] string filename, out int imageSize, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// addr and size are signed 32-bit ints. An address at or above 0x80000000 must be passed
        /// as its unchecked int form, so 0x80000000 becomes -2147483648. The data arrives as a
        /// VARIANT the caller must cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(20)]
        int ReadHexData([In] int addr, [In] int size, [MarshalAs(UnmanagedType.Struct), Out] out object data, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// This method has the same signature shape as ReadHexData but reads the protection section
        /// of the loaded image instead of its data.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(21)]
        int ReadHexProtection([In] int addr, [In] int size, [MarshalAs(UnmanagedType.Struct), Out] out object data, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// The checksum comes back as ushort, so a 16-bit all-ones value reads as 65535.
        /// ReadHexChecksum_ returns the same value as short, where it reads as -1, and casting
        /// either one to the other's type recovers the matching value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(22)]
        int ReadHexChecksum(out ushort checksum, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// calibrateIndex is passed by value. Its valid range is decided by the server.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(23)]
        int Calibrate([In] int calibrateIndex, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// EraseAll, ProtectAll and VerifyProtect take no target argument, so they apply to the
        /// chip held by this instance. The PSoC3_, PSoC4_, PSoC6_ and FM0_ methods further down
        /// provide separately named variants.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(24)]
        int EraseAll([MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(25)]
        int ProtectAll([MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// bankID selects one bank, whereas ProtectAll covers every bank at once.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(26)]
        int Protect([In] int bankID, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(27)]
        int VerifyProtect([MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// Three int outs describe the flash layout, and they are written in the order blockSize,
        /// banks, blocksPerBank. Passing variables in a different order silently swaps the values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(28)]
        int GetFlashCharacteristics(out int blockSize, out int banks, out int blocksPerBank, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// The method name is lower-case checksum, and its out parameter has the same name. In C#
        /// this is legal because the parameter and the method live in different scopes. The ushort
        /// result behaves as described for ReadHexChecksum.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(29)]
        int checksum([In] int blockID, out ushort checksum, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// CheckSum1 takes blockID before bank, whereas ReadBlock1, WriteBlock1 and VerifyBlock1
        /// take bank first. Arguments must be matched by name, not by habit.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(30)]
        int CheckSum1([In] int blockID, [In] int bank, out ushort checksum, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// SetBank stores a bank on this instance. The overloads without a bank parameter, such as
        /// EraseBlock, ReadBlock and WriteBlock, then act within it, while the numbered overloads
        /// name the bank explicitly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(31)]
        int SetBank([In] int bank, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// sscResult is a separate out int from the retval, so one call yields two status values
        /// plus strError. Callers must read all three to learn the outcome.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(32)]
        int EraseBlock([In] int blockID, out int sscResult, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// EraseBlock1 orders its arguments blockID then bank, the same order as CheckSum1.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(33)]
        int EraseBlock1([In] int blockID, [In] int bank, out int sscResult, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// ReadBlock returns the block as an out VARIANT, along with sscResult and strError.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(34)]
        int ReadBlock([In] int blockID, [MarshalAs(UnmanagedType.Struct), Out] out object data, out int sscResult, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// ReadBlock1 takes bank before blockID. Swapping the two ints compiles cleanly but reads a
        /// different block.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(35)]
        int ReadBlock1([In] int bank, [In] int blockID, [MarshalAs(UnmanagedType.Struct), Out] out object data, out int sscResult, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// block is an in VARIANT. A managed byte array passed here is marshaled as a SAFEARRAY
        /// inside the VARIANT, and the server reads it during the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(36)]
        int WriteBlock([In] int blockID, [MarshalAs(UnmanagedType.Struct), In] object block, out int sscResult, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// WriteBlock1 follows the same bank-then-blockID order as ReadBlock1.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(37)]
        int WriteBlock1([In] int bank, [In] int blockID, [MarshalAs(UnmanagedType.Struct), In] object block, out int sscResult, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// hexBlockID indexes the hex image this instance loaded, while flashBlockID indexes the
        /// chip, so the source and destination block numbers can differ.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(38)]
        int WriteBlockFromHex([In] int hexBlockID, [In] int flashBlockID, out int sscResult, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// WriteBlockFromHex1 inserts bank between the hex block and the flash block.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(39)]
        int WriteBlockFromHex1([In] int hexBlockID, [In] int bank, [In] int flashBlockID, out int sscResult, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// Besides the table VARIANT, the server writes an XA out int and an sscResult. All of them
        /// must be supplied by the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(40)]
        int TableRead([In] int tableID, out int XA, [MarshalAs(UnmanagedType.Struct), Out] out object table, out int sscResult, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// verResult is an out int separate from the retval, so a call can complete without error
        /// while still reporting a mismatch in verResult.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(41)]
        int VerifyBlock([In] int blockID, [MarshalAs(UnmanagedType.Struct), In] object block, out int verResult, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// VerifyBlock1 takes bank first, like ReadBlock1 and WriteBlock1.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(42)]
        int VerifyBlock1([In] int bank, [In] int blockID, [MarshalAs(UnmanagedType.Struct), In] object block, out int verResult, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// VerifyBlockFromHex names only the hex block, so the flash block it compares against is
        /// chosen by the server.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(43)]
        int VerifyBlockFromHex([In] int hexBlockID, out int verResult, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// Version has no strError. Its string is the converted BSTR retval, and a failure can only
        /// surface as a COMException.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(44)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Version();

        /// <summary>
        /// ReadIO and WriteIO exchange data as VARIANTs. The DAP_ReadIO and PSoC3_ReadIO methods
        /// move one int per call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(45)]
        int ReadIO([In] int addr, [In] int size, [MarshalAs(UnmanagedType.Struct), Out] out object data, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// WriteIO takes no size; the amount written is taken from the data VARIANT itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(46)]
        int WriteIO([In] int addr, [MarshalAs(UnmanagedType.Struct), In] object data, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// ReadRAM and WriteRAM mirror ReadIO and WriteIO in shape, with addr and size as signed
        /// 32-bit ints.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(47)]
        int ReadRAM([In] int addr, [In] int size, [MarshalAs(UnmanagedType.Struct), Out] out object data, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(48)]
        int WriteRAM([In] int addr, [MarshalAs(UnmanagedType.Struct), In] object data, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// number is passed by value, and the server defines its meaning.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(49)]
        int TestClock([In] int number, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// arguments is one BSTR. Any structure inside the text is parsed by the server, not
        /// checked here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(52)]
        int UpdateProgrammer([In][MarshalAs(UnmanagedType.BStr)] string arguments, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// UpdateProgrammer1 adds a cmd int and returns blockNo as an out int. A caller can
        /// therefore drive the update step by step and read progress from blockNo.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(53)]
        int UpdateProgrammer1([In] int cmd, [In][MarshalAs(UnmanagedType.BStr)] string arguments, out int blockNo, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// familyList comes back as a VARIANT. An entry taken from it can be passed as the family
        /// BSTR of GetDeviceList or the familyName of GetFamilyInfo.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(54)]
        int GetFamilyList([MarshalAs(UnmanagedType.Struct), Out] out object familyList, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// family filters the device list. The result is again a VARIANT the caller must cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(55)]
        int GetDeviceList([In][MarshalAs(UnmanagedType.BStr)] string family, [MarshalAs(UnmanagedType.Struct), Out] out object deviceList, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// ReadProtection returns per-bank protection as a VARIANT plus sscResult.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(56)]
        int ReadProtection([In] int bank, [MarshalAs(UnmanagedType.Struct), Out] out object block, out int sscResult, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// Both paths are BSTRs. The server opens scriptFile and reportFile itself, so relative
        /// paths are resolved against the server's working directory, not this process's.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(57)]
        int RunFile([In][MarshalAs(UnmanagedType.BStr)] string scriptFile, [In][MarshalAs(UnmanagedType.BStr)] string reportFile, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// cmd is a single BSTR passed to the server's console. Only strError and the retval come
        /// back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(58)]
        int RunConsole([In][MarshalAs(UnmanagedType.BStr)] string cmd, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// siliconID is an in VARIANT, so the object returned by GetSiliconId can be passed
        /// straight back without conversion.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(59)]
        int GetDeviceMatchedList([In][MarshalAs(UnmanagedType.Struct)] object siliconID, [MarshalAs(UnmanagedType.Struct), Out] out object deviceList, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// This overload returns seven separate outs besides strError. GetDeviceInfo1 returns the
        /// same kind of information as one CDeviceInfo, which is marshaled according to that type's
        /// own declaration.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(60)]
        int GetDeviceInfo([In][MarshalAs(UnmanagedType.BStr)] string devNameDisp, [MarshalAs(UnmanagedType.BStr), Out] out string family, out int familyCode, out int pins, out int flashSize, out int acquireModes, [MarshalAs(UnmanagedType.Struct), Out] out object siliconIDs, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// WriteHexFile saves the hex image held by this instance to filename.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(61)]
        int WriteHexFile([In][MarshalAs(UnmanagedType.BStr)] string filename, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// WriteHexData and WriteHexProtection patch the held hex image at a signed int address.
        /// HEX_WriteData and HEX_WriteProtection further down have the same shape under separate
        /// DispIds.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(62)]
        int WriteHexData([In] int address, [MarshalAs(UnmanagedType.Struct), In] object block, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(63)]
        int WriteHexProtection([In] int address, [MarshalAs(UnmanagedType.Struct), In] object block, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// familyID is an int, while the family methods take names as BSTRs. The caller has to map
        /// one to the other.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(64)]
        int SetChipType([In] int familyID, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// familyInfo is an out parameter of type CFamilyInfo with no MarshalAs, so its native form
        /// follows how that type is declared.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(65)]
        int GetFamilyInfo([In][MarshalAs(UnmanagedType.BStr)] string familyName, out CFamilyInfo familyInfo, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(66)]
        int GetDeviceInfo1([In][MarshalAs(UnmanagedType.BStr)] string devNameDisp, out CDeviceInfo deviceInfo, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(67)]
        int GetPowerVoltage([MarshalAs(UnmanagedType.BStr), Out] out string voltage, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// GetPower1 returns power and voltage as ints in that order, and GetPower2 adds a second
        /// voltage.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(68)]
        int GetPower1(out int power, out int voltage, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// protocol is an enumInterfaces value. Enums cross COM interop as their underlying
        /// integer, so the server sees only the number.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(69)]
        int SetProtocol([In] enumInterfaces protocol, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(70)]
        int SetProtocolConnector([In] int connector, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// SetProtocolClock and PSoC3_SetProtocolClock both take enumFrequencies but carry
        /// different DispIds, so they are distinct server entry points.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(71)]
        int SetProtocolClock([In] enumFrequencies clock, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// portName lets the caller query capabilities without opening the port, unlike
        /// GetProgrammerCapabilities.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(72)]
        int GetProgrammerCapsByName([In][MarshalAs(UnmanagedType.BStr)] string portName, [MarshalAs(UnmanagedType.Struct), Out] out object caps, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// ledNo and ledState are plain ints whose values the server interprets.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(73)]
        int ProgrammerLedState([In] int ledNo, [In] int ledState, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// The enumerated devices come back in one VARIANT. Its managed type depends on what the
        /// server stores.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(74)]
        int JTAG_EnumerateDevices([MarshalAs(UnmanagedType.Struct), Out] out object devices, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(75)]
        int SetAutoReset([In] int mode, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// Every out must be given a variable even when unused. Discards work, for example out _,
        /// out var v1, out _.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(76)]
        int GetPower2(out int power, out int voltage1, out int voltage2, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// CheckSum_ and CheckSum1_ repeat checksum and CheckSum1 with a signed short out. A value
        /// of 0x8000 reads as -32768 here and 32768 through the ushort versions.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(77)]
        int CheckSum_([In] int blockID, out short checksum, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(78)]
        int CheckSum1_([In] int blockID, [In] int bank, out short checksum, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// This is the signed twin of ReadHexChecksum; the bits are the same and only the managed
        /// interpretation differs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(79)]
        int ReadHexChecksum_(out short checksum, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(80)]
        int GetProgrammerRevID(out int revID, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// polarity and duration go by value; the duration unit belongs to the server.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(81)]
        int ToggleReset([In] int polarity, [In] int duration, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// selectedDevice is a byte, so values above 255 cannot be passed. Ir is an in VARIANT
        /// carrying chain data.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(82)]
        int JTAG_SetChainConfig([In] byte selectedDevice, [MarshalAs(UnmanagedType.Struct), In] object Ir, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(83)]
        int JTAG_SetIR([In] int Ir, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// drSize is passed alongside drIn, so the bit count is stated explicitly rather than
        /// inferred from the buffer. drOut receives the shifted-out data as a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(84)]
        int JTAG_ShiftDR([In] int drSize, [MarshalAs(UnmanagedType.Struct), In] object drIn, [MarshalAs(UnmanagedType.Struct), Out] out object drOut, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// JTAG_ShiftIR mirrors JTAG_ShiftDR with irSize, irIn and irOut.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(85)]
        int JTAG_ShiftIR([In] int irSize, [MarshalAs(UnmanagedType.Struct), In] object irIn, [MarshalAs(UnmanagedType.Struct), Out] out object irOut, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// ignoreRevisionID is a byte, not a bool, so the caller passes 0 or a nonzero value
        /// explicitly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(90)]
        int GetDeviceListBySiliconID([In][MarshalAs(UnmanagedType.Struct)] object siliconID, [In] byte ignoreRevisionID, [MarshalAs(UnmanagedType.Struct), Out] out object deviceList, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// compatible is a bool with no MarshalAs. In COM interop it defaults to a VARIANT_BOOL,
        /// which the runtime maps to true or false.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(91)]
        int HEX_CompatibleWithSupersetPart([In] enumChipIDType idType, [MarshalAs(UnmanagedType.Struct), In] object hexID, [MarshalAs(UnmanagedType.Struct), In] object chipID, out bool compatible, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// From DispId 501 the PSoC3_ methods form their own id range. The ranges continue at 600,
        /// 1000, 1100, 1200, 2010 and 3010, each roughly following one name prefix.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(501)]
        int PSoC3_SetJtagChainConfig([In] byte selectedDevice, [MarshalAs(UnmanagedType.Struct), In] object IrDr, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(502)]
        int PSoC3_SetProtocolClock([In] enumFrequencies clock, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// arrayGroup carries a ComAliasName naming the enum's type-library alias. This affects
        /// only how tools describe the parameter, not how it is marshaled.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(503)]
        int PSoC3_GetSonosArrays([In][ComAliasName("PP_COM_Wrapper.enumSonosArrays")] enumSonosArrays arrayGroup, [MarshalAs(UnmanagedType.Struct), Out] out object arrays, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// Three geometry outs come back in the order rowSize, rowsPerArray, eccPresence.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(504)]
        int PSoC3_GetFlashArrayInfo([In] int arrayID, out int rowSize, out int rowsPerArray, out int eccPresence, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// PSoC3_WriteIO and PSoC3_ReadIO move a single int at baseAddr, unlike WriteIO and ReadIO,
        /// which exchange VARIANT buffers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(505)]
        int PSoC3_WriteIO([In] int baseAddr, [In] int data, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(506)]
        int PSoC3_ReadIO([In] int baseAddr, out int data, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// PollIO compares against expectedData, while PollIO1 takes expectedMask. Both carry a
        /// timeOut whose unit the server defines.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(507)]
        int PSoC3_PollIO([In] int baseAddr, [In] int expectedData, [In] int timeOut, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(508)]
        int PSoC3_PollIO1([In] int baseAddr, [In] int expectedMask, [In] int timeOut, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(509)]
        int PSoC3_EraseAll([MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// data is an in VARIANT written to the array identified by arrayID.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(510)]
        int PSoC3_WriteNvlArray([In] int arrayID, [MarshalAs(UnmanagedType.Struct), In] object data, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// PSoC3_GetJtagID reads the id from the chip, while PSoC3_ReadHexJtagID below reads it
        /// from the loaded hex image. Comparing the two VARIANTs is up to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(511)]
        int PSoC3_GetJtagID([MarshalAs(UnmanagedType.Struct), Out] out object jtagID, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// Five int outs report section sizes in the fixed order flash, config, eeprom, nvlUser,
        /// nvlWo. HEX_ReadImageSizes returns the same five under another DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(512)]
        int PSoC3_ReadHexImageSizes(out int flashSize, out int configSize, out int eepromSize, out int nvlUserSize, out int nvlWoSize, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(513)]
        int PSoC3_ReadHexJtagID([MarshalAs(UnmanagedType.Struct), Out] out object jtagID, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// The PSoC3_ReadHex section readers share one shape: a signed int address and size in, a
        /// VARIANT out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(514)]
        int PSoC3_ReadHexNvlCustom([In] int addr, [In] int size, [MarshalAs(UnmanagedType.Struct), Out] out object data, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(515)]
        int PSoC3_ReadHexNvlWo([In] int address, [In] int size, [MarshalAs(UnmanagedType.Struct), Out] out object data, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(516)]
        int PSoC3_ReadHexEEPROM([In] int addr, [In] int size, [MarshalAs(UnmanagedType.Struct), Out] out object data, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(517)]
        int PSoC3_ReadHexConfig([In] int addr, [In] int size, [MarshalAs(UnmanagedType.Struct), Out] out object data, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// PSoC3_ReadNvlArray reads an array from the chip by arrayID, whereas the ReadHex methods
        /// above read from the loaded image.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(518)]
        int PSoC3_ReadNvlArray([In] int arrayID, [MarshalAs(UnmanagedType.Struct), Out] out object data, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(519)]
        int PSoC3_GetEccStatus(out int status, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// PSoC3_ProgramRow, PSoC3_WriteRow and PSoC3_ProgramRowFast are three separate entry
        /// points. Only ProgramRowFast takes an eccOption instead of a data VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(520)]
        int PSoC3_ProgramRow([In] int arrayID, [In] int rowID, [MarshalAs(UnmanagedType.Struct), In] object data, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// eccSpace is an int flag passed by value, and its values are read by the server.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(521)]
        int PSoC3_ReadRow([In] int arrayID, [In] int rowID, [In] int eccSpace, [MarshalAs(UnmanagedType.Struct), Out] out object data, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// PSoC3_ProtectArray takes protection data per arrayID, whereas PSoC3_ProtectAll applies
        /// to every array.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(522)]
        int PSoC3_ProtectArray([In] int arrayID, [MarshalAs(UnmanagedType.Struct), In] object data, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(523)]
        int PSoC3_ProtectAll([MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(524)]
        int PSoC3_ReadProtection([In] int arrayID, [MarshalAs(UnmanagedType.Struct), Out] out object data, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(525)]
        int PSoC3_VerifyProtect([MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// startRowID and noOfRows define a span; for example, 10 and 4 cover rows 10 through 13.
        /// The checksum is a uint here, while PSoC3_CheckSum_ returns the same bits as an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(526)]
        int PSoC3_CheckSum([In] int arrayID, [In] int startRowID, [In] int noOfRows, out uint checksum, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// ProgramRowFromHex and VerifyRowFromHex take the same arrayID, rowID and eccOption
        /// triple. The verify call also writes verResult.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(527)]
        int PSoC3_ProgramRowFromHex([In] int arrayID, [In] int rowID, [In] int eccOption, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(528)]
        int PSoC3_VerifyRowFromHex([In] int arrayID, [In] int rowID, [In] int eccOption, out int verResult, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(529)]
        int PSoC3_WriteRow([In] int arrayID, [In] int rowID, [MarshalAs(UnmanagedType.Struct), In] object data, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// PSoC3_AcquireChip, PSoC3_Acquire and PSoC3_InitChip are separate entry points with
        /// identical signatures. The compiler cannot catch a call to the wrong one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(530)]
        int PSoC3_AcquireChip([MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(531)]
        int PSoC3_ReleaseChip([MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// transferMode is a plain int whose values the server interprets.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(532)]
        int PSoC3_DebugPortConfig([In] int transferMode, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(533)]
        int PSoC3_ProgramRowFast([In] int arrayID, [In] int rowID, [In] int eccOption, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(534)]
        int PSoC3_Acquire([MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// extra is a VARIANT whose contents are defined by the server.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(535)]
        int PSoC3_ReadHexExtra([MarshalAs(UnmanagedType.Struct), Out] out object extra, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(536)]
        int PSoC3_InitChip([MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(537)]
        int PSoC3_EraseRow([In] int arrayID, [In] int rowID, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// This signed variant returns the checksum as int, so 0x80000000 reads as -2147483648
        /// instead of the 2147483648 that PSoC3_CheckSum reports.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(538)]
        int PSoC3_CheckSum_([In] int arrayID, [In] int startRowID, [In] int noOfRows, out int checksum, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// PSoC3_GetEepromArrayInfo returns two geometry outs, without the ECC flag that
        /// PSoC3_GetFlashArrayInfo adds.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(539)]
        int PSoC3_GetEepromArrayInfo([In] int arrayID, out int rowSize, out int rowsPerArray, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(540)]
        int PSoC3_EraseSector([In] int arrayID, [In] int sectorID, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// HEX_ReadChipProtection and HEX_WriteChipProtection exchange chip protection with the
        /// loaded hex image as VARIANTs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(600)]
        int HEX_ReadChipProtection([MarshalAs(UnmanagedType.Struct), Out] out object data, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// The PSoC4_ row methods address rows by rowID alone, with no arrayID, unlike the PSoC3_
        /// methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(601)]
        int PSoC4_WriteRow([In] int rowID, [MarshalAs(UnmanagedType.Struct), In] object data, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(602)]
        int PSoC4_ProgramRow([In] int rowID, [MarshalAs(UnmanagedType.Struct), In] object data, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(603)]
        int PSoC4_EraseAll([MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(604)]
        int PSoC4_CheckSum([In] int rowID, out int checksum, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// flashProtect and chipProtect are two separate in VARIANTs. PSoC4_ReadProtection returns
        /// the same pair as outs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(605)]
        int PSoC4_WriteProtection([In][MarshalAs(UnmanagedType.Struct)] object flashProtect, [In][MarshalAs(UnmanagedType.Struct)] object chipProtect, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(606)]
        int PSoC4_ReadRow([In] int rowID, [MarshalAs(UnmanagedType.Struct), Out] out object data, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(608)]
        int PSoC4_ReadProtection([MarshalAs(UnmanagedType.Struct), Out] out object flashProtect, [MarshalAs(UnmanagedType.Struct), Out] out object chipProtect, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(609)]
        int PSoC4_ProtectAll([MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(610)]
        int PSoC4_VerifyProtect([MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// PSoC4_GetFlashInfo returns rowsPerFlash then rowSize, which is the reverse of the PSoC3_
        /// array-info order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(611)]
        int PSoC4_GetFlashInfo(out int rowsPerFlash, out int rowSize, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(612)]
        int PSoC4_ProgramRowFromHex([In] int rowID, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// verResult is separate from the retval, as with the other verify methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(613)]
        int PSoC4_VerifyRowFromHex([In] int rowID, out int verResult, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// PSoC4_WriteNvl and PSoC4_ReadNvl carry the whole area in one VARIANT, with no address or
        /// size.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(614)]
        int PSoC4_WriteNvl([In][MarshalAs(UnmanagedType.Struct)] object data, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(615)]
        int PSoC4_ReadNvl([MarshalAs(UnmanagedType.Struct), Out] out object data, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// PSoC4_GetSiliconID returns only a VARIANT, whereas PSoC6_GetSiliconID also splits the id
        /// into separate int fields.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(616)]
        int PSoC4_GetSiliconID([MarshalAs(UnmanagedType.Struct), Out] out object siliconID, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(617)]
        int HEX_WriteChipProtection([In][MarshalAs(UnmanagedType.Struct)] object data, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// deviceAddr, mode and readLen are ints. dataIN goes out as a VARIANT and dataOUT returns
        /// one, so a single call can both write and read.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1000)]
        int I2C_DataTransfer([In] int deviceAddr, [In] int mode, [In] int readLen, [MarshalAs(UnmanagedType.Struct), In] object dataIN, [MarshalAs(UnmanagedType.Struct), Out] out object dataOUT, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// I2C_SetSpeed and I2C_GetSpeed exchange an enumI2Cspeed. The out enum is marshaled as its
        /// underlying integer and then cast back to the enum type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1001)]
        int I2C_SetSpeed([In] enumI2Cspeed speed, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1002)]
        int I2C_GetSpeed(out enumI2Cspeed speed, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// The device list arrives as a VARIANT the caller must cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1003)]
        int I2C_GetDeviceList([MarshalAs(UnmanagedType.Struct), Out] out object deviceList, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1004)]
        int I2C_ResetBus([MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// I2C_SendData only writes, and I2C_ReadData only reads up to readSize. I2C_DataTransfer
        /// combines both.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1005)]
        int I2C_SendData([In] int deviceAddress, [MarshalAs(UnmanagedType.Struct), In] object data, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1006)]
        int I2C_ReadData([In] int deviceAddress, [In] int readSize, [MarshalAs(UnmanagedType.Struct), Out] out object data, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// I2C_SetTimeout and I2C_GetTimeout exchange the same int setting stored on this instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1007)]
        int I2C_SetTimeout([In] int timeOut, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1008)]
        int I2C_GetTimeout(out int timeOut, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// regAddr is an in VARIANT, so a multi-byte register address can be passed as an array,
        /// while readSize is an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1009)]
        int I2C_ReadDataFromReg([In] int deviceAddr, [In][MarshalAs(UnmanagedType.Struct)] object regAddr, [In] int readSize, [MarshalAs(UnmanagedType.Struct), Out] out object data, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// The USB2IIC_ methods pass only VARIANT buffers and take no device address argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1100)]
        int USB2IIC_DataTransfer([MarshalAs(UnmanagedType.Struct), In] object dataIN, [MarshalAs(UnmanagedType.Struct), Out] out object dataOUT, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1101)]
        int USB2IIC_SendData([In][MarshalAs(UnmanagedType.Struct)] object dataIN, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// fMode is an int. AsyncMode1 adds an extra in VARIANT under its own DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1102)]
        int USB2IIC_AsyncMode([In] int fMode, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1103)]
        int USB2IIC_AsyncMode1([In] int fMode, [In][MarshalAs(UnmanagedType.Struct)] object extra, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// bitOrder and mode are enum arguments and freq is an int. extra is an additional in
        /// VARIANT whose contents the server defines.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1200)]
        int SPI_ConfigureBus([In] enumSpiBitOrder bitOrder, [In] enumSpiMode mode, [In] int freq, [MarshalAs(UnmanagedType.Struct), In] object extra, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// The supported frequencies come back in one VARIANT that the caller must cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1201)]
        int SPI_GetSupportedFreq([MarshalAs(UnmanagedType.Struct), Out] out object freq, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// mode is an int here, not enumSpiMode, even though SPI_ConfigureBus uses the enum. The
        /// two parameters are independent.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1202)]
        int SPI_DataTransfer([In] int mode, [MarshalAs(UnmanagedType.Struct), In] object dataIN, [MarshalAs(UnmanagedType.Struct), Out] out object dataOUT, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// This and the following methods up to SetMp3OwnerPID have no strError. Failure shows only
        /// through the int retval or a COMException. read is a byte, so the caller passes 0 or a
        /// nonzero value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2010)]
        int jtagio([In] byte read, [MarshalAs(UnmanagedType.Struct), In] object tdi_tms, [MarshalAs(UnmanagedType.Struct), Out] out object tdo);

        /// <summary>
        /// jtagior and jtagiow move a single int at address. swdior and swdiow below have the same
        /// shape under their own DispIds.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2011)]
        int jtagior([In] int address, out int data);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2012)]
        int jtagiow([In] int address, [In] int data);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2013)]
        int swdior([In] int address, out int data);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2014)]
        int swdiow([In] int address, [In] int data);

        /// <summary>
        /// The raw SWD methods pass both input and output as VARIANTs and return no error text.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2015)]
        int swdior_raw([MarshalAs(UnmanagedType.Struct), In] object input, [MarshalAs(UnmanagedType.Struct), Out] out object output);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2016)]
        int swdiow_raw([MarshalAs(UnmanagedType.Struct), In] object input, [MarshalAs(UnmanagedType.Struct), Out] out object output);

        /// <summary>
        /// SetMp3Handle and SetMp3OwnerPID each take one int and return only the retval.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2017)]
        int SetMp3Handle([In] int mp3Handle);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2018)]
        int SetMp3OwnerPID([In] int mp3OwnerPID);

        /// <summary>
        /// SWD_SendPacket carries error text, unlike the raw SWD methods above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2019)]
        int SWD_SendPacket([MarshalAs(UnmanagedType.Struct), In] object dataIN, [MarshalAs(UnmanagedType.Struct), Out] out object dataOUT, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2020)]
        int SWD_LineReset([MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// mode is an enumSWVMode, targetFreq an int and extra an in VARIANT. SWV_ReadData then
        /// returns captured data as a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2021)]
        int SWV_Setup([In] enumSWVMode mode, [In] int targetFreq, [MarshalAs(UnmanagedType.Struct), In] object extra, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2022)]
        int SWV_ReadData([MarshalAs(UnmanagedType.Struct), Out] out object dataOUT, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// From DispId 3010 the HEX_ methods read and write the hex image held by this instance.
        /// Several duplicate the older ReadHex and WriteHex methods under new ids.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3010)]
        int HEX_ReadConfig([In] int addr, [In] int size, [MarshalAs(UnmanagedType.Struct), Out] out object data, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3011)]
        int HEX_ReadExtra([MarshalAs(UnmanagedType.Struct), Out] out object extra, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3012)]
        int HEX_ReadEEPROM([In] int addr, [In] int size, [MarshalAs(UnmanagedType.Struct), Out] out object data, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// HEX_ReadImageSizes fills five outs in the same order as PSoC3_ReadHexImageSizes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3013)]
        int HEX_ReadImageSizes(out int flashSize, out int configSize, out int eepromSize, out int nvlUserSize, out int nvlWoSize, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3014)]
        int HEX_ReadJtagID([MarshalAs(UnmanagedType.Struct), Out] out object jtagID, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3015)]
        int HEX_ReadNvlCustom([In] int addr, [In] int size, [MarshalAs(UnmanagedType.Struct), Out] out object data, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3016)]
        int HEX_ReadNvlWo([In] int address, [In] int size, [MarshalAs(UnmanagedType.Struct), Out] out object data, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// HEX_ReadFile loads the image and reports imageSize, like ReadHexFile. The remaining HEX_
        /// readers then act on it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3017)]
        int HEX_ReadFile([In][MarshalAs(UnmanagedType.BStr)] string filename, out int imageSize, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3018)]
        int HEX_ReadData([In] int addr, [In] int size, [MarshalAs(UnmanagedType.Struct), Out] out object data, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// The checksum is a signed short, so 0xFFFF arrives as -1.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3019)]
        int HEX_ReadChecksum(out short checksum, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3020)]
        int HEX_ReadProtection([In] int addr, [In] int size, [MarshalAs(UnmanagedType.Struct), Out] out object data, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3021)]
        int HEX_WriteData([In] int address, [MarshalAs(UnmanagedType.Struct), In] object block, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3022)]
        int HEX_WriteProtection([In] int address, [MarshalAs(UnmanagedType.Struct), In] object block, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3023)]
        int HEX_WriteFile([In][MarshalAs(UnmanagedType.BStr)] string filename, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// HEX_FileVersion writes an enum out and a uint out. The version cannot be negative on the
        /// managed side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3024)]
        int HEX_FileVersion(out enumHexFileType hexFileType, out uint hexFileVersion, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// HEX_WriteBlock and HEX_ReadBlock take addr as uint, so addresses up to 0xFFFFFFFF pass
        /// without the unchecked cast that the int-address HEX_ methods need.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3025)]
        int HEX_WriteBlock([In] uint addr, [MarshalAs(UnmanagedType.Struct), In] object data, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3026)]
        int HEX_ReadBlock([In] uint addr, [In] int size, [MarshalAs(UnmanagedType.Struct), Out] out object data, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3027)]
        int HEX_WriteEEPROM([In] int address, [MarshalAs(UnmanagedType.Struct), In] object block, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// The DAP_ methods from DispId 3100 repeat the PSoC3_ acquire, IO and poll entry points
        /// under their own ids.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3100)]
        int DAP_Acquire([MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3101)]
        int DAP_AcquireChip([MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3102)]
        int DAP_InitChip([MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3103)]
        int DAP_WriteIO([In] int baseAddr, [In] int data, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3104)]
        int DAP_ReadIO([In] int baseAddr, out int data, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3105)]
        int DAP_PollIO([In] int baseAddr, [In] int expectedData, [In] int timeOut, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3106)]
        int DAP_PollIO1([In] int baseAddr, [In] int expectedMask, [In] int timeOut, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3107)]
        int DAP_ReleaseChip([MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3108)]
        int DAP_GetJtagID([MarshalAs(UnmanagedType.Struct), Out] out object jtagID, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// DAP_AcquireChip1 and DAP_AcquireChip2 take mode as an in VARIANT rather than an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3109)]
        int DAP_AcquireChip1([In][MarshalAs(UnmanagedType.Struct)] object mode, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// address is a byte and status is an out byte, so both are limited to 0 through 255.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3110)]
        int DAP_WriteRaw([In] byte address, [In] int data, out byte status, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3111)]
        int DAP_ReadRaw([In] byte address, out int data, out byte status, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3112)]
        int DAP_AcquireChip2([In][MarshalAs(UnmanagedType.Struct)] object mode, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// The six DAP_ mode switches take no arguments. Each one names its source and target in
        /// the method name, for example JTAGtoSWD.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3113)]
        int DAP_JTAGtoSWD([MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3114)]
        int DAP_SWDtoJTAG([MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3115)]
        int DAP_JTAGtoDS([MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3116)]
        int DAP_SWDtoDS([MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3117)]
        int DAP_DStoSWD([MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3118)]
        int DAP_DStoJTAG([MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// rowsPerArray is the only value returned, apart from strError.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3119)]
        int GetRowsPerArrayInFlash(out int rowsPerArray, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// FL_Init takes an in VARIANT and FL_UnInit takes nothing. FL_ProgramPage and
        /// FL_ProgramSector pass data to the server between those two calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3120)]
        int FL_Init([In][MarshalAs(UnmanagedType.Struct)] object data, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3121)]
        int FL_ProgramPage([In] int pageID, [MarshalAs(UnmanagedType.Struct), In] object data, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3122)]
        int FL_UnInit([MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3123)]
        int FL_ProgramSector([In] int address, [MarshalAs(UnmanagedType.Struct), In] object data, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// FM0_FL_ProgramRowFromHex takes pageID and size, whereas FM0_ProgramRowFromHex further
        /// down takes only rowID. They are distinct entry points.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3124)]
        int FM0_FL_ProgramRowFromHex([In] int pageID, [In] int size, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// chipData is an in VARIANT supplied by the caller, and verResult is an out byte, so the
        /// result fits in 0 through 255.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3125)]
        int FM0_VerifyRowFromHexOneRead([In] int rowID, [In] int size, [MarshalAs(UnmanagedType.Struct), In] object chipData, out byte verResult, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3126)]
        int FM0_ProgramRow([In] int rowID, [MarshalAs(UnmanagedType.Struct), In] object data, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3127)]
        int FM0_EraseAll([MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3128)]
        int FM0_CheckSum([In] int rowID, out int checksum, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3129)]
        int FM0_ReadRow([In] int rowID, [MarshalAs(UnmanagedType.Struct), Out] out object data, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// FM0_GetFlashInfo returns rowsPerFlash then rowSize, matching PSoC4_GetFlashInfo.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3130)]
        int FM0_GetFlashInfo(out int rowsPerFlash, out int rowSize, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3131)]
        int FM0_ProgramRowFromHex([In] int rowID, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3132)]
        int FM0_VerifyRowFromHex([In] int rowID, out int verResult, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3133)]
        int FM0_GetSiliconID([MarshalAs(UnmanagedType.Struct), Out] out object siliconID, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3134)]
        int FM0_EraseSector([In] int rowID, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// The PSoC6_ row methods use rowID alone. PSoC6_ProgramRowFromHex and later methods
        /// instead index the hex image by hexRowID.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3135)]
        int PSoC6_WriteRow([In] int rowID, [MarshalAs(UnmanagedType.Struct), In] object data, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3136)]
        int PSoC6_ProgramRow([In] int rowID, [MarshalAs(UnmanagedType.Struct), In] object data, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3137)]
        int PSoC6_EraseAll([MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3138)]
        int PSoC6_CheckSum([In] int rowID, out int checksum, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// flashRegion and scope are bytes, and rowID is an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3139)]
        int PSoC6_CheckSumSpecific([In] byte flashRegion, [In] byte scope, [In] int rowID, out int checksum, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// lifeCycle is a byte, the two restrict arguments are in VARIANTs and voltageVerification
        /// is marshaled as a VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3140)]
        int PSoC6_WriteProtection([In] byte lifeCycle, [In][MarshalAs(UnmanagedType.Struct)] object secureRestrict, [In][MarshalAs(UnmanagedType.Struct)] object deadRestrict, [In] bool voltageVerification, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3141)]
        int PSoC6_ReadRow([In] int rowID, [MarshalAs(UnmanagedType.Struct), Out] out object data, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// chipProtect is an out byte here, whereas PSoC4_ReadProtection returns VARIANTs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3142)]
        int PSoC6_ReadProtection(out byte chipProtect, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// treatErrorAsWarning is an out VARIANT_BOOL written by the server alongside the retval
        /// and strError.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3143)]
        int PSoC6_ProtectAll([In] bool voltageVerification, out bool treatErrorAsWarning, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3144)]
        int PSoC6_GetFlashInfo(out int rowsPerFlash, out int rowSize, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3145)]
        int PSoC6_ProgramRowFromHex([In] int hexRowID, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3146)]
        int PSoC6_VerifyRowFromHex([In] int hexRowID, out int verResult, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// Besides the siliconID VARIANT, ten int outs are written in a fixed order from familyIdHi
        /// through lifeCycleStage. Every one needs a variable or a discard, and their positions
        /// must match exactly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3147)]
        int PSoC6_GetSiliconID([MarshalAs(UnmanagedType.Struct), Out] out object siliconID, out int familyIdHi, out int familyIdLo, out int revisionIdMaj, out int revisionIdMin, out int siliconIdHi, out int siliconIdLo, out int sromFmVersionMaj, out int sromFmVersionMin, out int protectState, out int lifeCycleStage, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3148)]
        int PSoC6_WriteRowFromHex([In] int hexRowID, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// PSoC6_EraseRow takes a row address, not a hex row index. HEX_GetRowAddress converts a
        /// hexRowID into the rowAddr form this method takes. Its DispId 3249 sits outside the run
        /// of neighbouring ids, so late-bound callers must use 3249 exactly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3249)]
        int PSoC6_EraseRow([In] int rowAddr, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3150)]
        int PSoC6_ReadLifeCycle(out byte chipLifeCycle, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// HEX_GetRowAddress maps a hexRowID to rowAddr, and HEX_GetRowsCount gives how many hex
        /// rows exist. A loop over 0 to rowsPerHex - 1 visits each one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3160)]
        int HEX_GetRowAddress([In] int hexRowID, out int rowAddr, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3168)]
        int HEX_GetRowsCount(out int rowsPerHex, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// path is a BSTR opened by the server. FL_SetRamForAlgorithms, FL_PrepareTarget and
        /// FL_ReleaseTarget take the RAM base, size and bool settings that govern how loaded
        /// algorithms run.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3180)]
        int FL_LoadElf([In][MarshalAs(UnmanagedType.BStr)] string path, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3181)]
        int FL_SetRamForAlgorithms([In] int baseAddr, [In] int maxSize, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// cacheRAM and restoreRAM are VARIANT_BOOL values passed to the server.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3182)]
        int FL_PrepareTarget([In] bool cacheRAM, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3183)]
        int FL_ReleaseTarget([In] bool restoreRAM, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// exists is an out VARIANT_BOOL. A caller can test it before calling FL_ExecAPI with the
        /// same apiName.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3184)]
        int FL_IsApiExists([In][MarshalAs(UnmanagedType.BStr)] string apiName, out bool exists, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// The eight register values r0 through r7 go by value, followed by dataBufferAddr, timeOut
        /// and the dataBuffer VARIANT. apiResult is a separate out from the retval.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3185)]
        int FL_ExecAPI([In][MarshalAs(UnmanagedType.BStr)] string apiName, [In] int r0, [In] int r1, [In] int r2, [In] int r3, [In] int r4, [In] int r5, [In] int r6, [In] int r7, [In] int dataBufferAddr, [In] int timeOut, [In][MarshalAs(UnmanagedType.Struct)] object dataBuffer, out int apiResult, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// Each FL_ExecCmsisApi method takes its own ints plus a timeOut. It reports apiResult
        /// separately from the retval, so success requires checking both.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3186)]
        int FL_ExecCmsisApiInit([In] int adr, [In] int clk, [In] int fnc, [In] int timeOut, out int apiResult, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3187)]
        int FL_ExecCmsisApiBlankCheck([In] int adr, [In] int sz, [In] int pat, [In] int timeOut, out int apiResult, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3188)]
        int FL_ExecCmsisApiEraseChip([In] int timeOut, out int apiResult, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3189)]
        int FL_ExecCmsisApiEraseSector([In] int adr, [In] int timeOut, out int apiResult, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// ProgramPage and Verify take adr, sz and a dataBuffer VARIANT. sz is passed explicitly
        /// rather than read from the buffer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3190)]
        int FL_ExecCmsisApiProgramPage([In] int adr, [In] int sz, [In] int timeOut, [In][MarshalAs(UnmanagedType.Struct)] object dataBuffer, out int apiResult, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3191)]
        int FL_ExecCmsisApiVerify([In] int adr, [In] int sz, [In] int timeOut, [In][MarshalAs(UnmanagedType.Struct)] object dataBuffer, out int apiResult, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3192)]
        int FL_ExecCmsisApiUnInit([In] int fnc, [In] int timeOut, out int apiResult, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// startAddr and endAddr are uints. HEX_GetDataSizeInRange reports the byte count for the
        /// same range, so a caller can size its handling before fetching the data.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3200)]
        int HEX_GetDataInRange([In] uint startAddr, [In] uint endAddr, [MarshalAs(UnmanagedType.Struct), Out] out object data, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3201)]
        int HEX_GetDataSizeInRange([In] uint startAddr, [In] uint endAddr, out int size, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// endian is an int passed with the address. DAP_WriteIOWords takes no endian argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3210)]
        int DAP_WriteIOBytes([In] int address, [In] int endian, [MarshalAs(UnmanagedType.Struct), In] object dataArray, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3211)]
        int DAP_WriteIOWords([In] int address, [MarshalAs(UnmanagedType.Struct), In] object dataArray, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// DAP_ReadIOBytes and DAP_ReadIOWords take a size and return the result in one VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3212)]
        int DAP_ReadIOBytes([In] int address, [In] int size, [In] int endian, [MarshalAs(UnmanagedType.Struct), Out] out object dataArray, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3213)]
        int DAP_ReadIOWords([In] int address, [In] int size, [MarshalAs(UnmanagedType.Struct), Out] out object dataArray, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3220)]
        int PSoC6_CheckEfuseIntegrity([MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// customerData is an in VARIANT. PSoC6_WriteCustomDataFromHex writes from the loaded image
        /// instead and takes only the voltage flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3221)]
        int PSoC6_WriteCustomData([In][MarshalAs(UnmanagedType.Struct)] object customerData, [In] bool voltageVerification, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3222)]
        int PSoC6_WriteCustomDataFromHex([In] bool voltageVerification, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// address and size are uints here, unlike the int-sized HEX_ read methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3223)]
        int PSoC6_ReadEfuseData([In] uint address, [In] uint size, [MarshalAs(UnmanagedType.Struct), Out] out object data, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// PSoC6_VerifyProtect takes an offset and size, whereas the PSoC3_ and PSoC4_ verify
        /// methods take none.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3224)]
        int PSoC6_VerifyProtect([In] uint offset, [In] uint size, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// HEX_WriteNewFile takes a filename. HEX_AppendData, HEX_RemoveData and HEX_RemoveAll then
        /// edit the held image by uint address.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3225)]
        int HEX_WriteNewFile([In][MarshalAs(UnmanagedType.BStr)] string filename, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3226)]
        int HEX_AppendData([In] uint address, [MarshalAs(UnmanagedType.Struct), In] object data, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3227)]
        int HEX_RemoveData([In] uint address, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3228)]
        int HEX_RemoveAll([MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// HEX_GenerateMetadata and HEX_GenerateChecksum each return one VARIANT and take no input.
        /// They work from the image this instance holds.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3229)]
        int HEX_GenerateMetadata([MarshalAs(UnmanagedType.Struct), Out] out object data, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3230)]
        int HEX_GenerateChecksum([MarshalAs(UnmanagedType.Struct), Out] out object data, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// blockAddr and blockData are two separate out VARIANTs covering the same range. A caller
        /// pairs them up by position.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3231)]
        int HEX_GetDataBlocksInRange([In] uint startAddr, [In] uint endAddr, [MarshalAs(UnmanagedType.Struct), Out] out object blockAddr, [MarshalAs(UnmanagedType.Struct), Out] out object blockData, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3240)]
        int SetProgrammerStatus([In] int status, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// idleCycles and turnaround are bytes, retryCount and matchRetry are uints, and dataPhase
        /// is a VARIANT_BOOL, all passed by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3250)]
        int CMSIS_ConfigureProtocol([In] byte idleCycles, [In] uint retryCount, [In] uint matchRetry, [In] byte turnaround, [In] bool dataPhase, [MarshalAs(UnmanagedType.BStr), Out] out string strError);

        /// <summary>
        /// GetOpenedPort returns, as a BSTR, the name of the port this instance opened through
        /// OpenPort.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3260)]
        int GetOpenedPort([MarshalAs(UnmanagedType.BStr), Out] out string port, [MarshalAs(UnmanagedType.BStr), Out] out string strError);
    }

}
