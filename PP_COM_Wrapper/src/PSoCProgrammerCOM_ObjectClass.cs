/*
 * Declares the managed proxy through which the program drives the programmer COM server: each
 * extern member is a dispatch slot that the runtime forwards, with its arguments marshalled, to
 * the server object built from the class GUID. Callers normally reach it through the
 * PSoCProgrammerCOM_Object interface, whose CoClass attribute makes new on that interface create
 * this class. Inputs travel as ints, bytes, bools, enums, BSTR strings or VARIANT objects; results
 * come back through out parameters, and the int return carries the status. The Connected and
 * Disconnected events are wired through the event interface named in ComSourceInterfaces, so a
 * handler added here receives the deviceName string the server passes. The class holds no managed
 * fields, so any state between calls lives in the server object.
 */
namespace PP_COM_Wrapper
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Runtime-callable wrapper for a COM coclass. ComImport means the runtime creates the object
    /// from the GUID and routes every extern member below to it; no member has a managed body.
    /// ClassInterfaceType.None exposes no generated class interface, so callers see only the
    /// implemented interfaces. The ComSourceInterfaces argument is a list of event interface names,
    /// each ended by a null character; the second null ends the list, so removing it breaks event
    /// hookup. The GUID must equal the CLSID registered for the server, or creating the object
    /// fails.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("PP_COM_Wrapper._IPSoCProgrammerCOM_ObjectEvents\0\0"), TypeLibType((short) 2), Guid("5146197C-B2E4-4C4E-8C4B-C7CB129EDFDE")]
    public class PSoCProgrammerCOM_ObjectClass : IPSoCProgrammerCOM_Object, PSoCProgrammerCOM_Object, _IPSoCProgrammerCOM_ObjectEvents_Event
    {
        /// <summary>
        /// Every member follows the same pattern: an int status is returned, and the failure text
        /// comes back as a BSTR in strError. The DispId must match the type library's dispatch ID
        /// so late-bound callers reach the same method. Renumbering or reusing an ID sends calls to
        /// the wrong method without any compile-time error. The declaration order here is not what
        /// binds the methods; the IDs and the implemented interfaces are.
        /// </summary>
        [DispId(30), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int CheckSum1(int blockID, int bank, out ushort checksum, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// The signed twin of CheckSum1, under its own DispId. The same 16-bit pattern reads
        /// differently: 0xFFFF is 65535 as ushort and -1 as short. Pick this form only for callers
        /// that cannot take unsigned types.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(78)]
        public virtual extern int CheckSum1_(int blockID, int bank, out short checksum, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// Lower-case name kept as it stands. Dispatch clients bind by name and DispId, so changing
        /// the case or the ID can break existing scripts.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(29)]
        public virtual extern int checksum(int blockID, out ushort checksum, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// The signed short counterpart of checksum. A checksum of 0x8000 comes back as -32768 here
        /// and as 32768 from the ushort version.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(77)]
        public virtual extern int CheckSum_(int blockID, out short checksum, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// DispId 1 is the lowest ID in this class. The only parameter is the out strError, so the
        /// int status and that text are the whole result of the call.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int Acquire([MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// Same shape as Acquire, one ID higher at 2. Of Acquire, AcquireChip and
        /// AcquireChipWithDelay, only the last, at 3, takes an input, a single int.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int AcquireChip([MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// The delay is passed by value and the server reads it as it chooses. No unit or range is
        /// checked on the managed side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern int AcquireChipWithDelay([In] int delay, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// The byte parameters are limited to 0..255 by their type. retryCount and matchRetry are
        /// uint, so negative values cannot be passed.
        /// </summary>
        [DispId(3250), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int CMSIS_ConfigureProtocol([In] byte idleCycles, [In] uint retryCount, [In] uint matchRetry, [In] byte turnaround, [In] bool dataPhase, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// ClosePort at 10 takes no port name, while OpenPort at 8 takes one as a BSTR, so which
        /// port is closed is not expressed in this call.
        /// </summary>
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int ClosePort([MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// The DAP_ members use IDs 3100 to 3118 plus 3210 to 3213. This member and DAP_AcquireChip
        /// at 3101 take no input; the numbered AcquireChip forms add a VARIANT mode.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3100)]
        public virtual extern int DAP_Acquire([MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// Differs from DAP_Acquire only by DispId, 3101 against 3100, so swapping the two IDs
        /// still compiles and calls the other method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3101)]
        public virtual extern int DAP_AcquireChip([MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// MarshalAs Struct sends the object as a VARIANT. The server sees whatever type the caller
        /// boxes, such as an int, a string or an array, and nothing is checked here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3109)]
        public virtual extern int DAP_AcquireChip1([In, MarshalAs(UnmanagedType.Struct)] object mode, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// Takes the same VARIANT mode argument as DAP_AcquireChip1 but uses a separate DispId, so
        /// the server can treat the two differently.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3112)]
        public virtual extern int DAP_AcquireChip2([In, MarshalAs(UnmanagedType.Struct)] object mode, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// The DAP_*to* methods come in pairs, one for each direction between JTAG, SWD and DS.
        /// Each has its own DispId, numbered 3113 to 3118.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3118)]
        public virtual extern int DAP_DStoJTAG([MarshalAs(UnmanagedType.BStr)] out string strError);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3117)]
        public virtual extern int DAP_DStoSWD([MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// jtagID is a VARIANT out parameter. The caller must cast it to whatever array type the
        /// server fills in.
        /// </summary>
        [DispId(3108), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int DAP_GetJtagID([MarshalAs(UnmanagedType.Struct)] out object jtagID, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// DAP_InitChip at 3102 sits between DAP_AcquireChip (3101) and DAP_WriteIO (3103). It
        /// takes no input and reports only through the int status and strError.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3102)]
        public virtual extern int DAP_InitChip([MarshalAs(UnmanagedType.BStr)] out string strError);
        [DispId(3115), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int DAP_JTAGtoDS([MarshalAs(UnmanagedType.BStr)] out string strError);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3113)]
        public virtual extern int DAP_JTAGtoSWD([MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// PollIO compares against expectedData, while PollIO1 takes expectedMask under a separate
        /// DispId. The two are not interchangeable even though their signatures match.
        /// </summary>
        [DispId(3105), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int DAP_PollIO([In] int baseAddr, [In] int expectedData, [In] int timeOut, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [DispId(3106), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int DAP_PollIO1([In] int baseAddr, [In] int expectedMask, [In] int timeOut, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// Reads one int through data for a single baseAddr. DAP_WriteIO at 3103 is its write twin,
        /// while DAP_ReadIOBytes and DAP_ReadIOWords return several values in one VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3104)]
        public virtual extern int DAP_ReadIO([In] int baseAddr, out int data, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// Addresses are signed int. Values at or above 0x80000000 must be passed as their negative
        /// two's-complement form, for example 0x80000000 becomes -2147483648.
        /// </summary>
        [DispId(3212), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int DAP_ReadIOBytes([In] int address, [In] int size, [In] int endian, [MarshalAs(UnmanagedType.Struct)] out object dataArray, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// Unlike DAP_ReadIOBytes at 3212, this form has no endian argument. size is forwarded as
        /// given, and the words come back boxed in a VARIANT that the caller must cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3213)]
        public virtual extern int DAP_ReadIOWords([In] int address, [In] int size, [MarshalAs(UnmanagedType.Struct)] out object dataArray, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// The address here is a byte, unlike DAP_ReadIO's int. Raw register addresses above 255
        /// cannot be expressed.
        /// </summary>
        [DispId(3111), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int DAP_ReadRaw([In] byte address, out int data, out byte status, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// DAP_ReleaseChip at 3107 takes no input. Its ID is one below DAP_GetJtagID at 3108,
        /// although the two are declared far apart here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3107)]
        public virtual extern int DAP_ReleaseChip([MarshalAs(UnmanagedType.BStr)] out string strError);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3116)]
        public virtual extern int DAP_SWDtoDS([MarshalAs(UnmanagedType.BStr)] out string strError);
        [DispId(3114), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int DAP_SWDtoJTAG([MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// baseAddr and data are both signed int, so a value such as 0x90000000 must be written as
        /// -1879048192 for either argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3103)]
        public virtual extern int DAP_WriteIO([In] int baseAddr, [In] int data, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// The byte and word write variants take the data as one VARIANT array. The endian value is
        /// passed through unchecked.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3210)]
        public virtual extern int DAP_WriteIOBytes([In] int address, [In] int endian, [In, MarshalAs(UnmanagedType.Struct)] object dataArray, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// Word counterpart of DAP_WriteIOBytes (3210), one ID higher at 3211. It has no endian
        /// argument, so the only inputs are the start address and the VARIANT array.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3211)]
        public virtual extern int DAP_WriteIOWords([In] int address, [In, MarshalAs(UnmanagedType.Struct)] object dataArray, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// As in DAP_ReadRaw the address is a byte, so 0x100 and above cannot be given. The status
        /// byte is an out apart from the int return, so both need checking.
        /// </summary>
        [DispId(3110), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int DAP_WriteRaw([In] byte address, [In] int data, out byte status, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// EraseAll at 24 takes no bank or block. EraseBlock (32) names one block, and EraseBlock1
        /// (33) names the bank as well.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(24)]
        public virtual extern int EraseAll([MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// 0x20 is DispId 32, which sits between SetBank (31) and ReadBlock (34). Hex and decimal
        /// IDs are mixed in this file, so check for collisions numerically.
        /// </summary>
        [DispId(0x20), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int EraseBlock([In] int blockID, out int sscResult, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// 0x21 is DispId 33. The "1" suffix marks the overload that adds a bank parameter; COM
        /// dispatch has no overloading, so every variant needs its own name and ID.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x21)]
        public virtual extern int EraseBlock1([In] int blockID, [In] int bank, out int sscResult, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// r0 to r7 are passed as eight separate ints because a dispatch call cannot take a params
        /// array. apiResult is separate from the returned status, so check both.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3185)]
        public virtual extern int FL_ExecAPI([In, MarshalAs(UnmanagedType.BStr)] string apiName, [In] int r0, [In] int r1, [In] int r2, [In] int r3, [In] int r4, [In] int r5, [In] int r6, [In] int r7, [In] int dataBufferAddr, [In] int timeOut, [In, MarshalAs(UnmanagedType.Struct)] object dataBuffer, out int apiResult, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// The FL_ExecCmsisApi members hold IDs 3186 to 3192. Each takes a timeOut and reports
        /// apiResult apart from the returned status, so the call and the API result are two
        /// separate checks.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3187)]
        public virtual extern int FL_ExecCmsisApiBlankCheck([In] int adr, [In] int sz, [In] int pat, [In] int timeOut, out int apiResult, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// The only input is timeOut; unlike FL_ExecCmsisApiEraseSector, no address is passed.
        /// </summary>
        [DispId(3188), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int FL_ExecCmsisApiEraseChip([In] int timeOut, out int apiResult, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// One address, adr, plus timeOut. adr is a signed int, so 0xF0000000 must be passed as
        /// -268435456.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3189)]
        public virtual extern int FL_ExecCmsisApiEraseSector([In] int adr, [In] int timeOut, out int apiResult, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// Lowest ID of the group at 3186. adr, clk and fnc are plain ints forwarded without
        /// checks; FL_ExecCmsisApiUnInit takes an fnc again at 3192.
        /// </summary>
        [DispId(3186), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int FL_ExecCmsisApiInit([In] int adr, [In] int clk, [In] int fnc, [In] int timeOut, out int apiResult, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// dataBuffer is a VARIANT holding the page data. sz is passed independently of the
        /// buffer's length, and the two are not reconciled here.
        /// </summary>
        [DispId(3190), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int FL_ExecCmsisApiProgramPage([In] int adr, [In] int sz, [In] int timeOut, [In, MarshalAs(UnmanagedType.Struct)] object dataBuffer, out int apiResult, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// fnc is the same kind of int that FL_ExecCmsisApiInit takes, but nothing on the managed
        /// side ties the value given here to the one given there.
        /// </summary>
        [DispId(3192), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int FL_ExecCmsisApiUnInit([In] int fnc, [In] int timeOut, out int apiResult, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// Takes the same adr, sz, timeOut and VARIANT dataBuffer as FL_ExecCmsisApiProgramPage,
        /// one ID higher at 3191, so both calls can be given identical arguments.
        /// </summary>
        [DispId(3191), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int FL_ExecCmsisApiVerify([In] int adr, [In] int sz, [In] int timeOut, [In, MarshalAs(UnmanagedType.Struct)] object dataBuffer, out int apiResult, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// FL_Init at 3120 takes a single VARIANT. Whatever type is boxed reaches the server, since
        /// the managed side checks nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3120)]
        public virtual extern int FL_Init([In, MarshalAs(UnmanagedType.Struct)] object data, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// The answer comes back in the bool exists, apart from the int status, so both need
        /// reading. apiName is a BSTR, the same form FL_ExecAPI takes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3184)]
        public virtual extern int FL_IsApiExists([In, MarshalAs(UnmanagedType.BStr)] string apiName, out bool exists, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// path travels as a BSTR; no check of the file happens on the managed side before the
        /// call.
        /// </summary>
        [DispId(3180), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int FL_LoadElf([In, MarshalAs(UnmanagedType.BStr)] string path, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// This cacheRAM flag and FL_ReleaseTarget's restoreRAM flag are separate inputs. Nothing
        /// in this class ties one call to the other.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3182)]
        public virtual extern int FL_PrepareTarget([In] bool cacheRAM, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// Names its target by an int pageID, while FL_ProgramSector at 3123 takes an int address;
        /// mixing the two kinds of number still compiles.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3121)]
        public virtual extern int FL_ProgramPage([In] int pageID, [In, MarshalAs(UnmanagedType.Struct)] object data, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [DispId(3123), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int FL_ProgramSector([In] int address, [In, MarshalAs(UnmanagedType.Struct)] object data, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [DispId(3183), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int FL_ReleaseTarget([In] bool restoreRAM, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// baseAddr and maxSize are both signed int, so a RAM base at or above 0x80000000 must be
        /// passed as a negative value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3181)]
        public virtual extern int FL_SetRamForAlgorithms([In] int baseAddr, [In] int maxSize, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// FL_UnInit at 3122 takes no input, unlike FL_ExecCmsisApiUnInit, which takes fnc and
        /// timeOut.
        /// </summary>
        [DispId(3122), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int FL_UnInit([MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// checksum here is a full int, unlike the 16-bit ushort and short outputs of checksum (29)
        /// and CheckSum_ (77).
        /// </summary>
        [DispId(3128), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int FM0_CheckSum([In] int rowID, out int checksum, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// The FM0_ members occupy IDs 3124 to 3134. This one takes no input.
        /// </summary>
        [DispId(3127), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int FM0_EraseAll([MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// The only input is an int named rowID, the same kind of number the other FM0_ row members
        /// take.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3134)]
        public virtual extern int FM0_EraseSector([In] int rowID, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// Takes pageID and size, while FM0_ProgramRowFromHex at 3131 takes only rowID, so the two
        /// forms are not interchangeable.
        /// </summary>
        [DispId(3124), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int FM0_FL_ProgramRowFromHex([In] int pageID, [In] int size, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// Both figures return as out ints; PSoC4_GetFlashInfo (611) and PSoC6_GetFlashInfo (3144)
        /// have the same shape and order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3130)]
        public virtual extern int FM0_GetFlashInfo(out int rowsPerFlash, out int rowSize, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// The silicon ID comes back as a VARIANT, the same form as GetSiliconId at 9 and
        /// PSoC4_GetSiliconID at 616.
        /// </summary>
        [DispId(3133), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int FM0_GetSiliconID([MarshalAs(UnmanagedType.Struct)] out object siliconID, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// Row number in, row data as a VARIANT; FM0_ReadRow at 3129 returns its data in the same
        /// VARIANT form.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3126)]
        public virtual extern int FM0_ProgramRow([In] int rowID, [In, MarshalAs(UnmanagedType.Struct)] object data, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [DispId(3131), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int FM0_ProgramRowFromHex([In] int rowID, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [DispId(3129), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int FM0_ReadRow([In] int rowID, [MarshalAs(UnmanagedType.Struct)] out object data, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// verResult is an int out here, while FM0_VerifyRowFromHexOneRead at 3125 returns it as a
        /// byte.
        /// </summary>
        [DispId(3132), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int FM0_VerifyRowFromHex([In] int rowID, out int verResult, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// verResult is a byte here but an int in FM0_VerifyRowFromHex.
        /// </summary>
        [DispId(3125), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int FM0_VerifyRowFromHexOneRead([In] int rowID, [In] int size, [In, MarshalAs(UnmanagedType.Struct)] object chipData, out byte verResult, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// The mode comes back as a BSTR, the same type SetAcquireMode at 4 takes, so the types
        /// match for passing a value back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern int GetAcquireMode([MarshalAs(UnmanagedType.BStr)] out string mode, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// Returns the family, its code, pins, flash size and acquire modes as separate outs and
        /// the silicon IDs as one VARIANT; GetDeviceInfo1 at 66 returns a CDeviceInfo instead.
        /// </summary>
        [DispId(60), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetDeviceInfo([In, MarshalAs(UnmanagedType.BStr)] string devNameDisp, [MarshalAs(UnmanagedType.BStr)] out string family, out int familyCode, out int pins, out int flashSize, out int acquireModes, [MarshalAs(UnmanagedType.Struct)] out object siliconIDs, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// Same devNameDisp input as GetDeviceInfo, but the result arrives in one CDeviceInfo
        /// struct rather than in separate outs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(66)]
        public virtual extern int GetDeviceInfo1([In, MarshalAs(UnmanagedType.BStr)] string devNameDisp, out CDeviceInfo deviceInfo, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// family is a BSTR input and the list comes back as a VARIANT; an empty family string is
        /// passed to the server as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(55)]
        public virtual extern int GetDeviceList([In, MarshalAs(UnmanagedType.BStr)] string family, [MarshalAs(UnmanagedType.Struct)] out object deviceList, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// ignoreRevisionID is a byte, not a bool. Any of the 256 values is forwarded to the
        /// server.
        /// </summary>
        [DispId(90), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetDeviceListBySiliconID([In, MarshalAs(UnmanagedType.Struct)] object siliconID, [In] byte ignoreRevisionID, [MarshalAs(UnmanagedType.Struct)] out object deviceList, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// Same inputs and output as GetDeviceListBySiliconID without the ignoreRevisionID byte,
        /// under DispId 59 rather than 90.
        /// </summary>
        [DispId(59), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetDeviceMatchedList([In, MarshalAs(UnmanagedType.Struct)] object siliconID, [MarshalAs(UnmanagedType.Struct)] out object deviceList, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// familyName goes in as a BSTR and the result comes out as CFamilyInfo, the struct
        /// counterpart of GetDeviceInfo1.
        /// </summary>
        [DispId(65), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetFamilyInfo([In, MarshalAs(UnmanagedType.BStr)] string familyName, out CFamilyInfo familyInfo, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// No input; all families come back in one VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(54)]
        public virtual extern int GetFamilyList([MarshalAs(UnmanagedType.Struct)] out object familyList, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// 0x1c is DispId 28.
        /// </summary>
        [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetFlashCharacteristics(out int blockSize, out int banks, out int blocksPerBank, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// GetOpenedPort at 3260 is the highest DispId in the class. The port returns as a BSTR,
        /// the same type OpenPort takes.
        /// </summary>
        [DispId(3260), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetOpenedPort([MarshalAs(UnmanagedType.BStr)] out string port, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// GetPower (17), GetPower1 (68) and GetPower2 (76) each add outputs: power alone, then one
        /// voltage, then two voltages, all as ints.
        /// </summary>
        [DispId(17), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetPower(out int power, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [DispId(68), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetPower1(out int power, out int voltage, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(76)]
        public virtual extern int GetPower2(out int power, out int voltage1, out int voltage2, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// GetPorts at 6 returns every port in one VARIANT, while OpenPort takes a single BSTR.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetPorts([MarshalAs(UnmanagedType.Struct)] out object ports, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// The voltage is a BSTR here and in SetPowerVoltage (14) but an int in GetPower1 and
        /// GetPower2, so the two forms need converting before they can be compared.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(67)]
        public virtual extern int GetPowerVoltage([MarshalAs(UnmanagedType.BStr)] out string voltage, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// rowsPerArray is the single int out; no array index is taken.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3119)]
        public virtual extern int GetRowsPerArrayInFlash(out int rowsPerArray, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// The version string comes through an out BSTR with a status, unlike Version at 44, which
        /// returns a BSTR and has no status.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        public virtual extern int GetProgrammerVersion([MarshalAs(UnmanagedType.BStr)] out string versionString, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// GetProgrammerCapabilities at 18 takes no port name; GetProgrammerCapsByName at 72 takes
        /// one as a BSTR. Both return the caps as a VARIANT.
        /// </summary>
        [DispId(18), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetProgrammerCapabilities([MarshalAs(UnmanagedType.Struct)] out object caps, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(72)]
        public virtual extern int GetProgrammerCapsByName([In, MarshalAs(UnmanagedType.BStr)] string portName, [MarshalAs(UnmanagedType.Struct)] out object caps, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// revID is a plain int out with no input.
        /// </summary>
        [DispId(80), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetProgrammerRevID(out int revID, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// Unlike most members, this one has no strError; the int return is its only result. The
        /// leading underscore is part of the dispatch name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        public virtual extern int _StartSelfTerminator([In] int clientProcessID);
        /// <summary>
        /// GetSiliconId at 9 is spelled with a lower-case d, unlike family forms such as
        /// PSoC4_GetSiliconID; the name stays as declared because dispatch callers bind to it.
        /// </summary>
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetSiliconId([MarshalAs(UnmanagedType.Struct)] out object siliconID, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// Addresses in the HEX_ block, range and append members are uint. Older HEX_Read* members
        /// use int, so an address at or above 0x80000000 must be passed as a negative value there.
        /// </summary>
        [DispId(3226), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int HEX_AppendData([In] uint address, [In, MarshalAs(UnmanagedType.Struct)] object data, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// DispId 91 sits far from the 3000-range HEX_ members. idType is an enum marshalled as its
        /// integer, hexID and chipID are VARIANTs, and compatible is a bool out apart from the
        /// status.
        /// </summary>
        [DispId(91), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int HEX_CompatibleWithSupersetPart([In] enumChipIDType idType, [In, MarshalAs(UnmanagedType.Struct)] object hexID, [In, MarshalAs(UnmanagedType.Struct)] object chipID, out bool compatible, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// No input; the checksum comes back as a VARIANT, unlike HEX_ReadChecksum at 3019, which
        /// returns a short.
        /// </summary>
        [DispId(3230), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int HEX_GenerateChecksum([MarshalAs(UnmanagedType.Struct)] out object data, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// Same shape as HEX_GenerateChecksum, one ID lower at 3229.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3229)]
        public virtual extern int HEX_GenerateMetadata([MarshalAs(UnmanagedType.Struct)] out object data, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// blockAddr and blockData are parallel VARIANT outputs, and the caller must pair them up
        /// by index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3231)]
        public virtual extern int HEX_GetDataBlocksInRange([In] uint startAddr, [In] uint endAddr, [MarshalAs(UnmanagedType.Struct)] out object blockAddr, [MarshalAs(UnmanagedType.Struct)] out object blockData, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// startAddr and endAddr are uint, so 0x80000000 and above pass as written.
        /// HEX_GetDataSizeInRange at 3201 takes the same bounds and returns only a size.
        /// </summary>
        [DispId(3200), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int HEX_GetDataInRange([In] uint startAddr, [In] uint endAddr, [MarshalAs(UnmanagedType.Struct)] out object data, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// size comes back as a signed int even though the bounds are uint.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3201)]
        public virtual extern int HEX_GetDataSizeInRange([In] uint startAddr, [In] uint endAddr, out int size, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// rowAddr is a signed int out, so an address of 0x90000000 arrives as -1879048192 and must
        /// be cast to uint to read it as written.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3160)]
        public virtual extern int HEX_GetRowAddress([In] int hexRowID, out int rowAddr, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// The count is a single int out, with no input.
        /// </summary>
        [DispId(3168), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int HEX_GetRowsCount(out int rowsPerHex, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// addr is uint but size is a signed int; HEX_WriteBlock at 3025 is the write counterpart
        /// taking the same uint address.
        /// </summary>
        [DispId(3026), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int HEX_ReadBlock([In] uint addr, [In] int size, [MarshalAs(UnmanagedType.Struct)] out object data, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// short out value. The unsigned form is ReadHexChecksum under DispId 22.
        /// </summary>
        [DispId(3019), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int HEX_ReadChecksum(out short checksum, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// HEX_ReadChipProtection uses DispId 600, beside the PSoC4_ members at 601 to 616, not the
        /// 3000 range of the other HEX_ members. HEX_WriteChipProtection at 617 is its pair.
        /// </summary>
        [DispId(600), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int HEX_ReadChipProtection([MarshalAs(UnmanagedType.Struct)] out object data, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// addr and size are signed int, as in HEX_ReadData, HEX_ReadEEPROM and HEX_ReadProtection.
        /// </summary>
        [DispId(3010), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int HEX_ReadConfig([In] int addr, [In] int size, [MarshalAs(UnmanagedType.Struct)] out object data, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [DispId(3018), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int HEX_ReadData([In] int addr, [In] int size, [MarshalAs(UnmanagedType.Struct)] out object data, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [DispId(3012), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int HEX_ReadEEPROM([In] int addr, [In] int size, [MarshalAs(UnmanagedType.Struct)] out object data, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// No input; the extra data returns as one VARIANT, the same shape as PSoC3_ReadHexExtra at
        /// 535.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3011)]
        public virtual extern int HEX_ReadExtra([MarshalAs(UnmanagedType.Struct)] out object extra, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// Same signature as ReadHexFile at 19, under DispId 3017; imageSize is an int out.
        /// </summary>
        [DispId(3017), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int HEX_ReadFile([In, MarshalAs(UnmanagedType.BStr)] string filename, out int imageSize, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// Five int outs in a fixed order that PSoC3_ReadHexImageSizes at 512 shares, so swapping
        /// two outs compiles yet reads the wrong figure.
        /// </summary>
        [DispId(3013), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int HEX_ReadImageSizes(out int flashSize, out int configSize, out int eepromSize, out int nvlUserSize, out int nvlWoSize, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// The JTAG ID arrives as a VARIANT, the same form as DAP_GetJtagID and
        /// PSoC3_ReadHexJtagID.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3014)]
        public virtual extern int HEX_ReadJtagID([MarshalAs(UnmanagedType.Struct)] out object jtagID, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// addr and size are ints, as in HEX_ReadNvlWo at 3016, which differs only in naming its
        /// address parameter address.
        /// </summary>
        [DispId(3015), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int HEX_ReadNvlCustom([In] int addr, [In] int size, [MarshalAs(UnmanagedType.Struct)] out object data, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [DispId(3016), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int HEX_ReadNvlWo([In] int address, [In] int size, [MarshalAs(UnmanagedType.Struct)] out object data, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3020)]
        public virtual extern int HEX_ReadProtection([In] int addr, [In] int size, [MarshalAs(UnmanagedType.Struct)] out object data, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// HEX_RemoveAll at 3228 takes no input; HEX_RemoveData at 3227 names one uint address.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3228)]
        public virtual extern int HEX_RemoveAll([MarshalAs(UnmanagedType.BStr)] out string strError);
        [DispId(3227), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int HEX_RemoveData([In] uint address, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// data is one VARIANT, and addr is uint, matching HEX_ReadBlock.
        /// </summary>
        [DispId(3025), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int HEX_WriteBlock([In] uint addr, [In, MarshalAs(UnmanagedType.Struct)] object data, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// DispId 617 follows the PSoC4_ members at 601 to 616 and pairs with
        /// HEX_ReadChipProtection at 600.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(617)]
        public virtual extern int HEX_WriteChipProtection([In, MarshalAs(UnmanagedType.Struct)] object data, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// address is a signed int here, unlike HEX_WriteBlock's uint, so one location takes
        /// different literals: 0x90000000 as uint, -1879048192 as int.
        /// </summary>
        [DispId(3021), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int HEX_WriteData([In] int address, [In, MarshalAs(UnmanagedType.Struct)] object block, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3027)]
        public virtual extern int HEX_WriteEEPROM([In] int address, [In, MarshalAs(UnmanagedType.Struct)] object block, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// HEX_WriteFile (3023) and HEX_WriteNewFile (3225) share a signature of one filename BSTR;
        /// only the DispId tells them apart.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3023)]
        public virtual extern int HEX_WriteFile([In, MarshalAs(UnmanagedType.BStr)] string filename, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [DispId(3225), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int HEX_WriteNewFile([In, MarshalAs(UnmanagedType.BStr)] string filename, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// address is a signed int, matching HEX_WriteData and HEX_WriteEEPROM.
        /// </summary>
        [DispId(3022), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int HEX_WriteProtection([In] int address, [In, MarshalAs(UnmanagedType.Struct)] object block, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// Both values come back as out parameters. enumHexFileType is marshalled as its underlying
        /// integer.
        /// </summary>
        [DispId(3024), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int HEX_FileVersion(out enumHexFileType hexFileType, out uint hexFileVersion, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// dataIN and dataOUT are VARIANTs. readLen is passed independently of dataOUT's actual
        /// size.
        /// </summary>
        [DispId(1000), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int I2C_DataTransfer([In] int deviceAddr, [In] int mode, [In] int readLen, [In, MarshalAs(UnmanagedType.Struct)] object dataIN, [MarshalAs(UnmanagedType.Struct)] out object dataOUT, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// The I2C_ members hold IDs 1000 to 1009. The device list comes back as one VARIANT.
        /// </summary>
        [DispId(1003), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int I2C_GetDeviceList([MarshalAs(UnmanagedType.Struct)] out object deviceList, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// speed is an enum out marshalled as its integer; I2C_SetSpeed at 1001 takes the same
        /// enum.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1002)]
        public virtual extern int I2C_GetSpeed(out enumI2Cspeed speed, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// timeOut is a plain int out; I2C_SetTimeout at 1007 takes the same type, and the
        /// signature states no unit.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1008)]
        public virtual extern int I2C_GetTimeout(out int timeOut, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// deviceAddress and readSize are ints forwarded as given. I2C_ReadDataFromReg at 1009 adds
        /// a VARIANT regAddr input.
        /// </summary>
        [DispId(1006), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int I2C_ReadData([In] int deviceAddress, [In] int readSize, [MarshalAs(UnmanagedType.Struct)] out object data, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// regAddr is a VARIANT, so a multi-byte register address can be passed as an array.
        /// </summary>
        [DispId(1009), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int I2C_ReadDataFromReg([In] int deviceAddr, [In, MarshalAs(UnmanagedType.Struct)] object regAddr, [In] int readSize, [MarshalAs(UnmanagedType.Struct)] out object data, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// No input; the status and strError are the only results.
        /// </summary>
        [DispId(1004), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int I2C_ResetBus([MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// deviceAddress is an int and data a VARIANT; unlike I2C_DataTransfer there is no readLen
        /// or dataOUT.
        /// </summary>
        [DispId(1005), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int I2C_SendData([In] int deviceAddress, [In, MarshalAs(UnmanagedType.Struct)] object data, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1001)]
        public virtual extern int I2C_SetSpeed([In] enumI2Cspeed speed, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1007)]
        public virtual extern int I2C_SetTimeout([In] int timeOut, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// The USB2IIC_ members (1100 to 1103) have no device address parameter; the only data
        /// input is the dataIN VARIANT.
        /// </summary>
        [DispId(1100), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int USB2IIC_DataTransfer([In, MarshalAs(UnmanagedType.Struct)] object dataIN, [MarshalAs(UnmanagedType.Struct)] out object dataOUT, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [DispId(1101), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int USB2IIC_SendData([In, MarshalAs(UnmanagedType.Struct)] object dataIN, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// fMode is a plain int. USB2IIC_AsyncMode1 at 1103 takes the same fMode plus an extra
        /// VARIANT.
        /// </summary>
        [DispId(1102), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int USB2IIC_AsyncMode([In] int fMode, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [DispId(1103), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int USB2IIC_AsyncMode1([In] int fMode, [In, MarshalAs(UnmanagedType.Struct)] object extra, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// bitOrder and mode are enums marshalled as integers; freq is a plain int that is not
        /// checked here against what SPI_GetSupportedFreq returns.
        /// </summary>
        [DispId(1200), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SPI_ConfigureBus([In] enumSpiBitOrder bitOrder, [In] enumSpiMode mode, [In] int freq, [In, MarshalAs(UnmanagedType.Struct)] object extra, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [DispId(1201), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SPI_GetSupportedFreq([MarshalAs(UnmanagedType.Struct)] out object freq, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// mode is a plain int here, not the enumSpiMode that SPI_ConfigureBus takes, so the
        /// compiler catches no mix-up between them.
        /// </summary>
        [DispId(1202), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SPI_DataTransfer([In] int mode, [In, MarshalAs(UnmanagedType.Struct)] object dataIN, [MarshalAs(UnmanagedType.Struct)] out object dataOUT, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// isOpen is an int out, not a bool, so a caller tests it as an int rather than as true or
        /// false.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        public virtual extern int IsPortOpen(out int isOpen, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// devices comes back as one VARIANT, with no input.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(74)]
        public virtual extern int JTAG_EnumerateDevices([MarshalAs(UnmanagedType.Struct)] out object devices, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// The raw jtagio, jtagior, jtagiow, swdior and swdiow members have no strError, so the int
        /// return is their only error signal. read is a byte flag, not a bool.
        /// </summary>
        [DispId(2010), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int jtagio([In] byte read, [In, MarshalAs(UnmanagedType.Struct)] object tdi_tms, [MarshalAs(UnmanagedType.Struct)] out object tdo);
        /// <summary>
        /// jtagior and jtagiow (2011, 2012) take an int address; jtagior returns data through an
        /// out int, while jtagiow sends it in.
        /// </summary>
        [DispId(2011), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int jtagior([In] int address, out int data);
        [DispId(2012), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int jtagiow([In] int address, [In] int data);
        /// <summary>
        /// selectedDevice is a byte and Ir a VARIANT; PSoC3_SetJtagChainConfig at 501 has the same
        /// shape with IrDr in place of Ir.
        /// </summary>
        [DispId(82), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int JTAG_SetChainConfig([In] byte selectedDevice, [In, MarshalAs(UnmanagedType.Struct)] object Ir, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// Ir is a plain int here, while JTAG_SetChainConfig takes an Ir as a VARIANT.
        /// </summary>
        [DispId(83), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int JTAG_SetIR([In] int Ir, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// drSize is an int passed separately from drIn, so length and data are not checked against
        /// each other here. JTAG_ShiftIR at 85 has the same shape.
        /// </summary>
        [DispId(84), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int JTAG_ShiftDR([In] int drSize, [In, MarshalAs(UnmanagedType.Struct)] object drIn, [MarshalAs(UnmanagedType.Struct)] out object drOut, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(85)]
        public virtual extern int JTAG_ShiftIR([In] int irSize, [In, MarshalAs(UnmanagedType.Struct)] object irIn, [MarshalAs(UnmanagedType.Struct)] out object irOut, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// PowerOff at 16 is one above PowerOn at 15. Neither takes an input.
        /// </summary>
        [DispId(16), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int PowerOff([MarshalAs(UnmanagedType.BStr)] out string strError);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        public virtual extern int PowerOn([MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// ledNo and ledState are plain ints with no enum, so any int value is sent.
        /// </summary>
        [DispId(73), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int ProgrammerLedState([In] int ledNo, [In] int ledState, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// ProtectAll (25), Protect (26) and VerifyProtect (27) have consecutive IDs. Only Protect
        /// takes an input, bankID.
        /// </summary>
        [DispId(25), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int ProtectAll([MarshalAs(UnmanagedType.BStr)] out string strError);
        [DispId(26), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int Protect([In] int bankID, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [DispId(27), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int VerifyProtect([MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// The PSoC6_ members hold IDs 3135 to 3150 and 3220 to 3224, plus PSoC6_EraseRow at 3249.
        /// This one takes no input.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3220)]
        public virtual extern int PSoC6_CheckEfuseIntegrity([MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// checksum is an int out for one rowID; PSoC6_CheckSumSpecific at 3139 adds two byte
        /// selectors ahead of rowID.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3138)]
        public virtual extern int PSoC6_CheckSum([In] int rowID, out int checksum, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// flashRegion and scope are bytes, 0 to 255, forwarded unchecked.
        /// </summary>
        [DispId(3139), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int PSoC6_CheckSumSpecific([In] byte flashRegion, [In] byte scope, [In] int rowID, out int checksum, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [DispId(3137), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int PSoC6_EraseAll([MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// Takes rowAddr, an address, while the other PSoC6_ row members take a rowID; both are
        /// int, so mixing them compiles.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3249)]
        public virtual extern int PSoC6_EraseRow([In] int rowAddr, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3144)]
        public virtual extern int PSoC6_GetFlashInfo(out int rowsPerFlash, out int rowSize, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// [Out] together with out is redundant for C#, because out already implies [Out]. Every
        /// identity field besides the VARIANT is a separate int out parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3147)]
        public virtual extern int PSoC6_GetSiliconID([Out, MarshalAs(UnmanagedType.Struct)] out object siliconID, out int familyIdHi, out int familyIdLo, out int revisionIdMaj, out int revisionIdMin, out int siliconIdHi, out int siliconIdLo, out int sromFmVersionMaj, out int sromFmVersionMin, out int protectState, out int lifeCycleStage, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// customerData is a VARIANT; voltageVerification is a bool, as in
        /// PSoC6_WriteCustomDataFromHex, PSoC6_ProtectAll and PSoC6_WriteProtection.
        /// </summary>
        [DispId(3221), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int PSoC6_WriteCustomData([In, MarshalAs(UnmanagedType.Struct)] object customerData, [In] bool voltageVerification, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [DispId(3222), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int PSoC6_WriteCustomDataFromHex([In] bool voltageVerification, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// address and size are both uint here, so high addresses need no negative form.
        /// </summary>
        [DispId(3223), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int PSoC6_ReadEfuseData([In] uint address, [In] uint size, [MarshalAs(UnmanagedType.Struct)] out object data, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// PSoC6_ProgramRow (3136) and PSoC6_WriteRow (3135) take identical arguments; only the
        /// DispId selects between them.
        /// </summary>
        [DispId(3136), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int PSoC6_ProgramRow([In] int rowID, [In, MarshalAs(UnmanagedType.Struct)] object data, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3145)]
        public virtual extern int PSoC6_ProgramRowFromHex([In] int hexRowID, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// treatErrorAsWarning is an extra output that the caller must check alongside the returned
        /// status.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3143)]
        public virtual extern int PSoC6_ProtectAll([In] bool voltageVerification, [Out] out bool treatErrorAsWarning, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// chipLifeCycle is a byte, while PSoC6_GetSiliconID reports lifeCycleStage as an int.
        /// </summary>
        [DispId(3150), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int PSoC6_ReadLifeCycle([Out] out byte chipLifeCycle, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// chipProtect is one byte out here; PSoC4_ReadProtection returns two VARIANTs instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3142)]
        public virtual extern int PSoC6_ReadProtection([Out] out byte chipProtect, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3141)]
        public virtual extern int PSoC6_ReadRow([In] int rowID, [MarshalAs(UnmanagedType.Struct)] out object data, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// offset and size are uint, unlike VerifyProtect, PSoC3_VerifyProtect and
        /// PSoC4_VerifyProtect, which take no input.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3224)]
        public virtual extern int PSoC6_VerifyProtect([In] uint offset, [In] uint size, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3146)]
        public virtual extern int PSoC6_VerifyRowFromHex([In] int hexRowID, out int verResult, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// lifeCycle is a byte. secureRestrict and deadRestrict are VARIANTs passed as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3140)]
        public virtual extern int PSoC6_WriteProtection([In] byte lifeCycle, [In, MarshalAs(UnmanagedType.Struct)] object secureRestrict, [In, MarshalAs(UnmanagedType.Struct)] object deadRestrict, [In] bool voltageVerification, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [DispId(3135), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int PSoC6_WriteRow([In] int rowID, [In, MarshalAs(UnmanagedType.Struct)] object data, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// Takes only hexRowID, like PSoC6_ProgramRowFromHex at 3145.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3148)]
        public virtual extern int PSoC6_WriteRowFromHex([In] int hexRowID, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// The PSoC3_ members hold IDs 501 to 540. This one takes no input.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(530)]
        public virtual extern int PSoC3_AcquireChip([MarshalAs(UnmanagedType.BStr)] out string strError);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(531)]
        public virtual extern int PSoC3_ReleaseChip([MarshalAs(UnmanagedType.BStr)] out string strError);
        [DispId(534), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int PSoC3_Acquire([MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// uint checksum. PSoC3_CheckSum_ under DispId 538 returns the same bits as a signed int,
        /// so 0xFFFFFFFF shows as -1 there.
        /// </summary>
        [DispId(526), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int PSoC3_CheckSum([In] int arrayID, [In] int startRowID, [In] int noOfRows, out uint checksum, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [DispId(538), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int PSoC3_CheckSum_([In] int arrayID, [In] int startRowID, [In] int noOfRows, out int checksum, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// transferMode is a plain int forwarded as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(532)]
        public virtual extern int PSoC3_DebugPortConfig([In] int transferMode, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [DispId(509), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int PSoC3_EraseAll([MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// arrayID and rowID are both int, so swapping them compiles.
        /// </summary>
        [DispId(537), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int PSoC3_EraseRow([In] int arrayID, [In] int rowID, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// sectorID takes the place of rowID; both are int, with arrayID first.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(540)]
        public virtual extern int PSoC3_EraseSector([In] int arrayID, [In] int sectorID, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// The status is a single int out, with no input.
        /// </summary>
        [DispId(519), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int PSoC3_GetEccStatus([Out] out int status, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// Same shape as PSoC3_GetFlashArrayInfo at 504 without the eccPresence out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(539)]
        public virtual extern int PSoC3_GetEepromArrayInfo([In] int arrayID, out int rowSize, out int rowsPerArray, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [DispId(504), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int PSoC3_GetFlashArrayInfo([In] int arrayID, out int rowSize, out int rowsPerArray, out int eccPresence, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(511)]
        public virtual extern int PSoC3_GetJtagID([MarshalAs(UnmanagedType.Struct)] out object jtagID, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// ComAliasName records the type library name of the enum for type-library export. It does
        /// not change how the value is marshalled.
        /// </summary>
        [DispId(0x1f7), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int PSoC3_GetSonosArrays([In, ComAliasName("PP_COM_Wrapper.enumSonosArrays")] enumSonosArrays arrayGroup, [MarshalAs(UnmanagedType.Struct)] out object arrays, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(536)]
        public virtual extern int PSoC3_InitChip([MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// Same signature as DAP_PollIO, under DispId 507, with PSoC3_PollIO1 at 508 as its mask
        /// form.
        /// </summary>
        [DispId(507), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int PSoC3_PollIO([In] int baseAddr, [In] int expectedData, [In] int timeOut, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [DispId(508), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int PSoC3_PollIO1([In] int baseAddr, [In] int expectedMask, [In] int timeOut, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// One int read for one baseAddr; PSoC3_WriteIO at 505 is the write counterpart.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(506)]
        public virtual extern int PSoC3_ReadIO([In] int baseAddr, out int data, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// arrayID precedes rowID, the same order as PSoC3_EraseRow and PSoC3_WriteRow.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(520)]
        public virtual extern int PSoC3_ProgramRow([In] int arrayID, [In] int rowID, [In, MarshalAs(UnmanagedType.Struct)] object data, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// eccOption is a plain int with no enum. The same parameter appears in
        /// PSoC3_ProgramRowFromHex and PSoC3_VerifyRowFromHex.
        /// </summary>
        [DispId(533), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int PSoC3_ProgramRowFast([In] int arrayID, [In] int rowID, [In] int eccOption, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(527)]
        public virtual extern int PSoC3_ProgramRowFromHex([In] int arrayID, [In] int rowID, [In] int eccOption, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// Takes no input; PSoC3_ProtectArray at 522 takes an arrayID and a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(523)]
        public virtual extern int PSoC3_ProtectAll([MarshalAs(UnmanagedType.BStr)] out string strError);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(522)]
        public virtual extern int PSoC3_ProtectArray([In] int arrayID, [In, MarshalAs(UnmanagedType.Struct)] object data, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(517)]
        public virtual extern int PSoC3_ReadHexConfig([In] int addr, [In] int size, [MarshalAs(UnmanagedType.Struct)] out object data, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(516)]
        public virtual extern int PSoC3_ReadHexEEPROM([In] int addr, [In] int size, [MarshalAs(UnmanagedType.Struct)] out object data, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [DispId(535), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int PSoC3_ReadHexExtra([MarshalAs(UnmanagedType.Struct)] out object extra, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(512)]
        public virtual extern int PSoC3_ReadHexImageSizes(out int flashSize, out int configSize, out int eepromSize, out int nvlUserSize, out int nvlWoSize, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(513)]
        public virtual extern int PSoC3_ReadHexJtagID([MarshalAs(UnmanagedType.Struct)] out object jtagID, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [DispId(514), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int PSoC3_ReadHexNvlCustom([In] int addr, [In] int size, [MarshalAs(UnmanagedType.Struct)] out object data, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [DispId(515), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int PSoC3_ReadHexNvlWo([In] int address, [In] int size, [MarshalAs(UnmanagedType.Struct)] out object data, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// Reads a whole array by arrayID; there is no row or size argument.
        /// </summary>
        [DispId(518), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int PSoC3_ReadNvlArray([In] int arrayID, [MarshalAs(UnmanagedType.Struct)] out object data, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [DispId(524), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int PSoC3_ReadProtection([In] int arrayID, [MarshalAs(UnmanagedType.Struct)] out object data, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// eccSpace selects what is read. The value is forwarded unchecked.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(521)]
        public virtual extern int PSoC3_ReadRow([In] int arrayID, [In] int rowID, [In] int eccSpace, [MarshalAs(UnmanagedType.Struct)] out object data, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(501)]
        public virtual extern int PSoC3_SetJtagChainConfig([In] byte selectedDevice, [In, MarshalAs(UnmanagedType.Struct)] object IrDr, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// clock is an enumFrequencies, the same type SetProtocolClock at 71 takes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(502)]
        public virtual extern int PSoC3_SetProtocolClock([In] enumFrequencies clock, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [DispId(525), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int PSoC3_VerifyProtect([MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// verResult is an int out apart from the status; eccOption is the same plain int as in
        /// PSoC3_ProgramRowFromHex.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(528)]
        public virtual extern int PSoC3_VerifyRowFromHex([In] int arrayID, [In] int rowID, [In] int eccOption, out int verResult, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(505)]
        public virtual extern int PSoC3_WriteIO([In] int baseAddr, [In] int data, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [DispId(510), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int PSoC3_WriteNvlArray([In] int arrayID, [In, MarshalAs(UnmanagedType.Struct)] object data, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// PSoC3_WriteRow (529) and PSoC3_ProgramRow (520) share a signature; only the DispId
        /// differs.
        /// </summary>
        [DispId(529), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int PSoC3_WriteRow([In] int arrayID, [In] int rowID, [In, MarshalAs(UnmanagedType.Struct)] object data, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// The PSoC4_ members hold IDs 601 to 616. checksum is an int out for one rowID.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(604)]
        public virtual extern int PSoC4_CheckSum([In] int rowID, out int checksum, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(603)]
        public virtual extern int PSoC4_EraseAll([MarshalAs(UnmanagedType.BStr)] out string strError);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(611)]
        public virtual extern int PSoC4_GetFlashInfo(out int rowsPerFlash, out int rowSize, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(616)]
        public virtual extern int PSoC4_GetSiliconID([MarshalAs(UnmanagedType.Struct)] out object siliconID, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// PSoC4_ProgramRow (602) and PSoC4_WriteRow (601) take the same rowID and VARIANT data;
        /// only the DispId differs.
        /// </summary>
        [DispId(602), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int PSoC4_ProgramRow([In] int rowID, [In, MarshalAs(UnmanagedType.Struct)] object data, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [DispId(612), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int PSoC4_ProgramRowFromHex([In] int rowID, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(609)]
        public virtual extern int PSoC4_ProtectAll([MarshalAs(UnmanagedType.BStr)] out string strError);
        [DispId(615), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int PSoC4_ReadNvl([MarshalAs(UnmanagedType.Struct)] out object data, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// Two VARIANT outs, flashProtect then chipProtect, in the same order PSoC4_WriteProtection
        /// at 605 takes them.
        /// </summary>
        [DispId(608), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int PSoC4_ReadProtection([MarshalAs(UnmanagedType.Struct)] out object flashProtect, [MarshalAs(UnmanagedType.Struct)] out object chipProtect, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [DispId(606), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int PSoC4_ReadRow([In] int rowID, [MarshalAs(UnmanagedType.Struct)] out object data, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(610)]
        public virtual extern int PSoC4_VerifyProtect([MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// verResult is an int out alongside the status.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(613)]
        public virtual extern int PSoC4_VerifyRowFromHex([In] int rowID, out int verResult, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// Counterpart of PSoC4_ReadNvl at 615, taking the data as a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(614)]
        public virtual extern int PSoC4_WriteNvl([In, MarshalAs(UnmanagedType.Struct)] object data, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [DispId(605), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int PSoC4_WriteProtection([In, MarshalAs(UnmanagedType.Struct)] object flashProtect, [In, MarshalAs(UnmanagedType.Struct)] object chipProtect, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [DispId(601), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int PSoC4_WriteRow([In] int rowID, [In, MarshalAs(UnmanagedType.Struct)] object data, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// mode is a plain int with no enum.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(75)]
        public virtual extern int SetAutoReset([In] int mode, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// Takes one int bank. EraseBlock, ReadBlock and WriteBlock have no bank parameter, while
        /// their 1-suffixed forms take one per call.
        /// </summary>
        [DispId(31), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SetBank([In] int bank, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// familyID is a plain int; no family enum is used.
        /// </summary>
        [DispId(64), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SetChipType([In] int familyID, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// Takes no strError, so the int return is the only result.
        /// </summary>
        [DispId(2017), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SetMp3Handle([In] int mp3Handle);
        /// <summary>
        /// Like SetMp3Handle at 2017 it has no strError; mp3OwnerPID is a plain int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2018)]
        public virtual extern int SetMp3OwnerPID([In] int mp3OwnerPID);
        /// <summary>
        /// voltage is passed as a BSTR, not as a number.
        /// </summary>
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SetPowerVoltage([In, MarshalAs(UnmanagedType.BStr)] string voltage, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// status is a plain int forwarded as given.
        /// </summary>
        [DispId(3240), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SetProgrammerStatus([In] int status, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// protocol is an enumInterfaces marshalled as its integer. SetProtocolConnector (70) and
        /// SetProtocolClock (71) take the next IDs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(69)]
        public virtual extern int SetProtocol([In] enumInterfaces protocol, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [DispId(70), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SetProtocolConnector([In] int connector, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [DispId(71), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SetProtocolClock([In] enumFrequencies clock, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// The SWD_ members at 2019 and 2020 return strError, unlike the raw swdior and swdiow
        /// members at 2013 to 2016.
        /// </summary>
        [DispId(2020), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SWD_LineReset([MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// dataIN and dataOUT are both VARIANTs.
        /// </summary>
        [DispId(2019), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SWD_SendPacket([In, MarshalAs(UnmanagedType.Struct)] object dataIN, [MarshalAs(UnmanagedType.Struct)] out object dataOUT, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// Same shape as jtagior: int address in, int data out, and no strError.
        /// </summary>
        [DispId(2013), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int swdior([In] int address, out int data);
        /// <summary>
        /// swdior_raw and swdiow_raw take a VARIANT in and give a VARIANT out, with no strError.
        /// </summary>
        [DispId(2015), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int swdior_raw([In, MarshalAs(UnmanagedType.Struct)] object input, [MarshalAs(UnmanagedType.Struct)] out object output);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2014)]
        public virtual extern int swdiow([In] int address, [In] int data);
        [DispId(2016), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int swdiow_raw([In, MarshalAs(UnmanagedType.Struct)] object input, [MarshalAs(UnmanagedType.Struct)] out object output);
        /// <summary>
        /// SWV_Setup is at 2021 and SWV_ReadData at 2022; the read returns its data as a VARIANT.
        /// </summary>
        [DispId(2022), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SWV_ReadData([MarshalAs(UnmanagedType.Struct)] out object dataOUT, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// mode is an enumSWVMode, targetFreq a plain int, and extra a VARIANT forwarded as given.
        /// </summary>
        [DispId(2021), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SWV_Setup([In] enumSWVMode mode, [In] int targetFreq, [In, MarshalAs(UnmanagedType.Struct)] object extra, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// mode goes as a BSTR; GetAcquireMode at 5 returns the same type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern int SetAcquireMode([In, MarshalAs(UnmanagedType.BStr)] string mode, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// ReleaseChip at 7 has the same shape as DAP_ReleaseChip (3107) and PSoC3_ReleaseChip
        /// (531).
        /// </summary>
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int ReleaseChip([MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// port is a BSTR; the call returns no handle, only the status and strError.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int OpenPort([In, MarshalAs(UnmanagedType.BStr)] string port, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// ReadBlock1 puts bank before blockID, but CheckSum1 and EraseBlock1 put blockID first.
        /// Swapping the arguments compiles, because both are int.
        /// </summary>
        [DispId(34), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int ReadBlock([In] int blockID, [MarshalAs(UnmanagedType.Struct)] out object data, out int sscResult, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// bank comes first, then blockID; the data returns as a VARIANT and sscResult as an int
        /// apart from the status.
        /// </summary>
        [DispId(35), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int ReadBlock1([In] int bank, [In] int blockID, [MarshalAs(UnmanagedType.Struct)] out object data, out int sscResult, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// WriteBlock at 36 takes blockID first, then the VARIANT block.
        /// </summary>
        [DispId(36), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int WriteBlock([In] int blockID, [In, MarshalAs(UnmanagedType.Struct)] object block, out int sscResult, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// As in ReadBlock1, bank comes before blockID, the reverse of EraseBlock1 and CheckSum1.
        /// </summary>
        [DispId(37), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int WriteBlock1([In] int bank, [In] int blockID, [In, MarshalAs(UnmanagedType.Struct)] object block, out int sscResult, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// Two int block numbers, hexBlockID then flashBlockID; swapping them compiles.
        /// </summary>
        [DispId(38), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int WriteBlockFromHex([In] int hexBlockID, [In] int flashBlockID, out int sscResult, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// bank sits between the two block numbers, so the order differs from WriteBlockFromHex by
        /// more than one added argument.
        /// </summary>
        [DispId(39), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int WriteBlockFromHex1([In] int hexBlockID, [In] int bank, [In] int flashBlockID, out int sscResult, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// XA is returned alongside table and sscResult. sscResult is distinct from the method's
        /// returned status.
        /// </summary>
        [DispId(40), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int TableRead([In] int tableID, out int XA, [MarshalAs(UnmanagedType.Struct)] out object table, out int sscResult, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// verResult is an int out distinct from the status.
        /// </summary>
        [DispId(41), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int VerifyBlock([In] int blockID, [In, MarshalAs(UnmanagedType.Struct)] object block, out int verResult, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// bank first, then blockID, as in ReadBlock1 and WriteBlock1.
        /// </summary>
        [DispId(42), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int VerifyBlock1([In] int bank, [In] int blockID, [In, MarshalAs(UnmanagedType.Struct)] object block, out int verResult, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// Takes only hexBlockID; no flash block number is given, unlike WriteBlockFromHex.
        /// </summary>
        [DispId(43), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int VerifyBlockFromHex([In] int hexBlockID, out int verResult, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// bank goes in; the protection data returns as a VARIANT plus sscResult.
        /// </summary>
        [DispId(56), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int ReadProtection([In] int bank, [MarshalAs(UnmanagedType.Struct)] out object block, out int sscResult, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// addr and size are signed int; HEX_ReadData at 3018 has the same signature.
        /// </summary>
        [DispId(20), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int ReadHexData([In] int addr, [In] int size, [MarshalAs(UnmanagedType.Struct)] out object data, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(19)]
        public virtual extern int ReadHexFile([In, MarshalAs(UnmanagedType.BStr)] string filename, out int imageSize, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// Same signature as HEX_ReadProtection at 3020.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(21)]
        public virtual extern int ReadHexProtection([In] int addr, [In] int size, [MarshalAs(UnmanagedType.Struct)] out object data, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// ushort out value. ReadHexChecksum_ under DispId 79 is the signed short counterpart.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(22)]
        public virtual extern int ReadHexChecksum(out ushort checksum, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(79)]
        public virtual extern int ReadHexChecksum_(out short checksum, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// WriteHexFile (61) has the same single BSTR filename signature as HEX_WriteFile (3023).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(61)]
        public virtual extern int WriteHexFile([In, MarshalAs(UnmanagedType.BStr)] string filename, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// address is a signed int and block a VARIANT, as in HEX_WriteData.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(62)]
        public virtual extern int WriteHexData([In] int address, [In, MarshalAs(UnmanagedType.Struct)] object block, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(63)]
        public virtual extern int WriteHexProtection([In] int address, [In, MarshalAs(UnmanagedType.Struct)] object block, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// 0x2d is DispId 45 and pairs with WriteIO at 46.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2d)]
        public virtual extern int ReadIO([In] int addr, [In] int size, [MarshalAs(UnmanagedType.Struct)] out object data, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(46)]
        public virtual extern int WriteIO([In] int addr, [In, MarshalAs(UnmanagedType.Struct)] object data, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// 0x2f is DispId 47 and pairs with WriteRAM at 48.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2f)]
        public virtual extern int ReadRAM([In] int addr, [In] int size, [MarshalAs(UnmanagedType.Struct)] out object data, [MarshalAs(UnmanagedType.BStr)] out string strError);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(48)]
        public virtual extern int WriteRAM([In] int addr, [In, MarshalAs(UnmanagedType.Struct)] object data, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// calibrateIndex is a plain int forwarded unchecked.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(23)]
        public virtual extern int Calibrate([In] int calibrateIndex, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// number is a plain int forwarded as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(49)]
        public virtual extern int TestClock([In] int number, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// arguments is a BSTR; UpdateProgrammer1 at 53 adds an int cmd ahead of it and a blockNo
        /// out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(52)]
        public virtual extern int UpdateProgrammer([In, MarshalAs(UnmanagedType.BStr)] string arguments, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// blockNo is an output reported by the server for this command. cmd is forwarded
        /// unchecked.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(53)]
        public virtual extern int UpdateProgrammer1([In] int cmd, [In, MarshalAs(UnmanagedType.BStr)] string arguments, out int blockNo, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// polarity and duration are ints; the signature states no unit for duration.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(81)]
        public virtual extern int ToggleReset([In] int polarity, [In] int duration, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// RunConsole (58) takes one command string, while RunFile (57) takes two BSTR paths.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(58)]
        public virtual extern int RunConsole([In, MarshalAs(UnmanagedType.BStr)] string cmd, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// scriptFile comes before reportFile; both are strings, so swapping them compiles.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(57)]
        public virtual extern int RunFile([In, MarshalAs(UnmanagedType.BStr)] string scriptFile, [In, MarshalAs(UnmanagedType.BStr)] string reportFile, [MarshalAs(UnmanagedType.BStr)] out string strError);
        /// <summary>
        /// The return value is marshalled as a BSTR, and this member has no status code or
        /// strError.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(44)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string Version();
        /// <summary>Raised by the server when a probe is plugged in, with the probe's name.</summary>
        public virtual extern event _IPSoCProgrammerCOM_ObjectEvents_ConnectedEventHandler Connected;
        /// <summary>Raised by the server when a probe is pulled out, with the probe's name.</summary>
        public virtual extern event _IPSoCProgrammerCOM_ObjectEvents_DisconnectedEventHandler Disconnected;
    }
}
