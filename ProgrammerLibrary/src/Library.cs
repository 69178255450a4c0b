/*
 * Holds shared value types for the programming library: enums for hex read format, probe LEDs and
 * status, log row styles and acquire targets, plus structs that only hold int and string constants
 * for programming stages and acquire modes.
 */
using System;
using System.Xml.XPath;
using PP_COM_Wrapper;
using ProgrammerLibrary.MemDescriptors;

namespace ProgrammerLibrary
{
    public enum HexReadType
    {
        Unknown = 0,
        GaldeniaCompatible,
        RawIntel
    };

    /// <summary>
    /// Describes the currently selected device; it is internal, so it is only passed within the
    /// library, for example through IPSoCxParameters.SetActiveDevice.
    /// </summary>
    internal struct ActiveDevice
    {
        public string deviceName;
        public string familyName;
        public int flashSize;
        public int pins;
        public int acquireModes;
        public int familyCode;
        public string[] sIDs;
    }

    /// <summary>
    /// Holds the selected device index plus per-device IR and DR lengths, matching the array passed
    /// to IParameters.SetJtagChainConfig.
    /// </summary>
    internal struct JtagChain
    {
        public ushort[][] IrDr;     // IR, DR lengths
        public int selectedDevice;
    }

    public enum ProbeKp3Stat
    {
        Ready = 0,
        Programming = 1,
        Success = 2,
        Error = 3
    }

    public enum ProbeMp3LedNum
    {
        All = -1,
        Busy = 0,
        TargetPower = 1,
        Status = 2,
        Aux = 3
    }

    /// <summary>
    /// Several names share values, such as Off and AllNormal0 at 0 or On and AllOff at 3, so
    /// converting a value back to its name with ToString may return either name.
    /// </summary>
    public enum ProbeMp3LedStat
    {
        Off = 0,
        Flashing1 = 1,
        Flashing2 = 2,
        On = 3,

        AllNormal = -1,
        AllNormal0 = 0,
        AllFlashing = 1,
        AllOn = 2,
        AllOff = 3
    }

    public enum ProbeKp2LedNum
    {
        Green = 0,
        Red = 2 
    }

    public enum ProbeKp2LedStat
    {
        Off = 0,
        Blink,
        On = 3
    } 

    public enum LogRowType {
        Regular = 0,
        Error,
        Warning,
        Link,
        Note,
        Minor
    };

    public enum ProbeLedsStatus : int
    {
        Off = 0,
        Success,
        Fail,
        Progress
    }

    public enum AcquireTarget
    {
        PSoC3_TEST = 0,
        PSoC3_DEBUG,
        M0S8,
        PSoC5_ES2,
        SF_DFT,
        FMx,
        MXS40,
        /// <summary>
        /// PSoC5ES2ops casts a member to byte as an acquire parameter, so values must stay within 0
        /// to 255.
        /// </summary>
        ALL = 255
    }

    public struct CyProgrammingStatus
    {
        /// <summary>
        /// Codes 0 to 7 follow the programming stages in order; failure codes come in two sets, 11
        /// to 16 and 101 to 104, with 100 for an unknown error.
        /// </summary>
        public const int CONNECT           = 0;
        public const int ACQUIRE           = 1;
        public const int ID_CHECK          = 2;
        public const int ERASE             = 3;
        public const int PROGRAM_NVL       = 4;
        public const int PROGRAM           = 5;
        public const int VERIFY            = 6;
        public const int FINISHED          = 7;
        public const int FAILED_ID_CHECK_OLD = 11;
        public const int FAILED_ERASE_OLD = 13;
        public const int FAILED_PROGRAM_OLD   = 14;
        public const int FAILED_CHECKSUM_OLD  = 16;
        public const int ERROR_UNKNOWN       = 100;
        public const int FAILED_ID_CHECK       = 101;
        public const int FAILED_ERASE         = 102;
        public const int FAILED_PROGRAM       = 103;
        public const int FAILED_CHECKSUM       = 104;
    }

    public struct AcquireMode
    {
        public const int Reset = 1;
        public const int Power = 2;
        public const int PowerDetect = 3;
        public const int SoftReset = 4;
    }

    /// <summary>
    /// These are the string forms of the acquire modes, passed to and compared with the acquire
    /// mode calls in PSoC5ES2ops.CustomChecksum.
    /// </summary>
    public struct AcquireModeStr
    {
        public const string Reset = "Reset";
        public const string Power = "Power";
        public const string PowerDetect = "PowerDetect";
        public const string SoftReset = "SoftReset";
    }
}
