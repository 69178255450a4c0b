/*
 * Programs, reads, verifies and checksums clock devices over I2C through the programmer COM object
 * pp, which SetPPCOM must supply before any device call. The constructor loads a device list from
 * text files in a Clock folder beside the assembly. SetDevice picks m_ActiveDevice from that list,
 * and Load parses a JEDEC file into passedJedec and m_ActiveJedec. Each public operation clears
 * m_Errors, then branches on the active family code to the HERCULES routines, the ATLAS routines,
 * or a command-and-poll kit protocol for all other families. Failures collect in m_Errors and
 * reach the user through the log events. ATLAS routines share the latest status block in
 * m_baStatusData.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using PP_COM_Wrapper;
using ClockProgrammerLibrary.Properties;
using System.Threading;
using System.Text.RegularExpressions;

namespace ClockProgrammerLibrary
{
    public class ClockProgrammerOperations
    {
        #region Atlas data definitions

        private const int FW_VER_1_0_ES10 = 1;	//Firmware version
        /// <summary>
        /// Profile data is cut into pieces of this many bytes. ProfileOnPackets builds 27-byte
        /// write packets from 20 data bytes each, and Get_ReadProfilePackets and ReadProfiles count
        /// their read requests by it. Changing it changes the packet count and header values of
        /// every ATLAS transfer.
        /// </summary>
        private const byte PACKET_SIZE = 20;

        /// <summary>
        /// WriteProfile and ReadProfiles compare the last byte of a 5-byte status reply with these
        /// two values. A match on a packet that is not the final one is only logged and the
        /// transfer goes on; any other error code ends the transfer with E_FAIL and a stored
        /// message.
        /// </summary>
        private const byte INV_PRF = 0x20;
        private const byte INV_CPRF = 0x40;

        /// <summary>
        /// These map addresses serve as keys in progMemAddr_ATLAS and as the case labels in
        /// ProgramProfiles, which turns them into write command IDs. FormatDataString prints them
        /// as the L numbers of the saved file, so they must stay distinct and keep matching that
        /// switch.
        /// </summary>
        private const int COMMON_ADDR = 0x0000;
        //FS1 address memory in the Atlas device
        private const int FS1_ADDR = 100000;
        /// <summary>
        /// Each FS address is the previous one plus 2048, so FS1 to FS8 run from 100000 to 114336.
        /// </summary>
        private const int FS2_ADDR = FS1_ADDR + 2048;
        private const int FS3_ADDR = FS2_ADDR + 2048;
        private const int FS4_ADDR = FS3_ADDR + 2048;
        private const int FS5_ADDR = FS4_ADDR + 2048;
        private const int FS6_ADDR = FS5_ADDR + 2048;
        private const int FS7_ADDR = FS6_ADDR + 2048;
        private const int FS8_ADDR = FS7_ADDR + 2048;
        /// <summary>
        /// Number of FS profiles after the common profile. The read, checksum and print loops run
        /// profile numbers 1 through this value, and ProgramProfiles requires eight 256-byte JEDEC
        /// blocks after the 128-byte common block.
        /// </summary>
        private const int FS_PROFILES_COUNT = 8;

        //Protection level
        private const byte WRITE_PROT = 0x01;
        /// <summary>
        /// Two-bit protection values. GetProtectionBits yields one of 0 to 3 from the device
        /// status, and the JEDEC image carries the wanted value in its second-to-last byte. The
        /// value 3 means read and write together and is applied as two separate commands.
        /// </summary>
        private const byte READ_PROT = 0x02;
        private const byte READ_WRITE_PROT = 0x03;

        //Atlas I2C commands
        private const byte CMD_WR_FS_CONFIG = 0x10;
        /// <summary>
        /// FS write and read commands add the profile number to their base, so FS1 to FS8 are
        /// written with 0x11 to 0x18 and read with 0x31 to 0x38. Load-checksum adds 0 for the
        /// common profile and 1 to 8 for the FS profiles, giving 0x80 to 0x88.
        /// </summary>
        private const byte CMD_RD_FS_CONFIG = 0x30;
        private const byte CMD_WR_COM_CONFIG = 0x40;
        private const byte CMD_RD_COM_CONFIG = 0x50;
        /// <summary>
        /// Requests the 36-byte status block that ReadStatusInfo reads. Every ATLAS operation
        /// issues it first and stores the reply in m_baStatusData before using any field of it.
        /// </summary>
        private const byte CMD_LOAD_STAT = 0x70;
        private const byte CMD_LOAD_CHECKSUM = 0x80;
        private const byte CMD_PROT_CONFIG_WR = 0x90;
        private const byte CMD_PROT_CONFIG_RD = 0xA0;
        private const byte CMD_UPD_SLAVE_ADDR = 0x60;
        /// <summary>
        /// Atlas_Disconnect sends this as a single 7-byte request with no data. The following
        /// 4-byte reply must then pass the bit tests there.
        /// </summary>
        private const byte CMD_RESET = 0xC0;

        //Atlas status regsiter
        private const int STATUS_FAMILY_ID = 0;
        /// <summary>
        /// Byte offsets into the status block. Two-byte fields are stored low byte first:
        /// GetProtectionLevel combines bytes 8 and 9 that way, GetDeviceID swaps bytes 2 and 3 into
        /// high-first order, and PrintAtlasData reads the valid-profile mask from bytes 26 and 27.
        /// </summary>
        private const int STATUS_DEVICE_ID = 2;
        private const int STATUS_FW_REVISION = 4;
        private const int STATUS_I2C_ADDR = 6;
        private const int STATUS_PROTECTION = 8;
        /// <summary>
        /// ProfileOnPackets also writes this value, 26, into byte 2 of every full write packet. 26
        /// also equals the 27-byte full packet length minus one, which is the rule the tail packet
        /// follows.
        /// </summary>
        private const int STATUS_VALID_PROFILES = 26;

        //Sizes
        private const int SIZE_FS_PROFILE = 12;
        /// <summary>
        /// GetProfilesSize uses SIZE_FS_PROFILE and SIZE_COMMON_PROFILE as indexes into the status
        /// block, where the device reports the two profile sizes; they are not the sizes
        /// themselves. Atlas_Connect also uses SIZE_COMMON_PROFILE as its probe retry count of 10.
        /// </summary>
        private const int SIZE_COMMON_PROFILE = 10;
        /// <summary>
        /// Length of the status read. m_baStatusData starts as this many zero bytes, so before any
        /// status read GetProfilesSize succeeds with both sizes 0.
        /// </summary>
        private const int SIZE_STAT_PROFILE = 36;
        /// <summary>
        /// The protection and CPRF blocks in progMemAddr_ATLAS are one byte each. FormatDataString
        /// fills the first with the protection bits and the second with the I2C address.
        /// </summary>
        private const int SIZE_PROT = 0x01;

        //Handshake bit
        private const int HANDSHAKE_OFFSET = 27;

        #endregion

        /*KitProg/MiniProg3 have limitations in fetching back-to-back
        I2C transactions without any delay in between */
        private const int I2C_DELAY = 100; //in millisecs

        #region CY3275 definitions

        /// <summary>
        /// Every kit command and status read in the CY3275 region goes to I2C address 0.
        /// curStatusRegAddr is the register byte that updateCurStatusRegister writes in front of
        /// its status value.
        /// </summary>
        public const int I2C_ADDR_CY3275 = 0;
        public const int curStatusRegAddr = 2;

        /// <summary>
        /// checkStatusRegister only tests the status byte for 0 and for F_FAIL. F_OK is never
        /// compared, so any nonzero value other than 0xF0 counts as a pass.
        /// </summary>
        public const byte F_OK = 0x0F;		// Function OK.
        public const byte F_FAIL = 0xF0;	// Function fail.

        /// <summary>
        /// Number of polls each kit command waits for. With I2C_DELAY of 100 ms before every poll,
        /// the wait is 600 × 100 ms, about 60 seconds, before the loop ends with the operation
        /// marked failed.
        /// </summary>
        private const int TIMEOUT = 600;
        private const int BASE_LEN = 7;	//	Base Length - A minimum 7 bytes are required as a part of each command.

        private const byte CY22050_FACTORY_MASK = 0x80;				//Factory bit: 1 means "NOT FILED PROGRAMMABLE OR FACTORY PREPROGRAMMED", 0 means "FILED PROGRAMMABLE".
        private const byte CY22050_INDUSTRIAL_MASK = 0x01;			//Industrial Grade: 1 means industrial, 0 means commercial
        private const byte CY22050_ID_CODE = 0x0D;					//Device ID Code
        /// <summary>
        /// Hardware ID that changes Hercules behaviour. With this kit, HerculesPowerOn supplies
        /// power whenever a target check is requested and skips the I2C probe when none is. The
        /// eFuse voltage check also lets this kit continue after user confirmation. It equals key
        /// 21 of m_supportedHWID.
        /// </summary>
        private const byte HERCULES_PROGRAMMING_KIT_ID = 21;

        /*
         * HERCULES section start
         * */

        private const byte HERCULESADDR_DEVICEID = 0x00;
        /// <summary>
        /// HerculesWriteRegister writes these register addresses one value at a time. Most command
        /// helpers below pulse one of them, writing 0, then a bit pattern, then usually 0 again,
        /// followed by a short sleep.
        /// </summary>
        private const byte HERCULESADDR_NOTIFY = 0x03;
        private const byte HERCULESADDR_INTERRUPTMASK = 0x04;
        private const byte HERCULESADDR_SOFTRESET = 0xCF;
        private const byte HERCULESADDR_XTALTRIMTRIGGER = 0x63;
        private const byte HERCULESADDR_XTPATTERN = 0xD7;
        /// <summary>
        /// One register serves three helpers as separate bits: HerculesCopyEFuseToNVMCopyCmd sets
        /// bit 7, HerculesCopyNVMCopyToNVMRegistersCmd bit 5 and HerculesLoopLockCmd bit 0.
        /// </summary>
        private const byte HERCULESADDR_PROGRAMCMD1 = 0x60;
        private const byte HERCULESADDR_MISCCTRL = 0x51;
        private const byte HERCULESADDR_PROGCMD = 0x61;
        private const byte HERCULESADDR_LARGECHANGE = 0x62;
        private const byte HERCULESADDR_DBGSTATUSDATA1 = 0xE0;
        private const byte HERCULESADDR_LOCK = 0x19;
        /// <summary>
        /// Shifts into the JEDEC lock byte at index HERCULESADDR_LOCK, masked with TWODIGITS_MASK.
        /// Bits 4:3 give the power option that decides volatile programming, and bits 6:5 give the
        /// programming voltage. Example: 0x28 gives power option 1, volatile, and voltage choice 1,
        /// which is 2.5 V.
        /// </summary>
        private const byte LOCK_OFFSET = 0x3;
        private const byte VDD_OFFSET = 0x5;
        /// <summary>
        /// Hercules power thresholds in millivolts. A reading under 400 mV is treated as an
        /// unpowered target and power is supplied. After that at least 1600 mV is needed for any
        /// access, and eFuse programming expects 2400 to 2600 mV.
        /// </summary>
        private const int VOLTAGE_NOISE_RANGE_MV = 400;
        private const int HERCULES_MIN_REQUIRED_VOLTAGE_MV = 1600;
        private const int HERCULES_EFUSE_PROG_MIN_VOLTAGE_MV = 2400;
        private const int HERCULES_EFUSE_PROG_MAX_VOLTAGE_MV = 2600;

        //Registers
        private const int REGISTER_NCAL_CTRL = 0x01;
        /// <summary>
        /// HerculesVerifyUserData accepts a device value of DEVICE_NADC where the JEDEC has
        /// JEDEC_NADC. It does so only at index 1 of the common block and only for JEDEC names that
        /// m_NADCDefectDeviceMask matches.
        /// </summary>
        private const int DEVICE_NADC = 5;
        private const int JEDEC_NADC = 4;
        private const int REGISTER_DRV_CTRL = 0x04;
        private const int REGISTER_XO_CTRL = 0x08;
        /// <summary>
        /// COMMON_SECTION_ADDR equals 0x50, the common block address in progMemAddr_Hercules.
        /// Verify and read logging use it to recognise that block for trim masking.
        /// </summary>
        private const int COMMON_SECTION_ADDR = 80;
        private const int COMMON_SECTION_JEDEC_ADDR = 24;

        //Bit masks
        private const byte TWODIGITS_MASK = 0x3;
        /// <summary>
        /// Used inverted, it clears the low four bits of the two trim registers in read data, e.g.
        /// 0x5A becomes 0x50. Those bits therefore never take part in verification or in the read
        /// log.
        /// </summary>
        private const byte R_CAL_RC_CAL_MASK = 0xF;

        /// <summary>
        /// Sections with an index below 4 are the FS blocks of progMemAddr_Hercules.
        /// HERCULES_IMAGE_SIZE is the sum of all its section sizes, 6 + 6 + 6 + 6 + 8 + 3 = 35.
        /// </summary>
        private const byte HERCULES_MEMMAP_FS_NUMBER = 4;
        private const int HERCULES_IMAGE_SIZE = 35;

        //ClockProgrammer error codes
        public const int S_OK = 0;
        /// <summary>
        /// Helpers return these codes or a programmer status. SUCCEEDED treats any value from 0
        /// upward as success, so positive programmer codes pass as well.
        /// </summary>
        public const int E_FAIL = (-1);

        /// <summary>
        /// Returns the same dictionary instance the class uses. Changes a caller makes to it change
        /// which hardware IDs Hercules_Connect accepts.
        /// </summary>
        public Dictionary<int, string> SupportedHWID
        {
            get
            {
                return m_supportedHWID;
            }
        }
        /// <summary>
        /// Voltage strings passed to pp.SetPowerVoltage. CheckPowerConfiguration picks one from the
        /// programmer's capability mask, and Hercules_Program picks one from the JEDEC lock byte.
        /// </summary>
        private const string PROG_VOLTAGE_1_8_STR = "1.8";
        private const string PROG_VOLTAGE_2_5_STR = "2.5";
        private const string PROG_VOLTAGE_3_3_STR = "3.3";
        #endregion

        /// <summary>
        /// When m_programmer names the programmer checked in HerculesCheckEFuseProgammingPower,
        /// hardware revisions at or below this value make the user confirm before eFuse
        /// programming. Such revisions are also allowed outside the voltage range after a second
        /// confirmation.
        /// </summary>
        private const int DEFECTED_MP3_HWID = 2;
        /// <summary>
        /// Log sinks. Every message goes out through AppendTextToLog or AppendRangeToLog, and with
        /// no subscriber the messages are dropped.
        /// </summary>
        public event SetLogDelegate Event_AppendTextToLog;
        public event SetLogRangeDelegate Event_AppendRangeToLog;

        #region Loclal variables
        /// <summary>
        /// Address used by every ATLAS transfer. Atlas_Connect copies it from m_I2CAddr, and
        /// Atlas_Program, ProgramI2C and VerifyI2C overwrite it with the address read from the
        /// status block. WriteProfile switches it to m_initialI2CAddr after each packet.
        /// </summary>
        int m_AtlasI2CAddr;
        /// <summary>
        /// WriteProfile moves m_AtlasI2CAddr to this address after each packet it sends. It holds
        /// the connect address until ProgramI2C stores the new JEDEC address just before sending
        /// the update command.
        /// </summary>
        int m_initialI2CAddr;
        /// <summary>
        /// CY3275_Connect sets this from getKitVersion. Program uses it to send families other than
        /// ATLAS and HERCULES to CY3672A_Program instead of CY3275_Program.
        /// </summary>
        kitVersion m_connectedKitVersion = kitVersion.CY3675;
        /// <summary>
        /// Hercules device image of HERCULES_IMAGE_SIZE bytes, laid out section by section in
        /// progMemAddr_Hercules order. Hercules_Read fills it, and Hercules_Save and
        /// Hercules_Checksum consume it.
        /// </summary>
        byte[] m_HerculesImage;
        /// <summary>
        /// Hercules_Connect records this only when the programmer name matches the one checked
        /// there and the ID is in m_supportedHWID. Hercules_Disconnect resets it to 0, which
        /// HerculesPowerOn treats like any programmer other than kit 21.
        /// </summary>
        int m_connectedHWID;
        /// <summary>
        /// First token of the programmer version string, set by CheckProgrammer during
        /// Hercules_Connect. Hercules_Connect and HerculesCheckEFuseProgammingPower compare it by
        /// name.
        /// </summary>
        string m_programmer;
        /// <summary>
        /// Latest ATLAS status block, shared by GetProfilesSize, GetProtectionLevel, GetI2CAddress,
        /// GetDeviceID and GetFamilyID. Each ATLAS operation replaces it with a fresh read before
        /// using those helpers.
        /// </summary>
        byte[] m_baStatusData = new byte[SIZE_STAT_PROFILE];

        #region Error message for Atlas
        /// <summary>
        /// GetErrorMessage looks up the whole byte, so only these single values have messages. A
        /// status with two bits set, such as 0x03, gets the unknown-error text.
        /// </summary>
        private Dictionary<byte, string> m_ErrorMessages = new Dictionary<byte, string>()
        {
		    {0x01, Resource.ErrorCRC},
		    {0x02, Resource.ErrorInvalidCommand},
		    {0x04, Resource.ErrorProtocolViolation},
		    {0x08, Resource.ErrorI2CCommunication},
		    {0x10, Resource.ErrorWriteFlash},
		    {0x80, Resource.ErrorAtlasRWProteced}
	    };
        #endregion

        #region Memory map for CY5077 kit
        /// <summary>
        /// Eleven address and size pairs: common, FS1 to FS8, protection and CPRF. The sizes are
        /// the strides of the JEDEC image, 128 + 8 × 256 + 1 + 1 = 2178 bytes, while the sizes
        /// actually sent come from the status block. ProgramProfiles walks the first nine pairs;
        /// FormatDataString writes all eleven as L sections.
        /// </summary>
        public int[] progMemAddr_ATLAS = new int[] { COMMON_ADDR, 128,/*Common*/
                                                   FS1_ADDR, 256,/*FS1*/
                                                   FS2_ADDR, 256,/*FS2*/
                                                   FS3_ADDR, 256,/*FS3*/
                                                   FS4_ADDR, 256,/*FS4*/
                                                   FS5_ADDR, 256,/*FS5*/
                                                   FS6_ADDR, 256,/*FS6*/
                                                   FS7_ADDR, 256,/*FS7*/
                                                   FS8_ADDR, 256,/*FS8*/
                                                   200000, SIZE_PROT,/*Protection*/
                                                   300000, SIZE_PROT};/*CPRF*/

        /// <summary>
        /// Pairs of device byte address and byte count. Here the counts add to 16 + 8 + 9 + 1 = 34,
        /// the same count readDevice adds for this family. CY3275_Save, prettyPrint and shiftData
        /// walk the image in this pair order.
        /// </summary>
        public int[] progMemAddr_CYFLEXO_INSIDE = new int[] { /*Shadow 0, 4 pages, 16 slave addresses*/
                                                   0x010, 0x10,
                                                   /*PRF 1 page,  32 slave data bytes*/
                                                   0x020, 0x08,
                                                   /*Shadow 1, 8 pages, 64 slave addresses*/
                                                   0x040, 0x09,
                                                   /*CPRF 1 page, 10 slave data bytes*/
                                                   0x04A, 0x01};

        public int[] progMemAddr_CYFLEXO_OUTSIDE = new int[] { 0x010, 0x18,
                                                   /*Shadow 1, 8 pages, 64 slave addresses*/
                                                   0x040, 0x09};
        /// <summary>
        /// A single 12-byte block at 0x040. readDevice adds the same 12 bytes for this family, and
        /// shiftData sends it as one 13-byte write whose first byte is the buffer offset 7.
        /// </summary>
        public int[] progMemAddr_CY5077 = { /*page 1*/
                                                0x040, 0x0C}; /*User Common */

        /// <summary>
        /// The counts add to 6 + 6 + 6 + 16 × 8 = 146 bytes, matching the length readDevice adds
        /// for this family.
        /// </summary>
        public int[] progMemAddr_CY5057 = {    /*Config Pages (page 0,1,2,3,4,5,6,7,8,9 - data)*/
                                                0x008, 0x0006,
                                                0x040, 0x0006,
                                                0x048, 0x0006,
                                                0x080, 0x0010,
       	                                /*CPRF pages  (page 10,11,12,13,14,15 - DATA)*/
                                                0x090, 0x0010,
                                                0x0A0, 0x0010,
                                                0x0B0, 0x0010,
                                                0x0C0, 0x0010,
                                                0x0D0, 0x0010,
                                                0x0E0, 0x0010,
                                                0x0F0, 0x0010};
    
        /// <summary>
        /// The counts add to 16 + 16 + 4 × 13 + 8 × 6 + 16 + 4 = 152 bytes. This map and the
        /// 152-byte read length are also the defaults for any family code not listed, including 0.
        /// </summary>
        public int[] progMemAddr_CY25400 = { /*Config Pages (page 2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17 - DATA)*/
                                                0x020, 0x0010,
                                                0x030, 0x0010,
                                                0x040, 0x000D,
                                                0x050, 0x000D,
                                                0x060, 0x000D,
                                                0x070, 0x000D,
                                                0x080, 0x0006,
                                                0x088, 0x0006,
                                                0x090, 0x0006,
                                                0x098, 0x0006,
                                                0x0A0, 0x0006,
                                                0x0A8, 0x0006,
                                                0x0B0, 0x0006,
                                                0x0B8, 0x0006,
                                                0x0C0, 0x0010,
                                                0x0D0, 0x0004};        

        /// <summary>
        /// The counts add to 16 + 4 + 16 + 8 = 44 bytes, the length readDevice adds for this
        /// family.
        /// </summary>
        public int[] progMemAddr_CY22381 = { /*Page 1 - config bytes & device identification */
                                                /* CLK2_TRU_*/
                                                8, 16,
                                                /* Smart clock*/
                                                24, 4,
                                                /*Page 4*/
                                                64, 16, 80, 8 };
        /// <summary>
        /// Same pairs as progMemAddr_CY5057, 146 bytes in all, and readDevice adds 146 for this
        /// family too.
        /// </summary>
        public int[] progMemAddr_CY25100 = { /*Config Pages (page 0,1,2,3,4,5,6,7,8,9 - data)*/
                                                0x008, 0x0006,
                                                0x040, 0x0006,
                                                0x048, 0x0006,
                                                0x080, 0x0010,
       	                                /*CPRF pages  (page 10,11,12,13,14,15 - DATA)*/
                                                0x090, 0x0010,
                                                0x0A0, 0x0010,
                                                0x0B0, 0x0010,
                                                0x0C0, 0x0010,
                                                0x0D0, 0x0010,
                                                0x0E0, 0x0010,
                                                0x0F0, 0x0010};

        /// <summary>
        /// The counts add to 5 + 1 + 8 + 12 × 16 = 206 bytes. The first address, 8, is the base
        /// CY22050CheckIDCode subtracts from the ID code address 0x0D to get image offset 5.
        /// </summary>
        public int[] progMemAddr_CY22050 = { /*Config Pages*/ 
                                                8, 5,
                                                13, 1,
                                                14, 8,
                                                /*CPRF pages  */
                                                64, 16, 80, 16, 96, 16, 112,16, 128, 16, 144,16, 160, 16, 176, 16, 192, 16,
                                                208,16, 224, 16, 240, 16};
        /// <summary>
        /// The counts add to 12 + 12 × 16 = 204 bytes, the length readDevice adds for this family.
        /// </summary>
        public int[] progMemAddr_CY23FP12 = {   8, 12,
                                                /*CPRF pages  */
                                                64, 16, 80, 16, 96, 16, 112,16, 128, 16, 144,16, 160, 16, 176, 16, 192, 16, 
                                                208, 16, 224, 16, 240, 16  };                                    

        /// <summary>
        /// Mode numbers passed to pp.I2C_DataTransfer. Hercules routines write with I2C_WRITEMODE,
        /// while ATLAS writes use a local WRITE_MODE of 10; both paths read with I2C_READMODE.
        /// </summary>
        int I2C_WRITEMODE = 0x02;
        int I2C_READMODE = 0x0B;

        /// <summary>
        /// Stored as bytes, so every address and size must fit in one byte. The JEDEC image follows
        /// the same order: FS0 to FS3 at bytes 0 to 23, the 0x50 block at 24 to 31 and the 0xD4
        /// block at 32 to 34. JEDEC byte 25 therefore lines up with register 0x51, and bytes 27 and
        /// 31 with registers 0x53 and 0x57.
        /// </summary>
        public byte[] progMemAddr_Hercules = new byte[] { /* (Step size is 2) (address and size pairs repeated) */
            0x10, 0x06, // OTP FS0  
            0x20, 0x06, // OTP FS1  
            0x30, 0x06, // OTP FS2  
            0x40, 0x06,  // OTP FS3  
            0x50, 0x08, // OTP GCD  
            0xD4, 0x03 // XTAL/PFD/RC TRIM, NOT A MEMORY MAP VALUE! 
        };
        #endregion

        /// <summary>
        /// Load fills this from passedJedec. deviceName is matched against the selected device, and
        /// JedecData is decoded by passedJedec.StringToBytes wherever an operation needs the image
        /// bytes.
        /// </summary>
        public ActiveJedec m_ActiveJedec;                        // Active JEDEC file in memory

        /// <summary>
        /// Record built by LoadDataBase. Its fields are readonly, so a record cannot change once
        /// the list is built. A default instance, as m_ActiveDevice starts, has null strings and
        /// family code 0, and the public operations route that code to the kit path.
        /// </summary>
        public struct CDeviceInfo
        {
            public readonly string sFamilyName;                     // Name of device's family
            public readonly string sGroupName;                      // Name of device's group (for user interface)
            public readonly string sDeviceName;                     // Name of device
            public readonly int iDeviceType;                        // OTP or MTP
            public readonly int iFamilyCode;                        // Device Code
            public readonly int iDaughterBoardID;                   // Daughter board ID code
            public readonly int iPins;                              // Number of device pins
            public readonly string sSocketName;                     // Name of socket in DB
            /// <summary>
            /// Packed 4-byte silicon ID records. Line type 3 may give several, type 4 gives one
            /// record whose first byte is parsed from hex, and type 2 gives four zeros.
            /// </summary>
            public readonly byte[] siliconIDs;                 // silicon ID of device
            public readonly string sPackage;                        // device package

            public CDeviceInfo(string sFamilyName, string sGroupName, string sDeviceName, int iDeviceType, int iFamilyCode,
                        int iDaughterBoardID, int iPins, string sSocketName, byte[] siliconIDs, string sPackage)
            {
                this.sFamilyName = sFamilyName;
                this.sGroupName = sGroupName;
                this.sDeviceName = sDeviceName;
                this.iDeviceType = iDeviceType;
                this.iFamilyCode = iFamilyCode;
                this.iDaughterBoardID = iDaughterBoardID;
                this.iPins = iPins;
                this.sSocketName = sSocketName;
                this.siliconIDs = siliconIDs;
                this.sPackage = sPackage;
            }
        }

        /// <summary>
        /// Fields of the loaded JEDEC file. jedecPath stays null until a Load succeeds, which
        /// PrintChecksum treats as no file loaded. verifyToJedec compares JedecData as text with
        /// upper-case hex of the kit image.
        /// </summary>
        public struct ActiveJedec
        {
            public string deviceName;
            public string JedecData;
            public string JedecUnivChecksum;
            public string JedecGaldeniaChecksum;
            public string JedecExtra;
            public string jedecPath;
        }

        /// <summary>
        /// Actions is the heading text, Results the message, and showTime tells the handler whether
        /// to stamp the row; range rows are passed through unchanged.
        /// </summary>
        public delegate void SetLogDelegate(string Actions, string Results, bool showTime);
        public delegate void SetLogRangeDelegate(string[][] rows);

        /// <summary>
        /// Compared with CDeviceInfo.iDeviceType. An OTP device gets a blank check before kit
        /// programming and after a kit read.
        /// </summary>
        public enum deviceTypeInfo
        {
            OTP,  //0
            MTP,  //1
        }

        /// <summary>
        /// Values are the family codes stored in the device files and in iFamilyCode. Kit commands
        /// put the code in the high nibble of one byte, so only codes below 16 survive that cast.
        /// Families CY22381 to CY23FP12, codes 6 to 9, require the kitVersion.CY3672A firmware in
        /// CY3275_Connect.
        /// </summary>
        public enum devicefamilyInfo
        {
            NONE,   //0
            CY25400,//1
            CY5057, //2
            CY5077, //3         
            CYFLEXO_INSIDE, //4
            CYFLEXO_OUTSIDE, //5
            CY22381, //6
            CY25100, //7
            CY22050, //8
            CY23FP12, //9
            ATLAS,  //10
            HERCULES
        }

        // Command register: holds the command currently sent to a slave, the command
        // which it is currently processing or has just processed
        public enum command
        {
            /// <summary>
            /// Low-nibble operation codes. Each kit routine below builds its command as the family
            /// code shifted left 4, OR this code, writing the numbers as literals, so those
            /// literals must stay in step with this list.
            /// </summary>
            CMD_NONE = 0x00,

            CMD_RESET = 0x01,           //reset both master and slave
            CMD_TEST_MODE = 0x02,       //prepare state for data shifting
            CMD_READ_DATA = 0x03,       //instructs slave to read data from target
            CMD_WRITE_DATA = 0x04,      //instructs slave to write data to target
            CMD_BLANK_CHK = 0x05,       //check memory is blank or something is there
            CMD_PROG_PULSE = 0x06,      //program the target
            CMD_MARGIN_LOAD = 0x07,     //verify the programmed target
            CMD_DB_DETECT = 0x08,       //target-board validations
            CMD_LED_PE = 0x09,          //Programming error
            CMD_LED_PO = 0x0A,          //Programming is OK
            CMD_LED_USB_ON = 0x0B,      //USB connect is okay
            CMD_LED_USB_OFF = 0x0C,     //USB Disconnected
            CMD_LED_CHECK = 0x0D,       //Check complete
            CMD_GET_VERSION = 0x0E      //Get fw version
        }

        //Device transfer error codes, when checking the status register
        public enum statusErrorCode
        {
            /// <summary>
            /// Results of checkStatusRegister. ATLAS code also compares the status byte of a reply
            /// with PASS, 0, to decide that the device is idle.
            /// </summary>
            PASS = 0,
            NOT_READY = 1,
            COM_FAIL = 2,
            OP_FAIL = 3
        }

        //Indexed locations of the returned data from checking the status register
        public enum statusRegister
        {
            /// <summary>
            /// Order of the three bytes checkStatusRegister reads: the echo of the command, the
            /// command status, then the current status.
            /// </summary>
            CMD_REG = 0,
            CMD_STATUS_REG = 1,
            CUR_STATUS_REG = 2
        }

        //Reflects Current Status Register; not fully implemented
        public enum currentStatusRegister
        {
            /// <summary>
            /// updateCurStatusRegister writes these to the kit. MASTER_STATUS_CHKED follows every
            /// poll loop, and MASTER_WRITE_DONE follows once shiftData has sent all data blocks.
            /// </summary>
            SLAVE_READY_ACTIVITY = 0x00,
            SLAVE_PROCESS_COMMAND = 0x01,
            SLAVE_COMMAND_DONE = 0x02,

            MASTER_STATUS_CHKED = 0x03,
            MASTER_WRITE_DONE = 0x04,
            MASTER_READ_DONE = 0x05
        }

        /// <summary>
        /// getKitVersion returns only CY3672A, when the version command is acknowledged, or CY3675
        /// in every other case.
        /// </summary>
        public enum kitVersion
        {
            CY3675 = 0,
            CY3672A = 1,
            CY3679 = 2
        }

        /// <summary>
        /// Keys are hardware IDs from pp.GetProgrammerRevID, and values are the names logged on
        /// connect. Key 21 equals HERCULES_PROGRAMMING_KIT_ID.
        /// </summary>
        private Dictionary<int, string> m_supportedHWID = new Dictionary<int, string>()
		{
		    {5, "CY3679"},//ES3
		    {53, "CY3676"},//ES13
            {37, "CY3677"},//ES14
		    {21, "CY364x"},//ES10
            {3, "MiniProg3"}
		};
        #endregion

        /// <summary>
        /// Error messages of the current operation. Public operations clear it at the start and
        /// usually after logging, so GetLastError sees an entry only when a failure path left one
        /// in place.
        /// </summary>
        List<string> m_Errors = new List<string>();
        /// <summary>
        /// Device list from LoadDataBase, in file and line order. SetDevice takes the first
        /// matching entry, so this order decides which record wins.
        /// </summary>
        List<CDeviceInfo> m_DeviceDB;               // Device information

        #region ErrorFactoryJED
        /// <summary>
        /// Accepts the prefix followed by exactly two characters, each 1 or 2.
        /// HerculesVerifyUserData applies it to the JEDEC device name.
        /// </summary>
        private static readonly Regex m_NADCDefectDeviceMask =
            new Regex("^CY294[1-2]{2}?$",
            RegexOptions.Compiled);
        #endregion
        #region Variables concerned with targets and the targets' files
        /// <summary>
        /// Selected device, set by SetDevice. Every operation reads its family code, name, type,
        /// daughter-board ID or silicon IDs from here.
        /// </summary>
        public CDeviceInfo m_ActiveDevice = new CDeviceInfo();  // The current device
        public ushort m_usChecksum;                           // Checksum of current device
        /// <summary>
        /// Last device image. The kit path stores the readDevice reply here, a 7-byte header
        /// followed by the data; Atlas_Read stores profiles, each followed by two sum bytes.
        /// CY3275_Save formats whatever image is held at the time.
        /// </summary>
        public byte[] m_baFlashImage;                         // Bytes from device flash
        /// <summary>
        /// Last 7-byte daughter-board reply from dbCheck; byte 3 holds the board ID.
        /// </summary>
        public byte[] m_baDB;
        /// <summary>
        /// Address for all Hercules transfers and the starting address for ATLAS. It is set only
        /// through SetI2CAddr.
        /// </summary>
        public int m_I2CAddr;
        #endregion

        /// <summary>
        /// Single parser instance. Load fills it, the checksum routines read the file checksum from
        /// it, and every image conversion between bytes, bits and strings goes through it.
        /// </summary>
        Jedec passedJedec = new Jedec();            // JEDEC file object

        /// <summary>
        /// Builds the device list at construction. File and parse errors from LoadDataBase are not
        /// caught here and reach whoever constructs the object.
        /// </summary>
        public ClockProgrammerOperations()
        {

            m_DeviceDB = LoadDataBase();                        // Prepareing device DB

        }

        // Works the same as the macro SUCCEEDED in C/C++
        bool SUCCEEDED(long hr)
        {
            // Takes a long, so any int status widens into it. Zero and positive values count as
            // success, consistent with S_OK = 0 and E_FAIL = -1.
            return (hr >= 0);
        }

        #region General

        /// <summary>
        /// Reads every file in the Clock folder line by line. The first character of a line picks
        /// the record type, and empty lines or lines starting with anything other than 1 to 4 are
        /// skipped. A type 1 line sets the family and group for the records after it in the same
        /// file.
        /// </summary>
        private List<CDeviceInfo> LoadDataBase()
        {
            List<CDeviceInfo> m_DeviceDB = new List<CDeviceInfo>();

            //Field delimiters
            char[] delim = { ',' };
            string[] colms;

            CDeviceInfo deviceData;
            // The folder sits next to the executing assembly. It is created when missing, which
            // leaves the device list empty instead of failing.
            String _folder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Clock";

            if (!Directory.Exists(_folder))
            {
                Directory.CreateDirectory(_folder);
            }

            // Every file in the folder is read, whatever its extension, in the order GetFiles
            // returns.
            String[] _files = Directory.GetFiles(_folder);
            foreach (String _file in _files)
            {
                String[] lines = File.ReadAllLines(_file);

                // Family and group reset to Unknown for each file, so records before the first
                // type 1 line of a file carry Unknown.
                String family = "Unknown", group = "Unknown";
                foreach (string line in lines)
                {
                    if (line.Length > 0)
                    {
                        switch (line[0])
                        {
                            // Type 1: field 1 is the family and field 2 the group. A line with
                            // fewer than three fields changes nothing.
                            case '1':
                                colms = line.Split(delim);
                                if (colms.Length > 2)
                                {
                                    family = colms[1].Trim();
                                    group = colms[2].Trim();

                                }
                                break;
                            // Type 2 needs at least 8 fields: 1 name, 2 family code, 3
                            // daughter-board ID, 4 device type, 5 pin count, 6 package, 7 socket.
                            // The silicon ID is four zero bytes. A numeric field that does not
                            // parse throws from Convert.ToInt32.
                            case '2':
                                colms = line.Split(delim);
                                if (colms.Length > 7)
                                {
                                    deviceData = new CDeviceInfo(family, group,
                                         colms[1].Trim(),                           // Device Name
                                         Convert.ToInt32(colms[4].Trim()),          // Device Type
                                         Convert.ToInt32(colms[2].Trim()),          // Family Code
                                         Convert.ToInt32(colms[3].Trim()),          // Daughter board ID
                                         Convert.ToInt32(colms[5]),                 // # of device pins
                                         colms[7].Trim(),                           // Socket Name
                                         new byte[4],                               // silicon ID of device
                                         colms[6].Trim());                          // device package        

                                    m_DeviceDB.Add(deviceData);
                                }
                                break;
                            // Type 3 holds a variable number of silicon IDs from field 3, so the
                            // later fields shift. Example:
                            // 3,NAME,10,01_02_03_04,05_06_07_08,0,8,PKG,SOCK has two IDs, so type
                            // is field 5, pins field 6, package field 7 and socket field 8. The
                            // daughter-board ID is 0.
                            case '3':
                                colms = line.Split(delim);
                                if (colms.Length > 7)
                                {
                                    int siidOffset = 3;
                                    //Get SIIDs
                                    byte[] siids = AtlasGetSIIDFromDB(colms, siidOffset);
                                    // Four bytes per silicon ID, so this counts IDs; it equals the
                                    // number of fields AtlasGetSIIDFromDB accepted.
                                    int siidSize = siids.Length / 4;    //4 = hardcoded sii size
                                    deviceData = new CDeviceInfo(family,
                                                                 group,
                                                                 colms[1].Trim(),                           //Device name
                                                                 Convert.ToInt32(colms[siidOffset + siidSize].Trim()),            // Device Type
                                                                 Convert.ToInt32(colms[2].Trim()),          // Family Code
                                                                 0,
                                                                 Convert.ToInt32(colms[siidOffset + siidSize + 1].Trim()), //Pins
                                                                 colms[siidOffset + siidSize + 3].Trim(),  // Socket Name
                                                                 siids,                                  //Debice silicon IDs
                                                                 colms[siidOffset + siidSize + 2].Trim());  // device package
                                    m_DeviceDB.Add(deviceData);

                                }
                                break;
                            // Type 4 uses the type 2 layout, except that field 3 is one hex byte
                            // placed first in the silicon ID and the daughter-board ID is 0.
                            // IsHerculesConnected compares the device ID register with that byte.
                            case '4':
                                colms = line.Split(delim);
                                if (colms.Length > 7)
                                {
                                    deviceData = new CDeviceInfo(family, group,
                                       colms[1].Trim(),                           // Device Name
                                       Convert.ToInt32(colms[4].Trim()),          // Device Type
                                       Convert.ToInt32(colms[2].Trim()),          // Family Code
                                       0,                                         // Daughter board ID
                                       Convert.ToInt32(colms[5].Trim()),          // # of device pins
                                       colms[7].Trim(),                           // Socket Name
                                        new byte[] { byte.Parse(colms[3].Trim(), System.Globalization.NumberStyles.AllowHexSpecifier), 0, 0, 0 }, // silicon ID of device
                                        colms[6].Trim()  );                         // device package              

                                    m_DeviceDB.Add(deviceData);
                                }
                                break;
                            default: break;
                        }
                    }
                }
            }
            return m_DeviceDB;
        }
        //This turns an underscore-separated string into a byte array
        private byte[] ConvertStringToByteArray(string inputStr)
        {
            // Always four bytes. Fewer than four parts leave the rest zero, and each part is
            // parsed as hex, e.g. 0A_1B_2C_3D gives 0x0A, 0x1B, 0x2C, 0x3D. AtlasGetSIIDFromDB
            // passes only strings with exactly four parts.
            byte[] answer = new byte[4];
            string[] stringsInByte = inputStr.Split('_');
            //Convert it to hex
            for (int i = 0; i < stringsInByte.Length; ++i)
            {
                answer[i] = byte.Parse(stringsInByte[i],
                    System.Globalization.NumberStyles.AllowHexSpecifier);
            }
            return answer;
        }

        #region ErrorInfo
        private void AppendTextToLog(string actions, string results, bool showTime)
        {
            // The event is raised only when a handler is attached; otherwise the message is
            // dropped silently.
            if (Event_AppendTextToLog != null)
                Event_AppendTextToLog(actions, results, showTime);
        }
        /// <summary>
        /// Sends each string as its own log row under the same actions heading.
        /// </summary>
        private void AppendTextsToLog(string actions, List<string> results, bool showTime)
        {
            foreach (string result in results)
            {
                AppendTextToLog(actions, result, showTime);
            }
        }
        private void AppendRangeToLog(string[][] rows)
        {
            if (Event_AppendRangeToLog != null)
                Event_AppendRangeToLog(rows);
        }
        #endregion

        /// <summary>
        /// Set the Programmer COM object
        /// </summary>
        /// <param name="pp">Programmer COM object</param>
        public void SetPPCOM(IPSoCProgrammerCOM_Object pp)
        {
            // Must be called before any device operation, since every transfer, power and version
            // request goes through pp.
            this.pp = pp;
        }
        private IPSoCProgrammerCOM_Object pp = null;

        #region Abstract layer

        /// <summary>
        /// Each entry is tested against three rules: equal names, a requested name that starts with
        /// the entry's name, or any entry with the factory prefix when the request has it too. The
        /// first entry in list order that meets any rule wins, so an entry named ABC is picked for
        /// a request ABC1 if it comes first. With no match the active device stays as it was.
        /// </summary>
        public int SetDevice(string device)
        {
            bool isFactoryDevice = device.StartsWith("CY294");
            for (int i = 0; i < m_DeviceDB.Count; i++)
            {
                /*when no device is successfully programmed after user's loading JEDEC */
                if (m_DeviceDB[i].sDeviceName == device ||
                    (device.StartsWith(m_DeviceDB[i].sDeviceName)) ||
                    (isFactoryDevice && m_DeviceDB[i].sDeviceName.StartsWith("CY294")))
                {
                    m_ActiveDevice = m_DeviceDB[i];
                    return S_OK;
                }
            }
            // The error is only stored, not logged; callers see it through GetLastError.
            m_Errors.Add(string.Format("Given Device ({0}) is not supported by Clock Programmer.", device));

            return E_FAIL;
        }

        public void SetI2CAddr(int i2cAddr)
        {
            m_I2CAddr = i2cAddr;
        }

        /// <summary>
        /// Returns only the newest error, or an empty string when the list is empty.
        /// </summary>
        public string GetLastError()
        {
            if (m_Errors.Count > 0)
                return m_Errors[m_Errors.Count - 1];
            return string.Empty;
        }

        /// <summary>
        /// Needs an exact name, unlike SetDevice. On a miss deviceInfo is the default record and
        /// E_FAIL is returned. The silicon ID array in the copy is the same array object as the one
        /// in the list.
        /// </summary>
        public int GetDeviceInfo(string deviceName, out CDeviceInfo deviceInfo)
        {

            deviceInfo = new CDeviceInfo();
            for (int i = 0; i < m_DeviceDB.Count; i++)
            {
                if (m_DeviceDB[i].sDeviceName == deviceName)
                {
                    deviceInfo = new CDeviceInfo(
                        m_DeviceDB[i].sFamilyName,
                         m_DeviceDB[i].sGroupName,
                         m_DeviceDB[i].sDeviceName,
                         m_DeviceDB[i].iDeviceType,
                         m_DeviceDB[i].iFamilyCode,
                         m_DeviceDB[i].iDaughterBoardID,
                         m_DeviceDB[i].iPins,
                         m_DeviceDB[i].sSocketName,
                         m_DeviceDB[i].siliconIDs,
                         m_DeviceDB[i].sPackage
                    );
                    return S_OK;
                }
            }
            return E_FAIL;
        }

        /// <summary>
        /// Names come in device list order; devs stays null only if the list itself is null.
        /// </summary>
        public void GetDeviceList(out string[] devs)
        {
            devs = null;
            if (m_DeviceDB != null)
            {
                devs = new string[m_DeviceDB.Count];

                for (int i = 0; i < m_DeviceDB.Count; i++)
                {
                    devs[i] = m_DeviceDB[i].sDeviceName;
                }
            }
        }

        /// <summary>
        /// Passes when either name contains the other, so a JEDEC name that adds a suffix to the
        /// selected name, or the reverse, is accepted. The kit verify and program paths use it. On
        /// mismatch it both logs and stores an error.
        /// </summary>
        bool compareToJedecDevice()
        {
            bool result = true;
            if ((!m_ActiveJedec.deviceName.Contains(m_ActiveDevice.sDeviceName)) && 
                (!m_ActiveDevice.sDeviceName.Contains(m_ActiveJedec.deviceName)))
            {
                AppendTextToLog(string.Empty, "Fail: The wrong JEDEC file.", false);
                result = false;
                m_Errors.Add(string.Format("The JEDEC file doesn't match the target device ({0})", m_ActiveDevice.sDeviceName));
            }
            return result;
        }
        #endregion

        // STF for Device API
        #region Device APIs

        public int Connect()
        {
            // Any non-negative result from the family routine returns S_OK, so callers get 0 for
            // every success. On failure the gathered errors are logged and cleared before
            // returning.
            int result = E_FAIL;
            m_Errors.Clear();
            
            try
            {
                if (m_ActiveDevice.iFamilyCode == (int)devicefamilyInfo.HERCULES)
                {
                    result = Hercules_Connect();
                }
                else if (m_ActiveDevice.iFamilyCode == (int)devicefamilyInfo.ATLAS)
                {
                    result = Atlas_Connect();
                }
                else
                {
                    result = CY3275_Connect();
                }

                if (SUCCEEDED(result))
                {
                    AppendTextToLog(string.Empty, string.Format("Successfully connected to {0} device.", m_ActiveDevice.sDeviceName), false);
                }
                else
                {
                    if (m_Errors.Count > 0)
                        AppendTextsToLog(string.Empty, m_Errors, false);
                    m_Errors.Clear();
                    return result;
                }
            }
            catch (Exception e)
            {
                // An exception becomes one logged message. The return value is whatever result
                // held when it was thrown, E_FAIL when the family routine itself threw.
                m_Errors.Add("An exception in the Connect() method. Please, restart the Clock Programmer. Error Message = " + e.Message);
                AppendTextsToLog(string.Empty, m_Errors, false);
                m_Errors.Clear();
                return result;
            }
            return S_OK;
        }

        public int Disconnect()
        {
            int result = E_FAIL;
            m_Errors.Clear();
            
            try
            {
                if (m_ActiveDevice.iFamilyCode == (int)devicefamilyInfo.HERCULES)
                {
                    result = Hercules_Disconnect();
                }
                else if (m_ActiveDevice.iFamilyCode == (int)devicefamilyInfo.ATLAS)
                {
                    result = Atlas_Disconnect();
                }
                else
                {
                    result = CY3275_Disconnect();
                }
                // Unlike Connect, a failed disconnect returns without logging, leaving the errors
                // in m_Errors for GetLastError.
                if (SUCCEEDED(result))
                {
                    AppendTextToLog(string.Empty, "Successfully disconnected from " + m_ActiveDevice.sDeviceName + ".", false);
                }
                else
                {
                    return result;
                }
            }
            catch (Exception e)
            {
                m_Errors.Add("An exception in the Disconnect() method. Please, restart the Clock Programmer. Error Message = " + e.Message);
                AppendTextsToLog(string.Empty, m_Errors, false);
                m_Errors.Clear();
                return result;
            }
            return S_OK;
        }

        public int Load(string jedecPath)
        {
            // Load does not depend on the selected device. It only parses the file and records its
            // fields, and the family and name checks happen later in the program and verify
            // routines.
            int result = E_FAIL;
            m_Errors.Clear();

            try
            {
                List<byte[]> passedBytes = new List<byte[]>();

                // When AnalyzeJedec returns false, a not-valid message is logged. An exception
                // anywhere in parsing or logging is reported as a load failure with E_FAIL.
                if (passedJedec.AnalyzeJedec(jedecPath))
                {
                    m_ActiveJedec.deviceName = passedJedec.getDevice();
                    m_ActiveJedec.JedecGaldeniaChecksum = passedJedec.getGaldeniaChecksum();
                    m_ActiveJedec.JedecUnivChecksum = passedJedec.getChecksum();
                    m_ActiveJedec.JedecData = passedJedec.getData();
                    m_ActiveJedec.JedecExtra = passedJedec.getExtra();
                    m_ActiveJedec.jedecPath = jedecPath;

                    string extras = m_ActiveJedec.JedecExtra;
                    if (extras != null)
                    {
                        // Splitting on each character of Environment.NewLine leaves empty entries
                        // between a carriage return and a line feed; the Length check below skips
                        // them.
                        string[] printLines = extras.Split(Environment.NewLine.ToCharArray());
                        // Lines are logged from last to first. The first line, reached when i is
                        // 1, is logged last and gets the Frequency Information heading.
                        for (int i = printLines.Length; i > 0; --i)
                        {
                            if (printLines[i - 1].Length > 0)
                            {
                                if (i == 1)
                                {
                                    AppendTextToLog("Frequency Information", printLines[i - 1].Trim(), false);
                                }
                                else
                                {
                                    AppendTextToLog(string.Empty, printLines[i - 1].Trim(), false);
                                }
                            }
                        }
                    }

                    result = S_OK;
                    AppendTextToLog("The active JEDEC file is set.", jedecPath, true);
                }
                else
                {
                    m_Errors.Add("The JEDEC file is Not valid.");
                    AppendTextsToLog(jedecPath, m_Errors, true);
                    m_Errors.Clear();
                }
            }
            catch
            {
                m_Errors.Add("Failed to load the JEDEC file. Please, provide the correct file or check the path.");
                AppendTextsToLog(jedecPath, m_Errors, true);
                m_Errors.Clear();
                return E_FAIL;
            }
            return result;
        }

        public int Save(string jedecPath)
        {
            // Atlas_Save and Hercules_Save read the device before writing the file. CY3275_Save
            // formats the image already held in m_baFlashImage, or zeros when none is held.
            int result = E_FAIL;
            m_Errors.Clear();

            try
            {
                if (m_ActiveDevice.iFamilyCode == (int)devicefamilyInfo.HERCULES)
                {
                    result = Hercules_Save(jedecPath);
                }
                else if (m_ActiveDevice.iFamilyCode == (int)devicefamilyInfo.ATLAS)
                {
                    result = Atlas_Save(jedecPath);
                }
                else
                {
                    result = CY3275_Save(jedecPath);
                }
                
            }
            catch (Exception e)
            {
                m_Errors.Add("An exception in the Save(jedecFile) method. Please, restart the Clock Programmer. Error Message = " + e.Message);
                AppendTextsToLog(string.Empty, m_Errors, false);
                m_Errors.Clear();
                return result;
            }
            return result;
        }

        public int CheckSum()
        {
            // A failure is logged only as a heading; the detailed reasons stay in m_Errors unless
            // an exception occurs.
            int result = E_FAIL;
            m_Errors.Clear();

            try
            {
                if (m_ActiveDevice.iFamilyCode == (int)devicefamilyInfo.HERCULES)
                {
                    result = Hercules_Checksum();
                }
                else if (m_ActiveDevice.iFamilyCode == (int)devicefamilyInfo.ATLAS)
                {
                    result = Atlas_Checksum();
                }
                else
                {
                    result = CY3275_Checksum();
                }
                if (!SUCCEEDED(result))
                {
                    AppendTextToLog("Checksum failed ", string.Empty, false);
                    return result;
                }
            }
            catch (Exception e)
            {
                m_Errors.Add("An exception in the Checksum() method. Please, restart the Clock Programmer. Error Message = " + e.Message);
                AppendTextsToLog(string.Empty, m_Errors, false);
                m_Errors.Clear();
                return result;
            }
            return result;
        }

        public int Read()
        {
            // As with CheckSum, a failed read logs only the short message and keeps the detail in
            // m_Errors.
            int result = E_FAIL;
            m_Errors.Clear();

            try
            {
                if (m_ActiveDevice.iFamilyCode == (int)devicefamilyInfo.HERCULES)
                {
                    result = Hercules_Read();
                }
                else if (m_ActiveDevice.iFamilyCode == (int)devicefamilyInfo.ATLAS)
                {
                    result = Atlas_Read();
                }
                else
                {
                    result = CY3275_Read();
                }
                if (!SUCCEEDED(result))
                {
                    AppendTextToLog("The Read failed.", string.Empty, false);
                    return result;
                }
            }
            catch (Exception e)
            {
                m_Errors.Add("An exception in the Read() method. Please, restart the Clock Programmer. Error Message = " + e.Message);
                AppendTextsToLog(string.Empty, m_Errors, false);
                m_Errors.Clear();
                return result;
            }
            return result;
        }

        public int Verify()
        {
            // The success message is logged only when the family routine succeeded and no
            // exception occurred.
            int result = E_FAIL;
            m_Errors.Clear();

            try
            {
                if (m_ActiveDevice.iFamilyCode == (int)devicefamilyInfo.HERCULES)
                {
                    result = Hercules_Verify();
                }
                else if (m_ActiveDevice.iFamilyCode == (int)devicefamilyInfo.ATLAS)
                {
                    result = Atlas_Verify();
                }
                else
                {
                    result = CY3275_Verify();
                }
                if (!SUCCEEDED(result))
                {
                    AppendTextToLog("The Verify failed.", string.Empty, false);
                    return result;
                }
            }
            catch (Exception e)
            {
                m_Errors.Add("An exception in the Verify() method. Please, restart the Clock Programmer. Error Message = " + e.Message);
                AppendTextsToLog(string.Empty, m_Errors, false);
                m_Errors.Clear();
                return result;
            }
            AppendTextToLog(string.Empty, "Successfully verified.", false);
            return result;
        }

        public int Program()
        {
            // The kit version recorded at connect picks the kit programming routine; it matters
            // only for families other than HERCULES and ATLAS.
            int result = E_FAIL;
            m_Errors.Clear();

            try
            {
                if (m_ActiveDevice.iFamilyCode == (int)devicefamilyInfo.HERCULES)
                {
                    result = Hercules_Program();
                }
                else if (m_ActiveDevice.iFamilyCode == (int)devicefamilyInfo.ATLAS)
                {
                    result = Atlas_Program();
                }
                else if (m_connectedKitVersion == kitVersion.CY3672A)
                {
                    result = CY3672A_Program();
                }
                else
                {
                    result = CY3275_Program();
                }
                if (!SUCCEEDED(result))
                {
                    AppendTextsToLog(string.Empty, m_Errors, false);
                    m_Errors.Clear();
                    return result;
                }
            }
            catch (Exception e)
            {
                m_Errors.Add("An exception in the Program() method. Please, restart the Clock Programmer. Error Message = " + e.Message);
                AppendTextsToLog(string.Empty, m_Errors, false);
                m_Errors.Clear();
                return result;
            }
            AppendTextToLog(string.Empty, "Successfully programmed.", false);
            return result;
        }

        public int AlternativeProgram()
        {
            // Only HERCULES devices support this mode, which writes a volatile JEDEC through the
            // eFuse path. Every other family fails with a stored message.
            int result = E_FAIL;
            m_Errors.Clear();

            try
            {
                int familyCode = m_ActiveDevice.iFamilyCode;
                if (familyCode == (int)devicefamilyInfo.HERCULES)
                {
                    result = Hercules_AlternativeProgram();
                }
                else
                {
                    result = E_FAIL;
                    m_Errors.Add("This device does not support alternative mode programming.");
                }

                if (!SUCCEEDED(result))
                {
                    AppendTextsToLog(string.Empty, m_Errors, false);
                    m_Errors.Clear();
                    return result;
                }
            }
            catch (Exception e)
            {
                m_Errors.Add("An exception in the AlternativeProgram() method. Please, restart the Clock Programmer. Error Message = " + e.Message);
                AppendTextsToLog(string.Empty, m_Errors, false);
                m_Errors.Clear();
                return result;
            }

            AppendTextToLog(string.Empty, "Successfully programmed.", false);
            return result;
        }
        #endregion

        private string GetErrorMessage(byte errorStatus)
        {
            // Exact lookup in m_ErrorMessages, with a resource fallback for any other byte.
            if (m_ErrorMessages.ContainsKey(errorStatus))
            {
                return m_ErrorMessages[errorStatus];
            }
            return Resource.ErrorUnknown;
        }

        /// <summary>
        /// Sends a profile as checksummed packets, each followed by a handshake write and a 5-byte
        /// status read. Returns the first failing transfer status, or E_FAIL on a device error
        /// code.
        /// </summary>
        int WriteProfile(byte[] tempBytes, byte commandID)
        {
            int Status = S_OK;
            List<byte[]> passedBytes = new List<byte[]>();

            // Each packet carries a header, data and a two-byte sum. A 2-byte profile becomes a
            // single 9-byte packet.
            passedBytes = ProfileOnPackets(tempBytes, commandID);

            object results;
            string strError;

            // ATLAS writes use mode 10 instead of I2C_WRITEMODE, and each ATLAS routine that
            // writes declares the same local value.
            int WRITE_MODE = 10;

            // The single byte 27 is written after each packet, then passed again as the buffer
            // argument of the 5-byte status read.
            byte[] HANDSHAKE = { HANDSHAKE_OFFSET };

            // For each packet: send it, send the handshake, then read 5 status bytes. Any failing
            // transfer returns its programmer status at once.
            for (int i = 0; i < passedBytes.Count; i++)
            {
                Status = pp.I2C_DataTransfer(m_AtlasI2CAddr, WRITE_MODE, passedBytes[i].Length, passedBytes[i], out results,
                   out strError);
                if (!SUCCEEDED(Status))
                {
                    return Status;
                }

                // After a slave-address update command the device answers at the new address, so
                // later transfers switch to m_initialI2CAddr.
                if (m_initialI2CAddr != m_AtlasI2CAddr)
                    m_AtlasI2CAddr = m_initialI2CAddr;

                Status = pp.I2C_DataTransfer(m_AtlasI2CAddr, WRITE_MODE, HANDSHAKE.Length, HANDSHAKE, out results,
                   out strError);

                if (!SUCCEEDED(Status))
                {
                    return Status;
                }

                Status = pp.I2C_DataTransfer(m_AtlasI2CAddr, I2C_READMODE, 5, HANDSHAKE, out results,
                    out strError);

                if (!SUCCEEDED(Status))
                {
                    return Status;
                }

                // With a 5-byte reply the status byte is at index 2 and the error code at index 4,
                // the positions Length - 3 and Length - 1 pick.
                byte[] dataByte = results as byte[];
                // Only the last packet waits for the device to go idle; earlier packets must
                // report 0x11 or an invalid-profile flag.
                if (i == (passedBytes.Count - 1))
                {

                    // The final packet's result is whatever WaitForIdle returns, E_FAIL once its
                    // poll limit runs out.
                    Status = WaitForIdle(dataByte);


                }
                else
                {
                    // An intermediate packet acknowledged with 0x11 in the status byte continues
                    // silently to the next packet.
                    if (i < (passedBytes.Count - 1) &&
                        dataByte[dataByte.Length - 3] != 0x11)
                    {
                        // An invalid profile or invalid common-profile flag is only logged; any
                        // other error code ends the write.
                        if ((dataByte[dataByte.Length - 1] & 0xFF) == INV_PRF ||
                            (dataByte[dataByte.Length - 1] & 0xFF) == INV_CPRF)
                        {
                            AppendTextToLog(string.Empty, Resource.ErrorInvalidProfileIndicated, false);

                        }
                        else
                        {
                            m_Errors.Add(GetErrorMessage(dataByte[dataByte.Length - 1]));
                            return E_FAIL;
                        }

                    }

                    if ((i == (passedBytes.Count - 1)) && (dataByte[dataByte.Length - 3] != (byte)statusErrorCode.PASS))
                    {
                        return E_FAIL;
                    }
                }


            }

            return Status;
        }

        List<byte[]> ProfileOnPackets(byte[] tempBytes, byte commandID)
        {
            List<byte[]> passedBytes = new List<byte[]>();
            byte[] headerBytes = null;
            // Seven bytes of overhead: five header bytes before the data and two sum bytes after
            // it, so a full packet is 27 bytes.
            byte constHEAD_SIZE = 7;

            // Whole 20-byte data packets; a trailing partial packet is added after the loop.
            // Example: 34 bytes gives packetNum 1, remainder 14, totalPackets 2.
            byte packetNum = Convert.ToByte(tempBytes.Length / PACKET_SIZE), totalPackets;
            // Convert.ToByte above throws OverflowException when a profile has 256 or more full
            // packets, that is 5120 bytes or more.
            totalPackets = packetNum;
            //program/verify number of packets = total number of 20 byte size packets + 1
            int remainderBytes = tempBytes.Length % PACKET_SIZE;
            // A partial tail adds one packet. An exact multiple of 20 sends no tail, and an empty
            // profile produces no packets, so WriteProfile sends nothing and returns S_OK.
            if (remainderBytes != 0)
            {
                totalPackets++;

            }
            for (byte k = 0; k < packetNum; k++)
            {
                headerBytes = new byte[PACKET_SIZE + constHEAD_SIZE];
                headerBytes[0] = 0;
                headerBytes[1] = commandID;
                // 26 also equals the full packet length 27 minus one, the same value the tail rule
                // would give.
                headerBytes[2] = (byte)STATUS_VALID_PROFILES;
                // Byte 3 counts the packets still to follow, so the first of 2 packets carries 1
                // and the last carries 0.
                headerBytes[3] = (byte)((totalPackets - (k) - 1));
                // Byte 4 is the packet's index, 0 for the first. Together with the remaining count
                // in byte 3 it places the packet within the profile.
                headerBytes[4] = (byte)k;
                // Source offset of this packet's data, e.g. 20 for packet 1 and 40 for packet 2.
                int index = k * PACKET_SIZE;
                // Data occupies bytes 5..24; the last two bytes of the 27-byte buffer receive the
                // checksum below.
                for (int j = 5; j < (PACKET_SIZE + 5); j++)
                {
                    headerBytes[j] = tempBytes[index + (j - 5)];
                }
                // The checksum is taken while its own two slots are still zero, so it covers
                // header and data only.
                byte[] headerChkSum = CalcPacketChecksum(headerBytes);
                headerBytes[headerBytes.Length - 2] = headerChkSum[0];
                headerBytes[headerBytes.Length - 1] = headerChkSum[1];


                passedBytes.Add(headerBytes);
            }
            // Data already packed equals 20 times the number of full packets, which is where the
            // tail's bytes begin.
            int tailOffset = PACKET_SIZE * passedBytes.Count;

            if (remainderBytes != 0)
            {
                // The tail is its data plus 7 bytes. A 1-byte address update becomes one 8-byte
                // packet with byte 2 = 7 and byte 4 = 0.
                headerBytes = new byte[remainderBytes + constHEAD_SIZE];
                headerBytes[0] = 0;
                headerBytes[1] = commandID;
                // The tail packet puts its own length minus one in byte 2, unlike full packets
                // which carry STATUS_VALID_PROFILES there.
                headerBytes[2] = (byte)(headerBytes.Length - 1);
                headerBytes[3] = 0;
                // The tail's index is totalPackets - 1, so it follows the full packets. Byte 3 is
                // 0 because nothing follows it.
                headerBytes[4] = (byte)(totalPackets - 1);

                for (int j = 5; j < remainderBytes + 5; j++)
                {
                    headerBytes[j] = tempBytes[tailOffset + (j - 5)];
                }
                byte[] headerChkSum = CalcPacketChecksum(headerBytes);
                headerBytes[headerBytes.Length - 2] = headerChkSum[0];
                headerBytes[headerBytes.Length - 1] = headerChkSum[1];

                passedBytes.Add(headerBytes);

            }
            return passedBytes;
        }

        /// <summary>
        /// Polls the 5-byte status until the byte three from the end reads PASS. Gives up with
        /// E_FAIL after 200 polls about 10 ms apart, roughly 2 seconds.
        /// </summary>
        int WaitForIdle(byte[] data)
        {
            string cmdStatus;
            object results;



            // The same handshake byte serves as the buffer of each 5-byte status read.
            byte[] HANDSHAKE = { HANDSHAKE_OFFSET };
            int status = S_OK;
            // Poll limit: 200 reads, each followed by a 10 ms sleep.
            int pollsLeft = 200;

            // When the first reply already shows PASS, or has fewer than 3 bytes, no further read
            // happens and S_OK is returned.
            while (data.Length >= 3 && data[data.Length - 3] != (byte)statusErrorCode.PASS)
            {
                status = pp.I2C_DataTransfer(m_AtlasI2CAddr, I2C_READMODE, 5, HANDSHAKE, out results, out cmdStatus);
                if (!SUCCEEDED(status))
                {
                    return status;
                }
                data = results as byte[];
                System.Threading.Thread.Sleep(10);
                pollsLeft--;
                if (pollsLeft == 0)
                {
                    return E_FAIL;
                }
            }
            return status;
        }

        /// <summary>
        /// Returns the low 16 bits of the plain byte sum, least significant byte first. Example:
        /// bytes summing to 0x0123 give { 0x23, 0x01 }.
        /// </summary>
        private byte[] CalcPacketChecksum(byte[] packet)
        {
            //2 bytes returned from calculation
            byte[] sum = new byte[2];

            //Get sum of bytes in this packet
            int sumBytesInPacket = 0;
            // The sum fits in an int with room to spare: at most 27 × 255 = 6885 for a full
            // packet.
            for (int i = 0; i < packet.Length; i++)
                sumBytesInPacket += packet[i];

            //Convert sum to bytes and assign the lsb and msb
            byte[] sumBytesArr = BitConverter.GetBytes(sumBytesInPacket);
            sum[0] = sumBytesArr[0];
            sum[1] = sumBytesArr[1];

            //Return the value of the checksum
            return sum;
        }

        #region Program Atlas
        /// <summary>
        /// Writes the common profile and the eight FS profiles from the JEDEC image. Requires at
        /// least 128 + 8*256 + 2 bytes, the last two being protection and I2C address.
        /// </summary>
        int ProgramProfiles()
        {
            // Status starts as failure and is only replaced inside the write loop.
            int Status = E_FAIL;
            byte[] dataBytes = passedJedec.StringToBytes(m_ActiveJedec.JedecData);
            // The minimum length is 128 + 8 × 256 + 2 = 2178 bytes: the nine profile blocks plus
            // the protection and address bytes.
            if(dataBytes == null || dataBytes.Length == 0 || dataBytes.Length < (128 + FS_PROFILES_COUNT * 256 + 2))
            {
                return E_FAIL;
            }
            int arrayIndex = 0;
            int sizeTemp = 0;

            // progMemAddr_ATLAS has 22 entries, so the loop bound is 18 and i takes 0, 2, ..., 16
            // at the top. That gives nine passes: the common profile and FS1 to FS8.
            int[] memMap = progMemAddr_ATLAS;
            int profileCount = 0;
            int tempProfSize = 0;
            // The final two map pairs, protection and CPRF, are skipped; the loop index advances
            // twice per pass, once here and once in the body.
            for (int i = 0; i < memMap.Length - 4; i++)
            {
                // The log label is Common on the first pass and profileCount afterwards, so FS
                // profiles are labelled 1 to 8.
                if (i == 0)
                {
                    AppendTextToLog(string.Empty, string.Format(Resource.ProfileIsProgramming, Resource.Common), false);
                }
                else
                {
                    AppendTextToLog(string.Empty, string.Format(Resource.ProfileIsProgramming, profileCount), false);
                }

                int address = memMap[i++];
                sizeTemp = memMap[i];

                string temAddrStr = address.ToString();

                int fsProfSize, commonProfSize;
                // Profile sizes come from m_baStatusData, which Atlas_Program refreshed just
                // before this call; every pass reads the same values.
                GetProfilesSize(out fsProfSize, out commonProfSize);

                // After the in-body increment i is 1 only for the common pair, so later pairs use
                // the FS profile size reported in the status data.
                if (i == 1)
                    tempProfSize = commonProfSize;
                if (i > 1)
                    tempProfSize = fsProfSize;

                // Only the reported profile size is copied from the start of the block; the rest
                // of the 128- or 256-byte block is not sent.
                byte[] tempBytes = new byte[tempProfSize];
                for (int j = 0; j < tempProfSize; j++)
                {
                    tempBytes[j] = dataBytes[arrayIndex + j];
                }
                byte commandID = 0;

                // Example: FS3's address gives command 0x10 + 3 = 0x13, and the common address 0
                // gives 0x40.
                switch (address)
                {
                    case 0:
                        commandID = CMD_WR_COM_CONFIG;
                        break;
                    case FS1_ADDR:
                        commandID = CMD_WR_FS_CONFIG + 1;
                        break;
                    case FS2_ADDR:
                        commandID = CMD_WR_FS_CONFIG + 2;
                        break;
                    case FS3_ADDR:
                        commandID = CMD_WR_FS_CONFIG + 3;
                        break;
                    case FS4_ADDR:
                        commandID = CMD_WR_FS_CONFIG + 4;
                        break;
                    case FS5_ADDR:
                        commandID = CMD_WR_FS_CONFIG + 5;
                        break;
                    case FS6_ADDR:
                        commandID = CMD_WR_FS_CONFIG + 6;
                        break;
                    case FS7_ADDR:
                        commandID = CMD_WR_FS_CONFIG + 7;
                        break;
                    case FS8_ADDR:
                        commandID = CMD_WR_FS_CONFIG + 8;
                        break;
                    // Any address outside the common and FS profiles ends programming with
                    // success.
                    default:
                        return S_OK;
                }
                Status = WriteProfile(tempBytes, commandID);
                if (!SUCCEEDED(Status))
                {
                    return Status;
                }
                // The JEDEC offset steps by the map block size (128 or 256), not by the profile
                // size actually sent.
                arrayIndex += sizeTemp;
                profileCount++;
            }
            return S_OK;
        }

        /// <summary>
        /// Compares the device image against the JEDEC image profile by profile. The JEDEC steps
        /// 128 then 256 per profile, while the device image packs each profile followed by 2
        /// checksum bytes.
        /// </summary>
        int VerifyProfiles()
        {
            // dataBytes receives the packed device image, where each profile is followed by two
            // sum bytes.
            byte[] dataBytes = null;
            
            int FS_PROFILE_SIZE = 0;
            int COMMON_PROFILE_SIZE = 0;

            // Strides of the JEDEC image, equal to the block sizes in progMemAddr_ATLAS.
            int FS_PROFILE_SIZE_STEP = 256;
            int COMMON_PROFILE_SIZE_STEP = 128;
            
            // The image is read with the sizes in m_baStatusData, which Atlas_Verify and
            // Atlas_Program refresh before calling.
            if (ReadAtlasData(Resource.Verifying, out dataBytes) != S_OK)
                return E_FAIL;

            byte[] jedecBytes = passedJedec.StringToBytes(m_ActiveJedec.JedecData);
            int i = 0;
            int size = 0;
            int step = 0;
            int jedecArrayIndex = 0;
            int atlasArrayIndex = 0;

            GetProfilesSize(out FS_PROFILE_SIZE, out COMMON_PROFILE_SIZE);

            // Covers the common profile (i = 0) and FS1..FS8.
            for (; i <= 8; ++i)
            {
                if (i == 0)
                {
                    size = COMMON_PROFILE_SIZE;
                    step = COMMON_PROFILE_SIZE_STEP;
                }
                else
                {
                    size = FS_PROFILE_SIZE;
                    step = FS_PROFILE_SIZE_STEP;
                }

                // Only the reported profile bytes are compared. The two sum bytes in the device
                // image and the padding in the JEDEC block are skipped.
                for (int j = 0; j < size; j++)
                {
                    if (jedecBytes[jedecArrayIndex + j] != dataBytes[atlasArrayIndex + j])
                    {
                        return E_FAIL;
                    }
                }
                jedecArrayIndex += step;
                // Example with a 10-byte common profile and 12-byte FS profiles: JEDEC offsets run
                // 0, 128, 384 and so on, while device offsets run 0, 12, 26, 40 and so on.
                atlasArrayIndex += size + 2;
            }
            return S_OK;
        }

        /// <summary>
        /// Keeps bits 10:9 of the 16-bit protection word. Example: 0x0600 gives 3, read and write
        /// protected.
        /// </summary>
        private byte GetProtectionBits(int inputProtLevel)
        {
            byte protLevel = 0;

            //b[10:9] and b[12:11] gives lock settings
            protLevel = Convert.ToByte((inputProtLevel >> 9) & 0x03);
            return protLevel;
        }

        private int GetProtectionLevel(out int protectionLevel)
        {
            protectionLevel = 0;
            // Guards against a status read shorter than expected, so a short reply gives E_FAIL
            // rather than an exception.
            if (m_baStatusData.Length <= STATUS_PROTECTION)
                return E_FAIL;

            // The protection word is stored little-endian at status bytes 8 and 9.
            protectionLevel = (m_baStatusData[STATUS_PROTECTION + 1] << 8) + m_baStatusData[STATUS_PROTECTION];

            return S_OK;
        }
        private int GetI2CAddress(out int i2cAddr)
        {
            // Byte 6 of the status block; a status shorter than 7 bytes gives E_FAIL.
            i2cAddr = 0;
            if (m_baStatusData.Length <= STATUS_I2C_ADDR)
                return E_FAIL;

            i2cAddr = m_baStatusData[STATUS_I2C_ADDR];

            return S_OK;
        }

        /// <summary>
        /// Brings device protection up to the level in the second-to-last JEDEC byte; nothing is
        /// sent when the levels already match.
        /// </summary>
        int ProgramProtect()
        {
            AppendTextToLog(string.Empty, Resource.ProtectionProgramming, false);

            byte[] tempData;
            // The status is reread so the comparison uses protection as the device reports it
            // after the earlier programming steps.
            if (ReadStatusInfo(out tempData) != S_OK)
            {
                m_Errors.Add(Resource.ErrorReadStatusRegFail);
                return E_FAIL;
            }
            m_baStatusData = tempData;
            int protLevel;
            if (GetProtectionLevel(out protLevel) != S_OK)
            {
                m_Errors.Add(Resource.ErrorReadProtectionLevelFailed);
                return E_FAIL;
            }
            byte[] dataBytes = passedJedec.StringToBytes(m_ActiveJedec.JedecData);
            // Protection is the second-to-last JEDEC byte and the I2C address the last, the same
            // layout Atlas_Save writes.
            byte inputProtBits = dataBytes[dataBytes.Length - 2];
            // When the JEDEC asks for 0, none of the branches below runs, so the method returns
            // S_OK and leaves the device protection as it is. A request for read protection on a
            // write-protected device sends only the read command.
            if (GetProtectionBits(protLevel) != inputProtBits)
            {
                if (inputProtBits == READ_PROT)
                {
                    if (ProtectRead() != S_OK) return E_FAIL;
                }

                if (inputProtBits == WRITE_PROT)
                {
                    if (ProtectWrite() != S_OK) return E_FAIL;
                }

                // Read-and-write protection is applied as two commands, read first.
                if (inputProtBits == READ_WRITE_PROT)
                {
                    if (ProtectRead() != S_OK) return E_FAIL;
                    if (ProtectWrite() != S_OK) return E_FAIL;
                }
            }
            return S_OK;
        }

        int VerifyProtect()
        {
            // Compares the device's current two protection bits with the JEDEC byte exactly, so
            // any difference fails, including more protection than requested.
            AppendTextToLog(string.Empty, Resource.ProtectionVerifying, false);

            byte[] tempData;
            if (ReadStatusInfo(out tempData) != S_OK)
            {
                m_Errors.Add(Resource.ErrorReadStatusRegFail);
                return E_FAIL;
            }
            m_baStatusData = tempData;
            int protLevel;
            if (GetProtectionLevel(out protLevel) != S_OK)
            {
                m_Errors.Add(Resource.ErrorReadProtectionLevelFailed);
                return E_FAIL;
            }
            byte[] dataBytes = passedJedec.StringToBytes(m_ActiveJedec.JedecData);
            byte inputProtBits = dataBytes[dataBytes.Length - 2];
            byte deviceProtBits = GetProtectionBits(protLevel);
            if (deviceProtBits != inputProtBits)
            {
                m_Errors.Add(Resource.ProtectionLevelNotMatch);
                return E_FAIL;
            }

            return S_OK;
        }

        /// <summary>
        /// Programs the slave address from the last JEDEC byte when it differs from the address in
        /// the status data.
        /// </summary>
        int ProgramI2C()
        {
            AppendTextToLog(string.Empty, Resource.I2CProgramming, false);

            byte[] tempData;
            if (ReadStatusInfo(out tempData) != S_OK)
            {
                m_Errors.Add(Resource.ErrorReadStatusRegFail);
                return E_FAIL;
            }
            m_baStatusData = tempData;
            int i2cAddr = 0;
            if (GetI2CAddress(out i2cAddr) != S_OK)
            {
                m_Errors.Add(Resource.ErrorReadStatusRegFail);
                return E_FAIL;
            }
            // The device's reported address replaces the one used so far, so the update command
            // and its status reads go to where the device currently answers.
            m_AtlasI2CAddr = i2cAddr;
            byte[] dataBytes = passedJedec.StringToBytes(m_ActiveJedec.JedecData);
            byte b = dataBytes[dataBytes.Length - 1];
            if (m_AtlasI2CAddr != b)
            {
                // Recorded before the command because WriteProfile switches to this address once
                // the update packet has gone out.
                m_initialI2CAddr = b;
                byte[] tempBytes = new byte[1];
                tempBytes[0] = b;
                byte commandID = CMD_UPD_SLAVE_ADDR;
                // The new address goes out as a one-byte profile, a single 8-byte packet.
                int statusI2C = WriteProfile(tempBytes, commandID);
                if (!SUCCEEDED(statusI2C))
                {
                    return E_FAIL;
                }
            }
            return S_OK;
        }
        int VerifyI2C()
        {
            // Rereads the status block so the check sees the address after ProgramI2C. The address
            // found is kept in m_AtlasI2CAddr for later transfers.
            AppendTextToLog(string.Empty, Resource.I2CVerifying, false);
            byte[] tempData;
            if (ReadStatusInfo(out tempData) != S_OK)
            {
                m_Errors.Add(Resource.ErrorReadStatusRegFail);
                return E_FAIL;
            }
            m_baStatusData = tempData;
            int i2cAddr = 0;
            if (GetI2CAddress(out i2cAddr) != S_OK)
            {
                m_Errors.Add(Resource.ErrorReadStatusRegFail);
                return E_FAIL;
            }
            m_AtlasI2CAddr = i2cAddr;
            byte[] dataBytes = passedJedec.StringToBytes(m_ActiveJedec.JedecData);
            byte b = dataBytes[dataBytes.Length - 1];
            if (m_AtlasI2CAddr != b)
            {
                return E_FAIL;                
            }
            return S_OK;
        }
        #endregion

        /// <summary>
        /// Builds a value from four bytes starting at index, most significant first; a zero byte
        /// skips its step. The array must hold the bytes index to index + 3.
        /// </summary>
        int GetChecksumFromJedec(byte[] writeData, int index)
        {
            int value = 0;

            // A short image returns -1. LoadChecksum builds only non-negative values, so that case
            // compares unequal and fails.
            if (writeData.Length < index + 4)
                return -1;

            if (writeData[index] != 0x00)
                value = (value + writeData[index]) << 24;

            if (writeData[index + 1] != 0x00)
                value = (value + writeData[index + 1]) << 16;

            if (writeData[index + 2] != 0x00)
                value = (value + writeData[index + 2]) << 8;

            if (writeData[index + 3] != 0x00)
                value = value + (writeData[index + 3]);

            return value;
        }

        /// <summary>
        /// For read-protected devices, compares checksums loaded from the device with checksum
        /// bytes stored in the JEDEC image, common profile first, then FS1..FS8.
        /// </summary>
        int VerifyChecksum()
        {
            int deviceChecksum = 0;
            int jedecChecksum = 0;

            byte[] jedecBytes = passedJedec.StringToBytes(m_ActiveJedec.JedecData);

            // Profile 0 uses command 0x80. A failing read ends the check, with the checksum error
            // already stored by LoadChecksum.
            if (LoadChecksum(0, out deviceChecksum) != S_OK)
                return E_FAIL;

            // The common profile's checksum bytes are read from JEDEC offset 124.
            jedecChecksum = GetChecksumFromJedec(jedecBytes, 124);

            if (deviceChecksum != jedecChecksum)
            {
                return E_FAIL;
            }

            string profileStr;
            AppendTextToLog(string.Empty, string.Format(Resource.VerifyingChecksumProfile, Resource.Common), false);

            int jedecOffset = 128;
            for (int i = 1; i < (1 + FS_PROFILES_COUNT); i++)
            {
                if (LoadChecksum(i, out deviceChecksum) != S_OK)
                    return E_FAIL;

                // FS profile i's checksum is read at 128 + 252*i plus 4 per earlier profile.
                // Example: i = 1 reads at offset 380.
                jedecChecksum = GetChecksumFromJedec(jedecBytes, jedecOffset + 252 * i);

                if (deviceChecksum != jedecChecksum)
                {
                    return E_FAIL;
                }
                // Logged FS numbers are i - 1, so the profile checked with command 0x81 is
                // labelled FS0.
                profileStr = string.Format(Resource.FS, i - 1);

                AppendTextToLog(string.Empty, string.Format(Resource.VerifyingChecksumProfile, profileStr), false);


                jedecOffset += ((i == 0) ? COMMON_SECTION_JEDEC_ADDR : (4));
            }
            return S_OK;
        }

        int AtlasChecksum()
        {
            // Adds every byte of a fresh ATLAS image, including the two sum bytes placed after
            // each profile.
            int sum = 0;
            byte[] arrByte = null;
            ReadAtlasData(Resource.Checksumming, out arrByte);

            //Sum all the bytes
            for (int i = 0; i < arrByte.Length; i++)
            {
                sum += arrByte[i];
            }
            return sum;
        }

        /// <summary>
        /// Reads the target voltage and powers the target only when under 1750 mV, choosing the
        /// lowest voltage the programmer reports.
        /// </summary>
        private int CheckPowerConfiguration()
        {
            int result;
            string outputMessage;
            int setVolt, getVolt;
            // getVolt is the measured target voltage in millivolts. A failing query stores the
            // programmer's message and returns its status.
            result = pp.GetPower1(out setVolt, out getVolt, out outputMessage);
            if (!SUCCEEDED(result))
            {
                m_Errors.Add(outputMessage);
                return result;
            }
            //If power isn't already connected, provide a voltage the programmer supports
            if (getVolt < 1750)
            {
                object status;
                result = pp.GetProgrammerCapabilities(out status, out outputMessage);
                if (!SUCCEEDED(result))
                {
                    m_Errors.Add(outputMessage);
                    return result;
                }
                else
                {

                    string targetVddSettingStr;
                    byte[] supportedVoltage = status as byte[];
                    // Byte 5 of the capabilities reply is a mask: 0x8 for 1.8 V, 0x4 for 2.5 V,
                    // 0x2 for 3.3 V. 3.3 V is used when no bit is set.
                    byte voltageMask = supportedVoltage[5];
                    if ((voltageMask & 0x8) != 0)
                    {
                        targetVddSettingStr = PROG_VOLTAGE_1_8_STR;
                    }
                    else if ((voltageMask & 0x4) != 0)
                    {
                        targetVddSettingStr = PROG_VOLTAGE_2_5_STR;
                    }
                    else if ((voltageMask & 0x2) != 0)
                    {
                        targetVddSettingStr = PROG_VOLTAGE_3_3_STR;
                    }
                    else
                    {
                        targetVddSettingStr = PROG_VOLTAGE_3_3_STR;
                    }
                    // The chosen voltage is set, then power is applied. Either failure stores the
                    // programmer message and stops.
                    result = pp.SetPowerVoltage(targetVddSettingStr, out outputMessage);
                    if (!SUCCEEDED(result))
                    {
                        m_Errors.Add(outputMessage);
                        return result;
                    }

                    result = pp.PowerOn(out outputMessage);
                    if (!SUCCEEDED(result))
                    {
                        m_Errors.Add(outputMessage);
                        return result;
                    }

                }

            }
            // When the target already reads 1750 mV or more, the GetPower1 status is returned
            // unchanged and the power setting is not touched.
            return result;
        }

        /// <summary>
        /// Checks power, probes the I2C address up to 10 times, then reads the status block and
        /// checks the silicon ID against the selected device.
        /// </summary>
        private int Atlas_Connect()
        {
            int result;
            result = CheckPowerConfiguration();
            if (!SUCCEEDED(result))
            {
                return E_FAIL;
            }
            // The connect address comes from SetI2CAddr; later steps may replace it with the
            // address in the status block.
            m_AtlasI2CAddr = m_I2CAddr;

            object retData;
            string log;
            result = E_FAIL;
            // SIZE_COMMON_PROFILE serves only as a retry count here, 10 attempts 1 ms apart.
            for (int i = 0; i < SIZE_COMMON_PROFILE; i++)
            {

                // A one-byte read serves as a presence probe; only its status is used.
                result = pp.I2C_ReadData(m_AtlasI2CAddr, 0x01, out retData, out log);

                if (SUCCEEDED(result))
                {
                    break;
                }
                Thread.Sleep(1);
            }

            if (!SUCCEEDED(result))
            {
                m_Errors.Add(Resource.ErrorI2CDeviceNotDetected);
                return E_FAIL;
            }

            // The connect address becomes the address WriteProfile falls back to after each
            // packet.
            m_initialI2CAddr = m_AtlasI2CAddr;
            byte[] baStatusData;
            if (!SUCCEEDED(ReadStatusInfo(out baStatusData)))
            {
                m_Errors.Add(Resource.ErrorReadStatusRegFail);
                return E_FAIL;
            }

            m_baStatusData = baStatusData;

            // The family check ignores the second device-ID byte, so it only confirms the part
            // matches one of the selected device's silicon ID records.
            if (!IsAtlasConnected())
            {
                m_Errors.Add(string.Format(Resource.ErrorDeviceNotFromFamily, "CY27400"));
                return E_FAIL;
            }
            // Status bytes 4 and 5 hold the firmware major and minor revision.
            AppendTextToLog(string.Empty, string.Format("FW Verion: {0}.{1}", m_baStatusData[STATUS_FW_REVISION], m_baStatusData[STATUS_FW_REVISION + 1]),
                false);

            return S_OK;
        }

        /// <summary>
        /// Sends a reset, acknowledges it, then reads 4 status bytes to confirm the device is in
        /// CSM.
        /// </summary>
        private int Atlas_Disconnect()
        {
            // Get_ReadProfilePackets with size 0 builds exactly one 7-byte request: 00, C0, 06,
            // 00, 00 followed by the sum bytes C6, 00.
            List<byte[]> passedBytes = new List<byte[]>();

            //Put device in CSM State

            passedBytes = Get_ReadProfilePackets(CMD_RESET, 0);

            int Status = 0;

            int WRITE_MODE = 10;


            object results = null;
            string strError;

            // Only the first packet is sent. A transfer failure returns the programmer status as
            // it is.
            Status = pp.I2C_DataTransfer(m_AtlasI2CAddr, WRITE_MODE, 0, passedBytes[0], out results, out strError);
            if (!SUCCEEDED(Status))
            {
                return Status;
            }
            // A 10 ms pause follows the reset before the acknowledgement write.
            System.Threading.Thread.Sleep(10);
            //Need a DI_ACK to put device in CSM
            byte[] DEBUG_STATUS_DATA = new byte[] { (byte)statusErrorCode.PASS };
            Status = pp.I2C_DataTransfer(m_AtlasI2CAddr, WRITE_MODE, DEBUG_STATUS_DATA.Length, DEBUG_STATUS_DATA, out results, out strError);
            if (!SUCCEEDED(Status))
            {
                return Status;
            }

            //Check Status and check if it is in CSM
            Status = pp.I2C_DataTransfer(m_AtlasI2CAddr, I2C_READMODE, 4, null, out results, out strError);
            if (!SUCCEEDED(Status))
            {
                return Status;
            }

            // The reply passes only when bit 0 of byte 0 is set and byte 2 is zero; otherwise the
            // reset is reported as failed.
            byte[] temp = results as byte[];
            //Device in CSM returns 0000 0001 in the first two bytes
            if ((temp[0] & 0x01) == 0x00 || temp[2] != 0x00)
            {
                m_Errors.Add(Resource.ErrorSWResetFailed);
                return E_FAIL;
            }

            return S_OK;
        }


        /// <summary>
        /// Reads the device, then writes a JEDEC file of the flash image with protection and I2C
        /// address appended.
        /// </summary>
        private int Atlas_Save(string jedecPath)
        {
            string deviceData = "";
            bool[] tempBits;
            string jedecStr = "";
            string commentStr = string.Format(Resource.Comments, Environment.NewLine, m_ActiveDevice.sDeviceName);

            // Atlas_Read refreshes the status block and m_baFlashImage, so the file reflects the
            // device as read now. A protected or failed read stops the save.
            if (Atlas_Read() != S_OK)
            {
                return E_FAIL;
            }
            string dataStr = "";
            // dataStr holds the per-block L sections in map layout; the extended image below
            // becomes the main data string.
            FormatDataString(out dataStr, out tempBits);

            Hashtable sections = new Hashtable();
            sections.Add("Config", Resource.Config);
            sections.Add("Comments", commentStr);
            sections.Add("QP", Resource.QP);
            sections.Add("QF", Resource.QF);
            sections.Add("F", string.Empty);
            sections.Add("G", Resource.G);
            sections.Add("LConfig", dataStr);
            // Two bytes are appended after the image so the saved data ends with the protection
            // bits and the address. These are the positions ProgramProtect and ProgramI2C read
            // from a JEDEC file.
            byte[] extendedImage = new byte[m_baFlashImage.Length + 2];
            for (int i = 0; i < m_baFlashImage.Length; i++)
            {
                extendedImage[i] = m_baFlashImage[i];
            }
            int prot;
            if (GetProtectionLevel(out prot) != S_OK)
            {
                m_Errors.Add(Resource.ErrorReadProtectionLevelFailed);
                return E_FAIL;
            }
            extendedImage[m_baFlashImage.Length] = GetProtectionBits(prot);
            extendedImage[m_baFlashImage.Length + 1] = Convert.ToByte(m_AtlasI2CAddr);
            tempBits = passedJedec.BytesToBits(extendedImage);
            deviceData = passedJedec.BitsToString(tempBits);
            Jedec.AssembleJedecInHash(deviceData, ref jedecStr, sections);
            // The using block closes the file even when the write throws; the exception then
            // reaches Save's handler.
            using (TextWriter writer = new StreamWriter(jedecPath))
            {
                writer.Write(jedecStr);
            }
            AppendTextToLog(Resource.MessageJEDECSaved, jedecPath, true);

            return S_OK;
        }

        /// <summary>
        /// Refused on read-protected devices because the profile data cannot be read back. The CRC
        /// covers the image, the protection bits and the I2C address.
        /// </summary>
        private int Atlas_Checksum()
        {
            int checkResult = E_FAIL;

            byte[] baStatusData;

            // The status is read fresh so protection, sizes and address reflect the device now.
            if (!SUCCEEDED(ReadStatusInfo(out baStatusData)))
            {
                m_Errors.Add(Resource.ErrorReadStatusRegFail);
                return E_FAIL;
            }

            m_baStatusData = baStatusData;

            if (!IsAtlasConnected())
            {
                return E_FAIL;
            }

            int prot;
            if (GetProtectionLevel(out prot) != S_OK)
            {
                m_Errors.Add(Resource.ErrorReadProtectionLevelFailed);
                return E_FAIL;
            }


            // Only a device without read protection allows a checksum, since the image must be
            // readable.
            if ((GetProtectionBits(prot) == READ_WRITE_PROT) ||
                (GetProtectionBits(prot) == READ_PROT))
            {
                m_Errors.Add(string.Format(Resource.ErrorRRWProtectionState, m_ActiveDevice.sFamilyName));
                return E_FAIL;
            }

            byte[] flashImage = null;

            checkResult = ReadAtlasData(Resource.Checksumming, out flashImage);
            if (!SUCCEEDED(checkResult))
            {
                return checkResult;            
            }

            // Extended like Atlas_Save's image, so the CRC covers the same bytes a saved file
            // holds: image, protection bits, then address.
            byte[] extendedImage = new byte[flashImage.Length + 2];
            for (int i = 0; i < flashImage.Length; i++)
            {
                extendedImage[i] = flashImage[i];
            }

            extendedImage[flashImage.Length] = GetProtectionBits(prot);
            extendedImage[flashImage.Length + 1] = Convert.ToByte(m_AtlasI2CAddr);


            bool[] tempBits = passedJedec.BytesToBits(extendedImage, 0);
            string deviceData = passedJedec.BitsToString(tempBits);

            // The CRC is computed from the bit string; PrintChecksum compares it as a string with
            // the checksum stored in the loaded file.
            string deviceChecksum = Jedec.JedCRC(deviceData);

            // getChecksum reads from the last analysed file. PrintChecksum reports failure when no
            // file was ever loaded.
            string checkString = passedJedec.getChecksum();

            checkResult = PrintChecksum(m_ActiveJedec, deviceChecksum, checkString);

            if (!SUCCEEDED(checkResult))
            {
                return checkResult;
            }
            return S_OK;
        }

        /// <summary>
        /// On a read-protected device only the address and protection are logged, and the read
        /// fails.
        /// </summary>
        private int Atlas_Read()
        {
            byte[] flashImage = null;

            byte[] baStatusData;
            if (!SUCCEEDED(ReadStatusInfo(out baStatusData)))
            {
                m_Errors.Add(Resource.ErrorReadStatusRegFail);
                return E_FAIL;
            }
            m_baStatusData = baStatusData;

            if (!IsAtlasConnected())
            {
                return E_FAIL;
            }

            int prot;
            if (GetProtectionLevel(out prot) != S_OK)
            {
                m_Errors.Add(Resource.ErrorReadProtectionLevelFailed);
                return E_FAIL;
            }

            int i2cAddr = 0;
            if (GetI2CAddress(out i2cAddr) != S_OK)
            {
                m_Errors.Add(Resource.ErrorReadStatusRegFail);
                return E_FAIL;
            }

            // Read protection in either form stops the read after logging what can still be seen:
            // the address and the protection level.
            if ((GetProtectionBits(prot) == READ_WRITE_PROT) ||
                (GetProtectionBits(prot) == READ_PROT))
            {
                m_Errors.Add(string.Format(Resource.ErrorRRWProtectionState, "CY27400"));
                PrintI2CandProtection(i2cAddr, prot);
                return E_FAIL;
            }

            // ReadAtlasData uses the profile sizes in the status just stored.
            if (!SUCCEEDED(ReadAtlasData(Resource.Reading, out flashImage)))
            {
                return E_FAIL;
            }

            m_baFlashImage = flashImage;
            PrintAtlasData(m_baFlashImage, i2cAddr, prot);
            return S_OK;
        }

        /// <summary>
        /// Read-protected devices are checked through stored checksums; all others by comparing
        /// profile data. Protection and address are checked in both cases.
        /// </summary>
        private int Atlas_Verify()
        {
            byte[] baStatusData;
            if (!SUCCEEDED(ReadStatusInfo(out baStatusData)))
            {
                m_Errors.Add(Resource.ErrorReadStatusRegFail);
                return E_FAIL;
            }
            m_baStatusData = baStatusData;

            //Connected to the same device
            if (!IsAtlasConnected())
            {
                return E_FAIL;
            }

            // IsAtlasInDB also requires the JEDEC device name to equal the selected device name
            // exactly.
            if (!IsAtlasInDB())
            {
                return E_FAIL;
            }

            //Get prot level
            int prot;
            if (GetProtectionLevel(out prot) != S_OK)
            {
                m_Errors.Add(Resource.ErrorReadProtectionLevelFailed);
                return E_FAIL;
            }

            if ((GetProtectionBits(prot) == READ_WRITE_PROT) ||
                (GetProtectionBits(prot) == READ_PROT))
            {
                //Only checksum comparison is possible
                if (!SUCCEEDED(VerifyChecksum()))
                {
                    return E_FAIL;
                }
                // This message is stored even when the checksums match. Verify does not log
                // m_Errors on success, so it is visible only through GetLastError.
                m_Errors.Add(string.Format(Resource.ErrorRRWProtectionState, "CY27400"));
            }
            else
            {
                if (!SUCCEEDED(VerifyProfiles()))
                {
                    return E_FAIL;
                }
            }

            if (!SUCCEEDED(VerifyProtect()))
            {
                return E_FAIL;
            }
            if (!SUCCEEDED(VerifyI2C()))
            {
                return E_FAIL;
            }

            return S_OK;
        }

        /// <summary>
        /// Order matters: profiles first, then the address, then protection. Write protection
        /// applied earlier would block the later writes.
        /// </summary>
        private int Atlas_Program()
        {

            byte[] baStatusData;

            if (!SUCCEEDED(ReadStatusInfo(out baStatusData)))
            {
                m_Errors.Add(Resource.ErrorReadStatusRegFail);
                return E_FAIL;
            }

            m_baStatusData = baStatusData;

            if (!IsAtlasConnected())
            {
                return E_FAIL;
            }

            if (!IsAtlasInDB())
            {
                return E_FAIL;
            }

            int prot;
            if (GetProtectionLevel(out prot) != S_OK)
            {
                m_Errors.Add(Resource.ErrorReadProtectionLevelFailed);
                return E_FAIL;
            }

            int i2cAddr = 0;
            if (GetI2CAddress(out i2cAddr) != S_OK)
            {
                m_Errors.Add(Resource.ErrorReadStatusRegFail);
                return E_FAIL;
            }

            // Later transfers use the address the device reports, not the one used to connect.
            m_AtlasI2CAddr = i2cAddr;

            // Any write protection on the device refuses programming before anything is sent.
            if ((GetProtectionBits(prot) == READ_WRITE_PROT) ||
                (GetProtectionBits(prot) == WRITE_PROT))
            {
                m_Errors.Add(string.Format(Resource.ErrorWRWProtectionState, "CY27400"));
                return E_FAIL;
            }

            if (!SUCCEEDED(ProgramProfiles()))
            {
                return E_FAIL;
            }
            // prot is the level read before programming. Since write-protected parts returned
            // above, only read protection alone selects the checksum comparison here.
            if ((GetProtectionBits(prot) == READ_WRITE_PROT) ||
                (GetProtectionBits(prot) == READ_PROT))
            {
                if (!SUCCEEDED(VerifyChecksum()))
                {
                    return E_FAIL;
                }
            }
            else
            {
                if (!SUCCEEDED(VerifyProfiles()))
                {
                    return E_FAIL;
                }
            }


            // Address programming runs after profile verification, since WriteProfile switches to
            // the new address after the update packet.
            if (!SUCCEEDED(ProgramI2C()))
            {
                return E_FAIL;
            }
            if (!SUCCEEDED(VerifyI2C()))
            {
                return E_FAIL;
            }
            // Protection is applied last, then checked against the JEDEC byte.
            if (!SUCCEEDED(ProgramProtect()))
            {
                return E_FAIL;
            }
            if (!SUCCEEDED(VerifyProtect()))
            {
                return E_FAIL;
            }

            return S_OK;
        }

        /// <summary>
        /// Sends one request packet, the handshake write, then reads 5 status bytes into dataOUT.
        /// It does not check the returned status bytes.
        /// </summary>
        int ReadCommandSequence(byte[] DataPackets, out object dataOUT)
        {
            object results;
            string strError;
            int Status = 0;

            int WRITE_MODE = 10;
            byte[] HANDSHAKE = { HANDSHAKE_OFFSET };

            dataOUT = null;

            // The first transfer's output goes into dataOUT, which the final status read then
            // replaces.
            Status = pp.I2C_DataTransfer(m_AtlasI2CAddr, WRITE_MODE, DataPackets.Length, DataPackets, out dataOUT, out strError);
            if (!SUCCEEDED(Status))
            {
                return Status;
            }

            Status = pp.I2C_DataTransfer(m_AtlasI2CAddr, WRITE_MODE, HANDSHAKE.Length, HANDSHAKE, out results,
               out strError);

            if (!SUCCEEDED(Status))
            {
                return Status;
            }


            // The 5-byte reply is handed back unchecked; callers test its status byte.
            Status = pp.I2C_DataTransfer(m_AtlasI2CAddr, I2C_READMODE, 5, HANDSHAKE, out dataOUT, out strError);
            if (!SUCCEEDED(Status))
            {
                return Status;
            }

            //If invalid, then no data will be returned, or data will have read response with 0s

            return S_OK;

        }

        /// <summary>
        /// Reads a short checksum reply for one profile. The request must be answered with 0x11,
        /// then a 0 handshake releases the data.
        /// </summary>
        int ReadChecksum(byte commandID, out byte[] readBytes,
             byte profileSize)
        {
            int Status = 0;
            readBytes = new byte[profileSize];
            List<byte[]> passedBytes = new List<byte[]>();

            // For a 4-byte request Get_ReadProfilePackets builds two packets. Only the first is
            // sent here, and the closing request is rebuilt below.
            passedBytes = Get_ReadProfilePackets(commandID, profileSize);
       
            object results = null;
            string strError;

            //Fields for Reading data just like writing data
            int WRITE_MODE = 10;

            // With profileSize 4, as LoadChecksum passes, the data read below asks for 4 + 4 = 8
            // bytes.
            int lastPacketLen = profileSize % PACKET_SIZE;
            
            //Handshake byte: HANDSHAKE_OFFSET (27, 0x1B)
            byte[] HANDSHAKE_2 = { HANDSHAKE_OFFSET };
            
            byte[] dataBytes;

            // Request read first packet
            Status = ReadCommandSequence(passedBytes[0], out results);
            if (!SUCCEEDED(Status))
            {
                return Status;
            }

            dataBytes = results as byte[];
            if ((dataBytes.Length - 3) < 0)
                return E_FAIL;
            // Any reply other than 0x11 in the status byte ends the read with E_FAIL and no bytes
            // copied.
            if (dataBytes[dataBytes.Length - 3] != 0x11)
            {
                return E_FAIL;
            }

            //send a 0 to complete the handshake
            byte[] HANDSHAKE = { 0 };
            dataBytes = HANDSHAKE;            
            Status = pp.I2C_DataTransfer(m_AtlasI2CAddr, WRITE_MODE, dataBytes.Length, dataBytes, out results,
               out strError);
            if (!SUCCEEDED(Status))
            {
                return Status;
            }


            // Delay the kit needs between back-to-back I2C transactions.
            System.Threading.Thread.Sleep(I2C_DELAY);
            
            // Transfer from SLAVE.Debug_Status_Data_1 to SLAVE.I2C_Buffer
            Status = pp.I2C_DataTransfer(m_AtlasI2CAddr, I2C_READMODE, lastPacketLen + 4, HANDSHAKE_2, out results,
                   out strError);
            if (!SUCCEEDED(Status))
            {
                return Status;
            }
             
            // readBytes has profileSize entries, and the bytes after the 5-byte header fill it
            // from index 0.
            dataBytes = results as byte[];

            int writeIndex = 0;
            // The reply carries 5 header bytes before the data, so only the bytes after them are
            // copied.
            for (int i = 0; i < (dataBytes.Length - 5); i++)
            {
                readBytes[writeIndex + i] = dataBytes[i + 5];
            }

            writeIndex += dataBytes.Length - 5;

            passedBytes = new List<byte[]>();

            passedBytes = Get_ReadProfilePackets(commandID, profileSize);
            // Packet and count fields are set to 1 and the checksum low byte raised by 2 to match,
            // making a second request that closes the exchange.
            passedBytes[0][3] = 1;
            passedBytes[0][4] = 1;
            passedBytes[0][5] = (byte)(passedBytes[0][5] + 2);
            
            // Its return status is not checked; only the status byte of the reply is.
            ReadCommandSequence(passedBytes[0], out results);

            // The reply to the closing request must show PASS in its status byte.
            dataBytes = results as byte[];            
            if (dataBytes[dataBytes.Length - 3] != (int)statusErrorCode.PASS)
            {
                return E_FAIL;
            }

            return Status;
        }        
        
        /// <summary>
        /// Reads the common profile and FS1..FS8. Each profile is followed by a 2-byte
        /// little-endian sum of its bytes. Example: a 10-byte common profile fills bytes 0..11.
        /// </summary>
        int ReadAtlasData(string ops, out byte[] flashImage)
        {
            int Status = 0;
            int FS_PROFILE_SIZE;
            int COMMON_PROFILE_SIZE;
            GetProfilesSize(out FS_PROFILE_SIZE, out COMMON_PROFILE_SIZE);

            // The image length depends on the profile sizes in m_baStatusData, which callers must
            // refresh before calling.
            flashImage = new byte[COMMON_PROFILE_SIZE + 2 + 8 * (FS_PROFILE_SIZE + 2)];
            // Example: a 10-byte common profile and 12-byte FS profiles give 12 + 8 × 14 = 124
            // image bytes.
            byte[] commandOUT;

            byte commandID = 0;

            commandID = CMD_RD_COM_CONFIG;
            int profileSize = 0;
            AppendTextToLog(string.Empty, string.Format(Resource.ProfileOps, Resource.Common, ops), false);
            // COMMON is profile 0

            profileSize = COMMON_PROFILE_SIZE;
            Status = ReadProfiles(commandID, out commandOUT, profileSize );

            if (!SUCCEEDED(Status))
            {
                return Status;
            }

            // The sum covers every byte read for the profile. Its low and high bytes are stored
            // after the data, e.g. a sum of 0x0456 stores 0x56 then 0x04.
            int checkSum = 0;
            for (int j = 0; j < commandOUT.Length; j++)
            {
                checkSum += commandOUT[j];
            }


            int b = 0;
            for (int j = 0; j < (profileSize); j++)
            {
                flashImage[j] = commandOUT[j];
            }
            flashImage[profileSize] = (byte)(checkSum & 0xFF);
            flashImage[profileSize + 1] = (byte)((checkSum >> 8) & 0xFF);

            // b is where FS1 starts, just after the common profile and its two sum bytes.
            b = COMMON_PROFILE_SIZE + 2;
            profileSize = FS_PROFILE_SIZE;

            int k = 0;
            for (byte i = 1; i <= FS_PROFILES_COUNT; i++)
            {
                checkSum = 0;
                // FS i is read with command 0x30 + i, so 0x31 to 0x38.
                commandID = (byte)(CMD_RD_FS_CONFIG + i);
                AppendTextToLog(string.Empty, string.Format(Resource.ProfileOps, i, ops), false);

                Status = ReadProfiles(commandID, out commandOUT, profileSize );
                if (!SUCCEEDED(Status))
                {
                    return Status;
                }

                for (int j = 0; j < commandOUT.Length; j++)
                {
                    checkSum += commandOUT[j];
                }


                
                for (k = 0; k < (profileSize); k++)
                {
                    flashImage[b + k] = commandOUT[k];
                }
                flashImage[b + profileSize] = (byte)(checkSum & 0xFF);
                flashImage[b + profileSize + 1] = (byte)((checkSum >> 8) & 0xFF);

                // Each FS profile takes its size plus two sum bytes in the image.
                b = b + FS_PROFILE_SIZE + 2;
            }

            return Status;
        }

        /// <summary>
        /// Reads one profile in 20-byte pieces. Each request is followed by a handshake, a status
        /// read, a 0 acknowledgement and a data read with a 5-byte header.
        /// </summary>
        int ReadProfiles(byte commandID, out byte[] readBytes, int profileSize)
        {
            int Status = 0;
            readBytes = new byte[profileSize];
            List<byte[]> passedBytes = new List<byte[]>();

            // There are ceil(size / 20) + 1 requests. The 36-byte status, for example, gives three
            // requests with indexes 0, 1 and 2.
            passedBytes = Get_ReadProfilePackets(commandID, profileSize);

            object results = null;
            string strError;

            //Fields for Reading data just like writing data
            int WRITE_MODE = 10;

            //Remaining length
            int remainingLen = profileSize % PACKET_SIZE;

            //Handshake byte: HANDSHAKE_OFFSET (27, 0x1B)
            byte[] HANDSHAKE_2 = { HANDSHAKE_OFFSET };
       
            byte[] readResults;
            // Write position in readBytes, advanced by the data bytes of each reply.
            int readByteIndex = 0;

            #region Read a byte by byte package
            // Each request gets the handshake and a 5-byte status read. Only requests before the
            // last are followed by a data fetch; the last only waits for idle.
            for (int i = 0; i < passedBytes.Count; i++)
            {
                Status = pp.I2C_DataTransfer(m_AtlasI2CAddr, WRITE_MODE, passedBytes[i].Length, passedBytes[i], out results, out strError);
                if (!SUCCEEDED(Status))
                {
                    return Status;
                }

                Status = pp.I2C_DataTransfer(m_AtlasI2CAddr, WRITE_MODE, HANDSHAKE_2.Length, HANDSHAKE_2, out results,
                   out strError);

                if (!SUCCEEDED(Status))
                {
                    return Status;
                }

                //Retrieve packet ACK status

                Status = pp.I2C_DataTransfer(m_AtlasI2CAddr, I2C_READMODE, 5, HANDSHAKE_2, out results, out strError);

                if (!SUCCEEDED(Status))
                {
                    return Status;
                }
                readResults = results as byte[];

                // The last request returns WaitForIdle's result, so its status decides the
                // method's result.
                if (i == passedBytes.Count - 1)
                {
                    Status = WaitForIdle(readResults);
                }
                else
                {
                    // Status 0x11 lets the data fetch go ahead. Invalid-profile codes are logged
                    // and also go ahead, while any other code stops the read with its message
                    // stored.
                    if (i < passedBytes.Count - 1 &&
                        readResults[readResults.Length - 3] != 0x11)
                    {
                        if ((readResults[readResults.Length - 1] & 0xFF) == INV_PRF ||
                            (readResults[readResults.Length - 1] & 0xFF) == INV_CPRF)
                        {
                            AppendTextToLog(string.Empty, Resource.ErrorInvalidProfileIndicated, false);
                        }
                        else
                        {
                            m_Errors.Add(GetErrorMessage(readResults[readResults.Length - 1]));
                            return E_FAIL;
                        }

                    }
                    if (i == passedBytes.Count - 1 && readResults[readResults.Length - 3] != (byte)statusErrorCode.PASS)
                    {
                        return E_FAIL;
                    }


                    // A PASS byte, 0, is written before the data is fetched.
                    byte[] HANDSHAKE_1 = { (byte)statusErrorCode.PASS };

                    if (i < passedBytes.Count - 1)
                    {
                        byte[] dataBytes = HANDSHAKE_1;

                        //Tell slave to write its data to DEBUG_DATA
                        Status = pp.I2C_DataTransfer(m_AtlasI2CAddr, WRITE_MODE, dataBytes.Length, dataBytes, out results,
                           out strError);
                        if (!SUCCEEDED(Status))
                        {
                            return Status;
                        }

                        // All but the final data read fetch a full packet plus 4; the final one
                        // fetches the remainder, or a full packet when the size divides evenly.
                        if (i < (passedBytes.Count - 2))
                        {
                            //Get the data back
                            Status = pp.I2C_DataTransfer(m_AtlasI2CAddr, I2C_READMODE, PACKET_SIZE + 4, HANDSHAKE_2, out results,
                               out strError);
                            if (!SUCCEEDED(Status))
                            {
                                return Status;
                            }
                        }
                        else
                        {
                            if (remainingLen == 0)
                            {
                                remainingLen = PACKET_SIZE;
                            }
                           
                            //Amount of bytes to read depend on read length
                            Status = pp.I2C_DataTransfer(m_AtlasI2CAddr, I2C_READMODE, remainingLen + 4, 
                                HANDSHAKE_2, 
                                out results,
                                out strError);
                            if (!SUCCEEDED(Status))
                            {
                                return Status;
                            }
                        }
                        readResults = results as byte[];

                        for (int j = 0; j < readResults.Length - 5; j++)
                        {
                            readBytes[readByteIndex + j] = readResults[j + 5];
                        }
                        // Advances by the number of data bytes in this reply, its length less the
                        // 5-byte header.
                        readByteIndex = readByteIndex + readResults.Length - 5;
                    }

                    
                }

               }
            #endregion
            
   

            return Status;
        }

        /// <summary>
        /// Builds profile read requests: one per 20-byte piece plus one extra. Each request is 7
        /// bytes, with packet number in bytes 3 and 4 and checksum last.
        /// </summary>
        List<byte[]> Get_ReadProfilePackets(byte commandID, int profileSize)
        {
            List<byte[]> passedBytes = new List<byte[]>();
            byte[] headerBytes = null;

            // Example: 36 bytes give one full piece plus a partial one, so packetNum is 2 and the
            // loop below builds 3 requests.
            byte packetNum = Convert.ToByte(profileSize / PACKET_SIZE);
            //Get the total number of packets
            if (profileSize % PACKET_SIZE != 0)
            {
                packetNum++;
            }
            //Setup and request most packets
            for (byte i = 0; i < packetNum + 1; i++)
            {
                // Read requests are always 7 bytes and carry no data, so byte 2 is always 6.
                headerBytes = new byte[7];

                headerBytes[0] = 0x00;
                //Type of command (profile ID)
                headerBytes[1] = commandID;
                //How much info in request packet is data?
                headerBytes[2] = (byte)(headerBytes.Length - 1);
                // Byte 3 repeats the request index instead of counting down as write packets do.
                headerBytes[3] = (byte)(i);
                //Packet #, 0 the first
                headerBytes[4] = (byte)i;

                // The sum covers bytes 0 to 4 while the last two are still zero. Example: command
                // 0x70 with index 1 sums 0x70 + 6 + 1 + 1 = 0x78.
                byte[] headerChkSum = CalcPacketChecksum(headerBytes);
                headerBytes[headerBytes.Length - 2] = headerChkSum[0];
                headerBytes[headerBytes.Length - 1] = headerChkSum[1];

                passedBytes.Add(headerBytes);
            }

            return passedBytes;
        }

        /// <summary>
        /// Reads the 36-byte status block that holds IDs, revision, address, protection, profile
        /// sizes and valid-profile bits.
        /// </summary>
        int ReadStatusInfo(out byte[] statusData)
        {
            byte commandID = CMD_LOAD_STAT;
            statusData = null;
            // ReadProfiles returns statusData at its full 36-byte length even on failure; callers
            // store it only after success.
            if (ReadProfiles(commandID, out statusData, SIZE_STAT_PROFILE) != S_OK)
            {
                return E_FAIL;
            }
            return S_OK;
        }

        /// <summary>
        /// Matches the first device-ID byte and the family ID against the selected device's silicon
        /// IDs, ignoring the second device-ID byte.
        /// </summary>
        bool IsAtlasConnected()
        {
            // Both IDs must be available, which needs a status block of more than 4 bytes.
            if (GetDeviceID() != null && GetFamilyID() != null &&
                GetDeviceID().Length >= 2 && GetFamilyID().Length >= 2)
            {
                byte[] ATLASSILICONID = m_ActiveDevice.siliconIDs;
                // With fullCheck false only device-ID byte 0 and family-ID byte 0 are compared.
                bool IsCompatible = IsAtlasSiliconIdCompatible(GetDeviceID(), GetFamilyID(), ATLASSILICONID, false);
                if (!IsCompatible)
                {
                    AppendTextToLog(string.Empty, string.Format(Resource.NotConnected, "CY27400"), false);
                }

                return IsCompatible;
            }
            return false;
        }

        /// <summary>
        /// Requires the JEDEC name to equal the selected device, the connected silicon ID to be in
        /// the Atlas records, and the selected device's IDs to match.
        /// </summary>
        bool IsAtlasInDB()
        {
            // Exact equality, stricter than the contains test compareToJedecDevice uses on the kit
            // path.
            if (m_ActiveJedec.deviceName != m_ActiveDevice.sDeviceName)
            {
                AppendTextToLog(string.Empty, Resource.JEDECNotMatchSelectedDevice, false);
                return false;
            }
            if (GetDeviceID() != null && GetFamilyID() != null &&
               GetDeviceID().Length >= 2 && GetFamilyID().Length >= 2)
            {
                bool foundInDB = false;
                // Any ATLAS record in the list will do, as long as its silicon IDs match the
                // connected part, including the second device-ID byte.
                for (int j = 0; j < m_DeviceDB.Count; j++)
                {
                    if (m_DeviceDB[j].iFamilyCode == (int)devicefamilyInfo.ATLAS &&
                        IsAtlasSiliconIdCompatible(GetDeviceID(), GetFamilyID(), m_DeviceDB[j].siliconIDs))
                    {
                        foundInDB = true;
                    }
                }
                if (!foundInDB)
                {
                    AppendTextToLog(string.Empty, Resource.ConnectedDeviceIdIsNotInDB, false);
                    return false;
                }

                // After that, the selected device's own IDs must also match fully.
                byte[] ATLASSILICONID = m_ActiveDevice.siliconIDs;
                if (!IsAtlasSiliconIdCompatible(GetDeviceID(), GetFamilyID(), ATLASSILICONID))
                {
                    AppendTextToLog(string.Empty, Resource.JEDECNotMatchSelectedDevice, false);
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Profile sizes come from the status data: byte 12 for FS profiles and byte 10 for the
        /// common profile.
        /// </summary>
        int GetProfilesSize(out int fsProfSize, out int commonProfSize)
        {
            fsProfSize = 0;
            commonProfSize = 0;
            // True for any status of 13 bytes or more, which includes the 36-byte reads and the
            // initial zero buffer.
            if (m_baStatusData.Length > SIZE_FS_PROFILE &&
                m_baStatusData.Length > SIZE_COMMON_PROFILE)
            {
                fsProfSize = m_baStatusData[SIZE_FS_PROFILE];
                commonProfSize = m_baStatusData[SIZE_COMMON_PROFILE];
            }
            else
            {
                m_Errors.Add(Resource.ProfileSizeIncorrect);
                return E_FAIL;
            }
            return S_OK;
        }

        private byte[] GetDeviceID()
        {
            byte[] DeviceID = new byte[2];

            // Needs more than 4 status bytes; the device ID is stored low byte first and returned
            // high byte first.
            if (m_baStatusData.Length <= STATUS_DEVICE_ID + 2)
                return null;

            // Example: status bytes 2 and 3 holding 0x34 and 0x12 give {0x12, 0x34}.
            DeviceID[0] = m_baStatusData[STATUS_DEVICE_ID + 1];
            DeviceID[1] = m_baStatusData[STATUS_DEVICE_ID];

            return DeviceID;
        }

        private byte[] GetFamilyID()
        {
            byte[] FamilyID = new byte[2];
            if (m_baStatusData.Length <= STATUS_FAMILY_ID + 2)
                return null;

            // Kept in stored order; IsAtlasSiliconIdCompatible compares byte 0 with offset 3 of
            // each silicon ID record.
            FamilyID[0] = m_baStatusData[STATUS_FAMILY_ID];
            FamilyID[1] = m_baStatusData[STATUS_FAMILY_ID + 1];

            return FamilyID;
        }

        /// <summary>
        /// Builds L-address sections in the memory-map layout, padding each profile to its block
        /// size. The last 2 bytes of a profile block hold its checksum, and single bytes hold
        /// protection and address.
        /// </summary>
        private int FormatDataString(out string dataStr, out bool[] _tempBits)
        {
            StringBuilder passData = new StringBuilder();
            dataStr = string.Empty;
            passData.Append("\r\n");

            bool isInvalidFlash = false;
            _tempBits = null;
            string tempJedec = "";

            // Without an image every block is written as zeros, but the protection level is still
            // read from the status block.
            if (m_baFlashImage == null)
            {
                isInvalidFlash = true;
            }
            int FS_PROFILE_SIZE;
            int COMMON_PROFILE_SIZE;

            if (!SUCCEEDED(GetProfilesSize(out FS_PROFILE_SIZE, out COMMON_PROFILE_SIZE)))
            {
                return E_FAIL;
            }

            int[] memMap = progMemAddr_ATLAS;
            string jedecLine = "\r\n";
            int imageMemIndex = 0;
            int imageMemIndexCount = 0;
            // i is on an address entry at the top of the loop and on its size after the increment
            // in the body. After the increment, 1 is common, 3 to 17 are FS1 to FS8, 19 is
            // protection and 21 is CPRF.
            for (int i = 0; i < memMap.Length; i++)
            {
                int address = memMap[i++];
                int size = memMap[i];

                int currentSize = 0;
                int currentIndexOffset = 0;

                // Addresses are the map keys printed without padding, e.g. L100000 for FS1.
                passData.Append("L" + address.ToString());
                // Only the very first address, 0, is widened to L00000.
                if (passData.ToString() == "\r\nL0")
                    passData.Append("0000");

                // Each section is the full block size, 128, 256 or 1 byte.
                byte[] currentMem = new byte[size];

                int protLevel;

                // Protection is needed for the protection block but is read on every pass; a short
                // status fails the whole format.
                if (!SUCCEEDED(GetProtectionLevel(out protLevel)))
                {
                    m_Errors.Add(Resource.ErrorReadProtectionLevelFailed);
                    return E_FAIL;
                }

                if (i == 1)
                    currentSize = COMMON_PROFILE_SIZE;
                // With the index already on the size entry, odd indices 3..17 are FS1..FS8.
                if ((i >= 3) && (i % 2 != 0) && (i <= 17))
                {
                    currentSize = FS_PROFILE_SIZE;
                    // Skips the common profile and its 2 checksum bytes, then earlier FS profiles
                    // of size + 2 each.
                    currentIndexOffset = COMMON_PROFILE_SIZE + 2 + imageMemIndexCount * (FS_PROFILE_SIZE + 2);
                    imageMemIndexCount++;
                }
                // The two single-byte blocks carry one byte each.
                if (i > 17)
                    currentSize = 1;


                int j = 0;
                int checksumOffset = 0;
                for (j = 0; j < currentSize; j++)
                {
                    if (isInvalidFlash)
                    {
                        currentMem[j] = 0;
                    }
                    else
                    {
                        // With 22 map entries, i up to 18 copies profile data, i = 19 takes the
                        // protection bits and i = 21 takes the I2C address.
                        if (i <= memMap.Length - 4)
                            currentMem[j] = m_baFlashImage[currentIndexOffset + j];
                        if (i == memMap.Length - 1)
                            currentMem[j] = Convert.ToByte(m_AtlasI2CAddr);
                        if (i == memMap.Length - 3)
                        {
                            currentMem[j] = GetProtectionBits(protLevel);
                        }
                    }
                }
                checksumOffset = currentIndexOffset + j;
                if (!isInvalidFlash && i <= memMap.Length - 4)
                {
                    // Zero padding between the profile data and the block's last two bytes.
                    // Example: a 10-byte common profile fills bytes 0 to 9 and zeros 10 to 125,
                    // and its two sum bytes from image offsets 10 and 11 go to 126 and 127.
                    for (int k = 0; k < size - currentSize - 2; k++)
                    {
                        currentMem[currentSize + k] = 0;
                    }
                    if ((i >= 1) && (i % 2 != 0) && (i <= 17))
                    {
                        for (int k = 0; k < 2; k++)
                        {
                            currentMem[size - 2 + k] = m_baFlashImage[checksumOffset + k];
                        }
                    }
                }
                imageMemIndex += size;


                // Each block is turned into its bit string and appended to the section text.
                _tempBits = passedJedec.BytesToBits(currentMem);
                tempJedec = passedJedec.BitsToString(_tempBits);
                jedecLine += tempJedec;
                passData.Append("\r\n");passData.Append(tempJedec);passData.Append("*\r\n\r\n");
            }

            dataStr = passData.ToString();

            return S_OK;
        }

        private void PrintI2CandProtection(int i2cAddr, int protLevel)
        {
            // The address is shown as two hex digits.
            AppendTextToLog(string.Empty, string.Format(Resource.I2CHex, i2cAddr.ToString("X2")), false);
            string prot = string.Empty;
            // Bits 9 and up of the protection word pick the name; any other value is shown as
            // unprotected.
            switch (protLevel >> 9)
            {
                case READ_PROT:
                    prot = Resource.Read;
                    break;
                case WRITE_PROT:
                    prot = Resource.Write;
                    break;
                case READ_WRITE_PROT:
                    prot = Resource.ReadWrite;
                    break;
                default:
                    prot = Resource.UNPROTECT;
                    break;
            }

            AppendTextToLog(string.Empty, string.Format(Resource.ProtectionLevel, prot), false);
        }

        private int PrintChecksum(ActiveJedec activeJedec, string deviceChecksum, string jedecChecksum)
        {
            AppendTextToLog(string.Empty, string.Empty, false);
            AppendTextToLog(string.Empty, string.Format(Resource.ChecksumDeviceIs, m_ActiveDevice.sDeviceName, deviceChecksum),
                false);

            // A null path means no Load has succeeded yet, so there is nothing to compare with.
            if (activeJedec.jedecPath == null)
            {
                AppendTextToLog(string.Empty, Resource.JEDECNotLoaded, false);
                return E_FAIL;
            }
            AppendTextToLog(string.Empty, string.Format(Resource.ChecksumJEDECIs, jedecChecksum), false);

            // Checksums compare as exact strings, so case and formatting must agree.
            if (deviceChecksum != jedecChecksum)
            {
                AppendTextToLog(string.Empty, Resource.MismatchesJEDEC, false);
                return E_FAIL;
            }
            AppendTextToLog(string.Empty, Resource.MatchesJEDEC, false);

            return S_OK;
        }

        private int PrintAtlasData(byte[] dataArray, int i2cAddr, int protLevel)
        {
            int FS_PROFILE_SIZE;
            int COMMON_PROFILE_SIZE;
            if (!SUCCEEDED(GetProfilesSize(out FS_PROFILE_SIZE, out COMMON_PROFILE_SIZE)))
            {
                return E_FAIL;
            }
            PrintI2CandProtection(i2cAddr, protLevel);

            int profileSizes = 0;
            int profileOffset = 0;
            // Nine passes: i = 0 for the common profile and 1 to 8 for FS1 to FS8. The sizes
            // include the two sum bytes, e.g. 10 + 2 = 12.
            for (int i = 0; i <= FS_PROFILES_COUNT; i++)
            {
                if (i == 0)
                {
                    profileSizes = COMMON_PROFILE_SIZE + 2;
                }
                else
                {
                    profileSizes = FS_PROFILE_SIZE + 2;
                }

                int index;
                int startIndex;

                string dataBytes = string.Empty;
                
                //be carefull about the size of group that are operated in one unit(16 read and 16 write here)
                startIndex = (16 * (profileSizes / 16));
                // startIndex is where the last partial row of 16 starts; for a 12-byte block it is
                // 0 and preAddress is 00.
                string preAddress = startIndex.ToString("X2");

                // The range stops 2 short of the row remainder, so the final bytes of the profile,
                // its checksum, are not printed.
                for (int j = ((profileSizes % 16) - 3); j >= 0; --j)
                {
                    dataBytes = dataArray[profileOffset + startIndex + j].ToString("X2") + " " + dataBytes;
                }

                // Nothing is logged when the partial row holds no bytes to print.
                if (dataBytes != string.Empty)
                {
                    AppendTextToLog(string.Empty, "0" + preAddress + " | " + dataBytes, false);
                }

                // Full rows are logged from the highest row down to row 0.
                for (int k = (profileSizes / 16); k > 0; k--)
                {
                    string sb = string.Empty;

                    for (int j = 16; j > 0; j--)
                    {
                        startIndex = 16 * (k - 1);
                        index = startIndex + j - 1;
                        sb = dataArray[profileOffset + index].ToString("X2") + " " + sb;

                        if (j == 1)
                        {
                            if (preAddress.Length == 2)
                            {
                                AppendTextToLog(string.Empty, "0" + preAddress + " | " + sb, false);
                            }
                            else
                            {
                                AppendTextToLog(string.Empty, preAddress + " | " + sb, false);
                            }
                        }
                    }
                }
                // Advances past the profile and its two sum bytes to the next profile in the
                // packed image.
                profileOffset += profileSizes;

                // Valid-profile bits are shown only for firmware major revision above 1; bit i of
                // the 16-bit value at status bytes 26 and 27 marks profile i valid.
                if (m_baStatusData[STATUS_FW_REVISION] > 1)
                {
                    int validProfileBits = (m_baStatusData[STATUS_VALID_PROFILES + 1] << 8) + m_baStatusData[STATUS_VALID_PROFILES];
                    if ((((validProfileBits >> i) & 0x01) != 1))
                    {
                        AppendTextToLog(string.Empty, Resource.INVALID, false);
                    }
                }


                if (i == 0)
                {
                    AppendTextToLog(string.Empty, Resource.CommonProfile, false);
                }
                else
                {
                    AppendTextToLog(string.Empty, Resource.FSProfile + i, false);
                }
            }
            return S_OK;
        }

        /// <param name="profileNumber">Profile whose checksum is loaded</param>
        /// <param name="checkSum">Checksum read from the device</param>
        int LoadChecksum(int profileNumber, out int checkSum)
        {
            checkSum = 0;
            byte[] checkData;
            // Example: profile 3 gives command 0x83.
            byte commandID = (byte)(CMD_LOAD_CHECKSUM + profileNumber);
            checkData = null;
            int result = ReadChecksum(commandID, out checkData, 4); //4bytes
            if(!SUCCEEDED(result))
            {
                m_Errors.Add(Resource.ErrorChecksum);
                return E_FAIL;
            }
            
            // Example: checksum bytes 0x12 and 0x34 give 0x1234.
            int shiftedByte = 0;
            int index = 0;

            for (int i = 1; i >= 0; i--)
            {
                // Only the first two checksum bytes are used, most significant first.
                shiftedByte = checkData[index] << (i * 8);
                checkSum = checkSum + shiftedByte;

                index++;
            }
            return S_OK;
        }

        int ProtectRead()
        {
            // Read protection is requested by a command with two zero data bytes, sent as one
            // 9-byte packet.
            byte commandID = CMD_PROT_CONFIG_RD;
            int Status = 0;
            byte[] dataBytes;


            dataBytes = new byte[2];

            Status = WriteProfile(dataBytes, commandID);

            if (!SUCCEEDED(Status))
            {
                m_Errors.Add(string.Format(Resource.ErrorMoveToStateProtection, Resource.Read));
                return E_FAIL;
            }

            return S_OK;
        }

        int ProtectWrite()
        {
            // Write protection uses the same two zero bytes with command 0x90.
            byte commandID = CMD_PROT_CONFIG_WR;
            int Status = 0;
            byte[] dataBytes;

            dataBytes = new byte[2];

            Status = WriteProfile(dataBytes, commandID);
            if (!SUCCEEDED(Status))
            {
                m_Errors.Add(string.Format(Resource.ErrorMoveToStateProtection, Resource.Write));
                return E_FAIL;
            }

            return S_OK;
        }

        /// <param name="DBRecord">Fields of one database record</param>
        /// <param name="siidOffset">Index of the first silicon ID field</param>
        private byte[] AtlasGetSIIDFromDB(string[] DBRecord, int siidOffset)
        {
            // index counts the accepted silicon ID fields; len is both the part count per field
            // and the bytes per ID.
            int index = 0;
            int len = 4; //One size
            //Count the underscore-separated silicon ID fields
            for (; siidOffset + index < DBRecord.Length; ++index)
            {
                // Counts leading fields made of four underscore-separated parts, up to the end
                // of the record.
                if (DBRecord[siidOffset + index].Split('_').Length != len)
                {
                    break;
                }
            }

            // Example: two accepted fields give an 8-byte array holding both IDs in field order.
            byte[] answer = new byte[len * index];
            for (int i = 0; i < index; ++i)
            {
                //Get an array of single bytes from the hex-looking string
                byte[] oneSIID = ConvertStringToByteArray(DBRecord[siidOffset++].Trim());
                //Copy them to the larger answer
                System.Buffer.BlockCopy(oneSIID, 0, answer, i * len, len);
            }

            return answer;
        }

        /// <param name="fullCheck">Whether to compare second byte as well. Useful for populating the list of devices</param>
        private bool IsAtlasSiliconIdCompatible(byte[] siliconID, byte[] familyID, byte[] databaseID, bool fullCheck = true)
        {
            // databaseID holds 4-byte records; a match needs device byte 0 at offset 0, optionally
            // byte 1 at offset 1, and family byte 0 at offset 3.
            if (databaseID.Length < 4)
            {
                // A record shorter than 4 bytes, such as an empty ID list, never matches.
                return false;
            }
            int index;
            // Only whole 4-byte records are checked, and the first matching record returns true.
            for (int i = 0; i < (databaseID.Length / 4); ++i)
            {
                index = i * 4;
                // Byte 2 of a record is not compared. Example: device ID {0x12, 0x34} and family
                // ID {0x56, ...} match a record 12 34 xx 56.
                if ((siliconID[0] == databaseID[index]) &&
                    ((fullCheck == false) || (siliconID[1] == databaseID[index + 1])) &&
                    (familyID[0] == databaseID[index + 3]))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion
        #region CY3275

        /// <summary>
        /// Resets the kit, reads its version and requires CY3672A for families CY22381 to CY23FP12
        /// and CY3675 for the others, then checks the daughter board.
        /// </summary>
        private int CY3275_Connect()
        {
            byte bFwVerMinor = 0;
            byte bFwVerMajor = 0;

            // reset also turns the USB LED on; a failure stops the connect before the version
            // query.
            if (!reset()) { return E_FAIL; }

            // The kit version decides which families this kit may serve: families 6 to 9 need
            // kitVersion.CY3672A and all others kitVersion.CY3675.
            m_connectedKitVersion = getKitVersion(out bFwVerMinor, out bFwVerMajor);
            switch (m_connectedKitVersion)
            {
                case kitVersion.CY3675:
                    AppendTextToLog(string.Empty, string.Format(Resource.KitDetected, "CY3675"), false);
                    break;

                case kitVersion.CY3672A:
                    AppendTextToLog(string.Empty, string.Format(Resource.KitDetectedFWVersion, "CY3672A", 
                        bFwVerMajor.ToString(), bFwVerMinor.ToString()), false);
                    break;
            }

            if (m_ActiveDevice.iFamilyCode >= (int)devicefamilyInfo.CY22381 && m_ActiveDevice.iFamilyCode <= (int)devicefamilyInfo.CY23FP12)
            {
                if (m_connectedKitVersion != kitVersion.CY3672A)
                {
                    AppendTextToLog(string.Empty, Resource.FollowUG, false);
                    AppendTextToLog(string.Empty, string.Format(Resource.ProgramBoardWHexFW, "CY3672A"), false);
                    led_ERROR();
                    return E_FAIL;
                }
            }
            else
            {
                if (m_connectedKitVersion != kitVersion.CY3675)
                {
                    AppendTextToLog(string.Empty, Resource.FollowUG, false);
                    AppendTextToLog(string.Empty, string.Format(Resource.ProgramBoardWHexFW, "CY3675"), false);
                    led_ERROR();
                    return E_FAIL;
                }
            }

            // The LED is switched on again, then the daughter board is checked against the
            // selected device.
            if (!led_USB(true)) { return E_FAIL; }
            if (!dbCheck())
            {
                led_ERROR();
                return E_FAIL;
            }

            led_CHK_OK();

            return S_OK;
        }

        private int CY3275_Disconnect()
        {
            // reset itself switches the LED on, so it is switched off afterwards.
            if (!reset()) { return E_FAIL; }
            if (!led_USB(false)) { return E_FAIL; }
            return S_OK;
        }

        public int CY3275_Save(string jedecPath)
        {
            // Without a previous read every block is saved as zeros.
            bool isInvalidFlash = false;
            if (m_baFlashImage == null)
            {
                isInvalidFlash = true;
            }
            int[] memMap;
            if (m_ActiveDevice.iFamilyCode == (int)devicefamilyInfo.CY5057)
            {
                memMap = progMemAddr_CY5057;
            }
            else if (m_ActiveDevice.iFamilyCode == (int)devicefamilyInfo.CY5077)
            {
                memMap = progMemAddr_CY5077;
            }
            else if (m_ActiveDevice.iFamilyCode == (int)devicefamilyInfo.CYFLEXO_INSIDE)
            {
                memMap = progMemAddr_CYFLEXO_INSIDE;
            }
            else if (m_ActiveDevice.iFamilyCode == (int)devicefamilyInfo.CYFLEXO_OUTSIDE)
            {
                memMap = progMemAddr_CYFLEXO_OUTSIDE;
            }
            else if (m_ActiveDevice.iFamilyCode == (int)devicefamilyInfo.CY22381)
            {
                memMap = progMemAddr_CY22381;
            }
            else if (m_ActiveDevice.iFamilyCode == (int)devicefamilyInfo.CY25100)
            {
                memMap = progMemAddr_CY25100;
            }
            else if (m_ActiveDevice.iFamilyCode == (int)devicefamilyInfo.CY22050)
            {
                memMap = progMemAddr_CY22050;
            }
            else if (m_ActiveDevice.iFamilyCode == (int)devicefamilyInfo.CY23FP12)
            {
                memMap = progMemAddr_CY23FP12;
            }
            else
            {
                // Families without a map of their own, including family code 0, use the
                // progMemAddr_CY25400 layout.
                memMap = progMemAddr_CY25400;
            }

            // Fixed QP, QF and G fields. The data section is the concatenated bit strings of all
            // blocks.
            String checkQP = "QP0000* ";
            String checkQF = "QF2048* ";
            String checkG = "G0*\r\n";
            string commentStr = string.Format(Resource.Comments, Environment.NewLine, m_ActiveDevice.sDeviceName);
            StringBuilder passData = new StringBuilder();
            passData.Append("\r\n");

            string deviceData = "";
            string jedecStr = "";
            // Image data starts after the 7-byte header of the kit reply.
            int memIndex = 7;
            int addr, eeSize, dataBlockAddr;
            string tempAddrStr;
            byte[] commandBytes;
            for (int i = 0; i < memMap.Length; i++)
            {
                addr = memMap[i++];
                eeSize = memMap[i];
                // JEDEC L fields count bits, so byte addresses are multiplied by 8 and padded to
                // five digits. Example: 0x040 gives L00512.
                dataBlockAddr = addr * 8;
                tempAddrStr = dataBlockAddr.ToString();
                if (tempAddrStr.Length == 2)
                {
                    passData.Append("L" + "000" + tempAddrStr);
                }
                else if (tempAddrStr.Length == 3)
                {
                    passData.Append("L" + "00" + tempAddrStr);
                }
                else if (tempAddrStr.Length == 4)
                {
                    passData.Append("L" + "0" + tempAddrStr);
                }
                commandBytes = new byte[eeSize];

                for (int j = 0; j < eeSize; j++)
                {
                    if (isInvalidFlash)
                    {
                        commandBytes[j] = (byte)0x00;
                    }
                    else
                    {
                        // The first 7 bytes of the flash image are a header, so image data starts
                        // at index 7.
                        commandBytes[j] = m_baFlashImage[memIndex + j];
                    }
                }


                memIndex += eeSize;
                bool[] tempBits = passedJedec.BytesToBits(commandBytes);
                string tempJedec = passedJedec.BitsToString(tempBits);
                // deviceData joins every block's bits in map order, while passData keeps them as
                // separate L sections.
                deviceData += tempJedec;

                passData.Append("\r\n");passData.Append(tempJedec);passData.Append("*\r\n\r\n");


            }


            Hashtable sections = new Hashtable();
            sections.Add("Config", Resource.Config);
            sections.Add("Comments", commentStr);
            sections.Add("QP", checkQP);
            sections.Add("QF", checkQF);
            sections.Add("G", checkG);
            sections.Add("LConfig", passData.ToString());
            Jedec.AssembleJedecInHash(deviceData, ref jedecStr, sections);

            // The file is overwritten if it already exists.
            TextWriter tbSaveJedec = new StreamWriter(jedecPath);
            tbSaveJedec.Write(jedecStr);
            tbSaveJedec.Close();
            AppendTextToLog(Resource.MessageJEDECSaved, jedecPath, true);

            return S_OK;
        }

        int CY3275_Checksum()
        {
            // -1 equals E_FAIL. result becomes S_OK only when the checksum matches and the closing
            // reset succeeds.
            int result = -1;

            if (reset() && dbCheck() && readDevice())
            {
                // calChecksum returns 0 on a match and -1 otherwise, including when no JEDEC is
                // loaded.
                if (calChecksum() == 0)
                {
                    if (reset())
                    {
                        result = S_OK;
                    }
                }
                else
                {
                    result = E_FAIL;
                    reset();
                }
            }

            if (result == S_OK)
            {
                led_CHK_OK();
            }
            else
            {
                led_ERROR();
            }

            return result;
        }

        int CY3275_Read()
        {
            int result = -1;

            if (reset() && dbCheck() && readDevice())
            {
                // The image is printed before the optional blank check.
                prettyPrint();
                // For OTP parts the blank check only logs whether the part is blank; its result
                // does not change the outcome.
                if (m_ActiveDevice.iDeviceType == (int)ClockProgrammerOperations.deviceTypeInfo.OTP)
                {
                    this.blankCheck(true);
                }

                if (reset())
                {
                    result = S_OK;
                }
            }

            if (result == S_OK)
            {
                led_CHK_OK();
            }
            else
            {
                led_ERROR();
            }

            return result;
        }

        int CY3275_Verify()
        {
            int result = -1;

            // The steps short-circuit in order: reset, JEDEC name match, board check, device read,
            // image compare.
            if (reset() && compareToJedecDevice() && dbCheck() && readDevice() && verifyToJedec())
            {
                AppendTextToLog(string.Empty, Resource.PassVerification, false);

                if (reset())
                {
                    result = S_OK;
                }
            }

            if (result == S_OK)
            {
                led_CHK_OK();
            }
            else
            {
                led_ERROR();
            }

            return result;
        }

        int CY3275_Program()
        {
            int result = -1;
            bool blankCheckPassed = false;

            if (reset() && compareToJedecDevice() && dbCheck())
            {
                AppendTextToLog(string.Empty, Resource.PassDaughterBoardCheck, false);

                // OTP parts must pass a blank check before data is shifted; other types skip it.
                if (m_ActiveDevice.iDeviceType == (int)ClockProgrammerOperations.deviceTypeInfo.OTP)
                {
                    if (blankCheck(false))
                    {
                        AppendTextToLog(string.Empty, Resource.PassBlankCheck, false);
                        blankCheckPassed = true;
                    }
                }
                else
                {
                    blankCheckPassed = true;
                }

                // Shift, program pulse and margin load run in sequence, each only after the
                // previous one passed.
                if (blankCheckPassed && shiftData())
                {
                    AppendTextToLog(string.Empty, Resource.PassDataShifting, false);
                    if (progPulse())
                    {
                        AppendTextToLog(string.Empty, Resource.PassProgramming, false);
                        if (marginLoad())
                        {
                            AppendTextToLog(string.Empty, Resource.PassVerification, false);
                            if (reset())
                            {
                                AppendTextToLog(string.Empty, Resource.PassDeviceReset, false);
                                result = S_OK;
                            }
                        }
                    }
                }
            }

            // Success lights both the check and program LEDs; any failed step lights the error
            // LED.
            if (result == S_OK)
            {
                led_CHK_OK();
                led_PROG_OK();
            }
            else
            {
                led_ERROR();
            }

            return result;
        }

        int CY3672A_Program()
        {
            int result = -1;
            bool blankCheckPassed = false;

            if (reset() && compareToJedecDevice() && dbCheck())
            {
                AppendTextToLog(string.Empty, Resource.PassDaughterBoardCheck, false);

                // The read result is not checked; the read only fills m_baFlashImage for the ID
                // code check below.
                readDevice(); //read the device to get ID code easier

                string errorStr;
                // Only devicefamilyInfo.CY22050 checks the ID code before programming.
                if ((m_ActiveDevice.iFamilyCode == (int)devicefamilyInfo.CY22050) && (!CY22050CheckIDCode(out errorStr)))
                {
                    m_Errors.Add(errorStr);
                    led_ERROR();
                    return E_FAIL;
                }

                if (m_ActiveDevice.iDeviceType == (int)ClockProgrammerOperations.deviceTypeInfo.OTP)
                {
                    if (blankCheck(false))
                    {
                        AppendTextToLog(string.Empty, Resource.PassBlankCheck, false);
                        blankCheckPassed = true;
                    }
                }
                else
                {
                    blankCheckPassed = true;
                }

                if (blankCheckPassed && shiftData())
                {
                    AppendTextToLog(string.Empty, Resource.PassDataShifting, false);
                    if (progPulse())
                    {
                        AppendTextToLog(string.Empty, Resource.PassProgramming, false);
                        if (marginLoad())
                        {
                            AppendTextToLog(string.Empty, Resource.PassVerification, false);
                            if (reset())
                            {
                                AppendTextToLog(string.Empty, Resource.PassDeviceReset, false);
                                result = S_OK;
                            }
                        }
                    }
                }
            }

            if (result == S_OK)
            {
                led_CHK_OK();
                led_PROG_OK();
            }
            else
            {
                led_ERROR();
            }

            return result;
        }

        bool led_USB(bool state)
        {
            int command;
            string strError;
            if (state)
            {
                // Kit commands put the family code in the high nibble and the operation in the low
                // nibble. Example: family 8 and 0x0B give 0x8B.
                command = (m_ActiveDevice.iFamilyCode << 4) | 0x0B;
            }
            else
            {
                command = (m_ActiveDevice.iFamilyCode << 4) | 0x0C;
            }
            // Kit commands are two bytes: a 0 register byte, then the command.
            byte[] cmdByte = new byte[2];
            cmdByte[0] = 0x00;
            cmdByte[1] = (byte)command;
            // A failed send is only stored, and polling still runs.
            int Status = pp.I2C_SendData(I2C_ADDR_CY3275, cmdByte, out strError);
            if (!SUCCEEDED(Status))
            {
                m_Errors.Add(strError);
            }
            // Each branch below performs its own status read, so one poll can issue up to three
            // reads.
            bool isSuccees = false;

            // Polls up to 600 times at 100 ms, about one minute, until the kit echoes the command
            // with a pass or failure.
            for (int i = 0; i < TIMEOUT; i++)
            {
                //Delay
                System.Threading.Thread.Sleep(I2C_DELAY);

                //Check status register
                if (checkStatusRegister(command) == (int)statusErrorCode.PASS)
                {
                    isSuccees = true;
                    break;
                }
                else if (checkStatusRegister(command) == (int)statusErrorCode.OP_FAIL)
                {
                    m_Errors.Add(String.Format(Resource.FailUSB_LED, "D5"));
                    AppendTextsToLog(string.Empty, m_Errors, false); m_Errors.Clear();
                    isSuccees = false;//
                    break;
                }
                else if (checkStatusRegister(command) == (int)statusErrorCode.COM_FAIL)
                {
                    m_Errors.Add(String.Format(Resource.FailCommunicationError, "002"));
                    AppendTextsToLog(string.Empty, m_Errors, false); m_Errors.Clear();
                    isSuccees = false;//
                    break;
                }
            }

            // The master-status-checked value is written whatever the outcome.
            updateCurStatusRegister(currentStatusRegister.MASTER_STATUS_CHKED);

            return isSuccees;
        }

        bool led_ERROR()
        {
            int command;
            string strError;
            // Error LED command, operation 9; for example, family 8 gives 0x89.
            command = (m_ActiveDevice.iFamilyCode << 4) | 0x09;
            byte[] cmdByte = new byte[2];
            cmdByte[0] = 0x00;
            cmdByte[1] = (byte)command;
            int Status = pp.I2C_SendData(I2C_ADDR_CY3275, cmdByte, out strError);
            if (!SUCCEEDED(Status))
            {
                m_Errors.Add(strError);
            }
            bool isSuccees = false;

            for (int i = 0; i < TIMEOUT; i++)
            {
                //Delay
                System.Threading.Thread.Sleep(I2C_DELAY);

                //Check status register
                if (checkStatusRegister(command) == (int)statusErrorCode.PASS)
                {
                    isSuccees = true;
                    break;
                }
                else if (checkStatusRegister(command) == (int)statusErrorCode.OP_FAIL)
                {
                    AppendTextToLog(string.Empty, string.Format( Resource.FailUSB_LED, "D2"), false);
                    isSuccees = false;
                    break;
                }
                else if (checkStatusRegister(command) == (int)statusErrorCode.COM_FAIL)
                {
                    AppendTextToLog(string.Empty, string.Format(Resource.FailCommunicationError, "003"), false);
                    isSuccees = false;
                    break;
                }
            }

            updateCurStatusRegister(currentStatusRegister.MASTER_STATUS_CHKED);

            return isSuccees;
        }

        bool led_PROG_OK()
        {
            int command;
            string strError;
            // Program-OK LED command, operation 0x0A.
            command = (m_ActiveDevice.iFamilyCode << 4) | 0x0A;
            byte[] cmdByte = new byte[2];
            cmdByte[0] = 0x00;
            cmdByte[1] = (byte)command;
            int Status = pp.I2C_SendData(I2C_ADDR_CY3275, cmdByte, out strError);
            if (!SUCCEEDED(Status))
            {
                m_Errors.Add(strError);
            }
            bool isSuccees = false;

            for (int i = 0; i < TIMEOUT; i++)
            {
                //Delay
                System.Threading.Thread.Sleep(I2C_DELAY);

                //Check status register
                if (checkStatusRegister(command) == (int)statusErrorCode.PASS)
                {
                    isSuccees = true;
                    break;
                }
                else if (checkStatusRegister(command) == (int)statusErrorCode.OP_FAIL)
                {
                    AppendTextToLog(string.Empty, Resource.FailProgLED, false);
                    isSuccees = false;
                    break;
                }
                else if (checkStatusRegister(command) == (int)statusErrorCode.COM_FAIL)
                {
                    AppendTextToLog(string.Empty, string.Format(Resource.FailCommunicationError, "004"), false);
                    isSuccees = false;
                    break;
                }
            }

            updateCurStatusRegister(currentStatusRegister.MASTER_STATUS_CHKED);

            return isSuccees;
        }

        bool led_CHK_OK()
        {

            int command;
            string strError;
            // Check-complete LED command, operation 0x0D.
            command = (m_ActiveDevice.iFamilyCode << 4) | 0x0D;
            byte[] cmdByte = new byte[2];
            cmdByte[0] = 0x00;
            cmdByte[1] = (byte)command;
            int Status = pp.I2C_SendData(I2C_ADDR_CY3275, cmdByte, out strError);
            if (!SUCCEEDED(Status))
            {
                m_Errors.Add(strError);
            }
            bool isSuccees = false;

            for (int i = 0; i < TIMEOUT; i++)
            {
                //Delay
                System.Threading.Thread.Sleep(I2C_DELAY);

                //Check status register
                if (checkStatusRegister(command) == (int)statusErrorCode.PASS)
                {
                    isSuccees = true;
                    break;
                }
                else if (checkStatusRegister(command) == (int)statusErrorCode.OP_FAIL)
                {
                    AppendTextToLog(string.Empty, Resource.FailCheckLED, false);
                    isSuccees = false;
                    break;
                }
                else if (checkStatusRegister(command) == (int)statusErrorCode.COM_FAIL)
                {
                    AppendTextToLog(string.Empty, String.Format(Resource.FailCommunicationError, "005"), false);
                    isSuccees = false;
                    break;
                }
            }

            updateCurStatusRegister(currentStatusRegister.MASTER_STATUS_CHKED);

            return isSuccees;
        }

        kitVersion getKitVersion(out byte bFwVerMinor, out byte bFwVerMajor)
        {
            // Defaults to kitVersion.CY3675, which is also the answer when the kit reports a
            // failure or never passes.
            kitVersion kitVer = kitVersion.CY3675;
            string strError;

            bFwVerMinor = 0;
            bFwVerMajor = 0;

            int command;
            // Version query, operation 0x0E.
            command = (m_ActiveDevice.iFamilyCode << 4) | 0xE;
            byte[] cmdByte = new byte[2];
            cmdByte[0] = 0x00;
            cmdByte[1] = (byte)command;

            int Status = pp.I2C_SendData(I2C_ADDR_CY3275, cmdByte, out strError);
            if (!SUCCEEDED(Status))
            {
                m_Errors.Add(strError);
            }

            // A kit that does not answer the version command within about 100 ms is treated as
            // CY3675.
            for (int i = 0; i < 10; i++)
            {
                //Delay
                System.Threading.Thread.Sleep(10);

                //Check status register
                if (checkStatusRegister(command) == (int)statusErrorCode.PASS)
                {
                    kitVer = kitVersion.CY3672A;
                    object results;
                    Status = pp.I2C_ReadData(I2C_ADDR_CY3275, 9, out results, out strError);
                    if (!SUCCEEDED(Status))
                    {
                        m_Errors.Add(strError);
                    }
                    // Firmware minor and major versions are bytes 7 and 8 of the 9-byte reply.
                    bFwVerMinor = ((byte[])results)[7];
                    bFwVerMajor = ((byte[])results)[8];
                    break;
                }
                else if (checkStatusRegister(command) == (int)statusErrorCode.OP_FAIL || checkStatusRegister(command) == (int)statusErrorCode.COM_FAIL)
                {
                    break;
                }
            }
            updateCurStatusRegister(currentStatusRegister.MASTER_STATUS_CHKED);

            return kitVer;
        }

        bool reset()
        {
            int command;
            string strError;
            // Reset, operation 1.
            command = (m_ActiveDevice.iFamilyCode << 4) | 0x01;
            byte[] cmdByte = new byte[2];
            cmdByte[0] = 0x00;
            cmdByte[1] = (byte)command;
            int Status = pp.I2C_SendData(I2C_ADDR_CY3275, cmdByte, out strError);
            if (!SUCCEEDED(Status))
            {
                m_Errors.Add(strError);
            }
            bool isSuccees = false;

            for (int i = 0; i < TIMEOUT; i++)
            {
                //Delay
                System.Threading.Thread.Sleep(I2C_DELAY);

                //Check status register
                if (checkStatusRegister(command) == (int)statusErrorCode.PASS)
                {
                    isSuccees = true;
                    break;
                }
                else if (checkStatusRegister(command) == (int)statusErrorCode.OP_FAIL)
                {
                    AppendTextToLog(string.Empty, Resource.FailResetOperation, false);
                    isSuccees = false;
                    break;
                }
                else if (checkStatusRegister(command) == (int)statusErrorCode.COM_FAIL)
                {
                    AppendTextToLog(string.Empty, string.Format(Resource.FailCommunicationError, "001"), false);
                    isSuccees = false;
                    break;
                }
            }
            updateCurStatusRegister(currentStatusRegister.MASTER_STATUS_CHKED);
            // A failure stores a reset error without logging it.
            if (!isSuccees)
            {
                m_Errors.Add(Resource.FailResetTarget);
            }
            else
            {
                // A successful reset also turns the USB LED back on; its result decides the return
                // value.
                isSuccees = led_USB(true);
            }

            return isSuccees;
        }

        bool dbCheck()
        {
            int command;
            string strError;
            // Daughter-board check, operation 8.
            command = (m_ActiveDevice.iFamilyCode << 4) | 0x08;
            byte[] cmdByte = new byte[2];
            cmdByte[0] = 0x00;
            cmdByte[1] = (byte)command;
            int Status = pp.I2C_SendData(I2C_ADDR_CY3275, cmdByte, out strError);
            if (!SUCCEEDED(Status))
            {
                m_Errors.Add(strError);
            }
            bool isSuccees = false;

            for (int i = 0; i < TIMEOUT; i++)
            {
                //Delay
                System.Threading.Thread.Sleep(I2C_DELAY);

                //Check status register
                if (checkStatusRegister(command) == (int)statusErrorCode.PASS)
                {
                    isSuccees = true;
                    break;
                }
                else if (checkStatusRegister(command) == (int)statusErrorCode.OP_FAIL)
                {
                    m_Errors.Add(Resource.FailDaughterBoardCheck);
                    AppendTextsToLog(string.Empty, m_Errors, false);
                    m_Errors.Clear();
                    isSuccees = false;//
                    break;
                }
                else if (checkStatusRegister(command) == (int)statusErrorCode.COM_FAIL)
                {
                    m_Errors.Add(string.Format(Resource.FailCommunicationError, "006"));
                    AppendTextsToLog(string.Empty, m_Errors, false);
                    m_Errors.Clear();
                    isSuccees = false;//
                    break;
                }
            }

            if (isSuccees)
            {
                // After a pass the kit holds a 7-byte reply, which is read directly.
                int readLen = 7;
                object results;
                Status = pp.I2C_ReadData(I2C_ADDR_CY3275, readLen, out results, out strError);
                if (!SUCCEEDED(Status))
                {
                    m_Errors.Add(strError);
                }
                m_baDB = (byte[])results;
                // Byte 3 of the 7-byte reply is the daughter board ID, checked against the
                // selected device.
                int iDaughterBoardCode = m_baDB[3]; //DB ID

                // A daughter-board ID of 0 in the record, as type 3 and 4 device lines give,
                // matches only a board reporting 0.
                if (m_ActiveDevice.iDaughterBoardID != iDaughterBoardCode)
                {
                    m_Errors.Add(Resource.FailWrongDaughterBoardConnected);
                    AppendTextsToLog(string.Empty, m_Errors, false);
                    m_Errors.Clear();//
                    isSuccees = false;
                }
            }

            updateCurStatusRegister(currentStatusRegister.MASTER_STATUS_CHKED);

            return isSuccees;
        }

        bool blankCheck(bool fromRead)
        {
            int command;
            string strError;
            // Blank check, operation 5; an operation failure means the part is not blank.
            command = (m_ActiveDevice.iFamilyCode << 4) | 0x05;
            byte[] cmdByte = new byte[2];
            cmdByte[0] = 0x00;
            cmdByte[1] = (byte)command;
            int Status = pp.I2C_SendData(I2C_ADDR_CY3275, cmdByte, out strError);
            if (!SUCCEEDED(Status))
            {
                m_Errors.Add(strError);
            }
            bool isSuccees = false;

            for (int i = 0; i < TIMEOUT; i++)
            {
                //Delay
                System.Threading.Thread.Sleep(I2C_DELAY);

                //Check status register
                if (checkStatusRegister(command) == (int)statusErrorCode.PASS)
                {
                    isSuccees = true;
                    break;
                }
                else if (checkStatusRegister(command) == (int)statusErrorCode.OP_FAIL)
                {
                    // fromRead only chooses the message: a read reports a non-blank part, while
                    // programming reports a failed blank check.
                    if (fromRead)
                    {
                        m_Errors.Add(Resource.SelectedDeviceNotBlank);
                        AppendTextsToLog(string.Empty, m_Errors, false); m_Errors.Clear();
                    }
                    else
                    {
                        m_Errors.Add(Resource.FailBlankCheck);
                        AppendTextsToLog(string.Empty, m_Errors, false); m_Errors.Clear();
                    }
                    isSuccees = false;
                    break;
                }
                else if (checkStatusRegister(command) == (int)statusErrorCode.COM_FAIL)
                {
                    m_Errors.Add(string.Format(Resource.FailCommunicationError, "007"));
                    AppendTextsToLog(string.Empty, m_Errors, false);
                    m_Errors.Clear();
                    isSuccees = false;
                    break;
                }
            }

            updateCurStatusRegister(currentStatusRegister.MASTER_STATUS_CHKED);

            return isSuccees;
        }

        bool readDevice()
        {
            int command;
            string strError;
            // Read, operation 3.
            command = (m_ActiveDevice.iFamilyCode << 4) | 0x03;
            byte[] cmdByte = new byte[2];
            cmdByte[0] = 0x00;
            cmdByte[1] = (byte)command;
            int Status = pp.I2C_SendData(I2C_ADDR_CY3275, cmdByte, out strError);
            if (!SUCCEEDED(Status))
            {
                m_Errors.Add(strError);
            }
            bool isSuccees = false;

            for (int i = 0; i < TIMEOUT; i++)
            {
                //Delay
                System.Threading.Thread.Sleep(I2C_DELAY);

                //Check status register
                if (checkStatusRegister(command) == (int)statusErrorCode.PASS)
                {
                    isSuccees = true;
                    break;
                }
                else if (checkStatusRegister(command) == (int)statusErrorCode.OP_FAIL)
                {
                    m_Errors.Add(Resource.FailReadOperation);
                    AppendTextsToLog(string.Empty, m_Errors, false);
                    m_Errors.Clear();
                    isSuccees = false;//
                    break;
                }
                else if (checkStatusRegister(command) == (int)statusErrorCode.COM_FAIL)
                {
                    m_Errors.Add(string.Format(Resource.FailCommunicationError, "008"));
                    AppendTextsToLog(string.Empty, m_Errors, false);
                    m_Errors.Clear();
                    isSuccees = false;//
                    break;
                }
            }

            if (isSuccees)
            {
                // Read length is the 7-byte header plus the image size of the family, with 152
                // bytes for families not listed.
                int size = 7;
                if (m_ActiveDevice.iFamilyCode == (int)devicefamilyInfo.CY5057)
                    size += 146;
                else if (m_ActiveDevice.iFamilyCode == (int)devicefamilyInfo.CY5077)
                    size += 12;
                else if (m_ActiveDevice.iFamilyCode == (int)devicefamilyInfo.CYFLEXO_INSIDE)
                    size += 34;
                else if (m_ActiveDevice.iFamilyCode == (int)devicefamilyInfo.CYFLEXO_OUTSIDE)
                    size += 35;
                else if (m_ActiveDevice.iFamilyCode == (int)devicefamilyInfo.CY22381)
                    size += 44;
                else if (m_ActiveDevice.iFamilyCode == (int)devicefamilyInfo.CY25100)
                    size += 146;
                else if (m_ActiveDevice.iFamilyCode == (int)devicefamilyInfo.CY22050)
                    size += 206;
                else if (m_ActiveDevice.iFamilyCode == (int)devicefamilyInfo.CY23FP12)
                    size += 204;
                else
                    size += 152;

                object results;
                // The read length includes the 7-byte header. A failed read stores the error but
                // the reply is still taken as the image.
                Status = pp.I2C_ReadData(I2C_ADDR_CY3275, size, out results, out strError);
                if (!SUCCEEDED(Status))
                {
                    m_Errors.Add(strError);
                }
                m_baFlashImage = (byte[])results;

                if (m_ActiveDevice.iFamilyCode == (int)devicefamilyInfo.CY25400)
                {
                    // Byte 157 of the family 1 image is cleared before any comparison or checksum.
                    m_baFlashImage[157] = 0x00;
                }
            }

            updateCurStatusRegister(currentStatusRegister.MASTER_STATUS_CHKED);

            return isSuccees;
        }

        bool verifyToJedec()
        {
            bool successFlag = true;

            //Changes the array of bytes into a single string
            string tempString = "";
            // The device hex string starts after the 7-byte header and must equal the JEDEC data
            // string exactly, case included.
            for (int i = 7; i < m_baFlashImage.Length; i++)
                tempString += m_baFlashImage[i].ToString("X2");
            //Compare the two
            if (!tempString.Equals(m_ActiveJedec.JedecData))
            {
                m_Errors.Add(Resource.FailDataMismatch);
                AppendTextsToLog(string.Empty, m_Errors, false);
                m_Errors.Clear();
                successFlag = false;
            }
            return successFlag;
        }

        void prettyPrint()
        {

            // Same map choice as CY3275_Save and shiftData.
            int[] memMap;
            if (m_ActiveDevice.iFamilyCode == (int)devicefamilyInfo.CY5057)
            {
                memMap = progMemAddr_CY5057;
            }
            else if (m_ActiveDevice.iFamilyCode == (int)devicefamilyInfo.CY5077)
            {
                memMap = progMemAddr_CY5077;
            }
            else if (m_ActiveDevice.iFamilyCode == (int)devicefamilyInfo.CYFLEXO_INSIDE)
            {
                memMap = progMemAddr_CYFLEXO_INSIDE;
            }
            else if (m_ActiveDevice.iFamilyCode == (int)devicefamilyInfo.CYFLEXO_OUTSIDE)
            {
                memMap = progMemAddr_CYFLEXO_OUTSIDE;
            }
            else if (m_ActiveDevice.iFamilyCode == (int)devicefamilyInfo.CY22381)
            {
                memMap = progMemAddr_CY22381;
            }
            else if (m_ActiveDevice.iFamilyCode == (int)devicefamilyInfo.CY25100)
            {
                memMap = progMemAddr_CY25100;
            }
            else if (m_ActiveDevice.iFamilyCode == (int)devicefamilyInfo.CY22050)
            {
                memMap = progMemAddr_CY22050;
            }
            else if (m_ActiveDevice.iFamilyCode == (int)devicefamilyInfo.CY23FP12)
            {
                memMap = progMemAddr_CY23FP12;
            }
            else
            {
                memMap = progMemAddr_CY25400;
            }

            // A 256-byte table indexed by device byte address; addresses outside the map print as
            // 00.
            byte[] table = new byte[256];
            int memIndex = 7;

            for (int i = 0; i < memMap.Length; i++)
            {
                int addr = memMap[i++];
                int eeSize = memMap[i];
                for (int j = 0; j < eeSize; j++)
                {
                    // Example: the 12-byte block at 0x040 lands at table indexes 0x40 to 0x4B.
                    table[addr + j] = m_baFlashImage[memIndex + j];
                }

                memIndex += eeSize;
            }


            // Rows are logged from the highest, F0, down to 00, 16 bytes each, labelled by their
            // first address.
            for (int j = 16; j > 0; j--)
            {
                string sb = string.Empty;

                for (int k = 16; k > 0; k--)
                {
                    int startIndex = 16 * (j - 1);
                    int index = startIndex + k - 1;
                    sb = table[index].ToString("X2") + " " + sb;

                    if (k == 1)
                    {
                        AppendTextToLog(string.Empty, index.ToString("X2") + " | " + sb, false);
                    }
                }

            }

        }

        int calChecksum()
        {
            int result = 0;

            // The bits start at image index 7, after the kit header, so the CRC covers only device
            // data.
            bool[] table = passedJedec.BytesToBits(m_baFlashImage, 7);
            string s = passedJedec.BitsToString(table);
            string result_string = Jedec.JedCRC(s);
            // With no file loaded, only the device checksum is logged and -1 is returned.
            if (passedJedec.getChecksum() == null)
            {
                AppendTextToLog(string.Empty, Resource.JEDECNotLoaded, false);
                AppendTextToLog(string.Empty, string.Format(Resource.ChecksumDeviceIs, m_ActiveDevice.sDeviceName, result_string), false);
                result = -1;
            }
            else
            {
                AppendTextToLog(string.Empty, string.Format(Resource.ChecksumJEDECIs, passedJedec.getChecksum()), false);
                AppendTextToLog(string.Empty, string.Format(Resource.ChecksumDeviceIs, m_ActiveDevice.sDeviceName, result_string), false);
                if (result_string == passedJedec.getChecksum())
                {
                    AppendTextToLog(string.Empty, Resource.MatchesJEDEC, false);
                }
                else
                {
                    AppendTextToLog(string.Empty, Resource.MismatchesJEDEC, false);
                    result = -1;
                }
            }

            return result;
        }

        bool shiftData()
        {
            int command;
            string strError;
            // Write command, operation 4, sent before the data blocks.
            command = (m_ActiveDevice.iFamilyCode << 4) | 0x04;
            byte[] cmdByte = new byte[2];
            cmdByte[0] = 0x00;
            cmdByte[1] = (byte)command;
            object sendBytes = cmdByte;
            int Status = pp.I2C_SendData(I2C_ADDR_CY3275, sendBytes, out strError);
            if (!SUCCEEDED(Status))
            {
                m_Errors.Add(strError);
            }
            int[] memMap;
            if (m_ActiveDevice.iFamilyCode == (int)devicefamilyInfo.CY5057)
            {
                memMap = progMemAddr_CY5057;
            }
            else if (m_ActiveDevice.iFamilyCode == (int)devicefamilyInfo.CY5077)
            {
                memMap = progMemAddr_CY5077;
            }
            else if (m_ActiveDevice.iFamilyCode == (int)devicefamilyInfo.CYFLEXO_INSIDE)
            {
                memMap = progMemAddr_CYFLEXO_INSIDE;
            }
            else if (m_ActiveDevice.iFamilyCode == (int)devicefamilyInfo.CYFLEXO_OUTSIDE)
            {
                memMap = progMemAddr_CYFLEXO_OUTSIDE;
            }
            else if (m_ActiveDevice.iFamilyCode == (int)devicefamilyInfo.CY22381)
            {
                memMap = progMemAddr_CY22381;
            }
            else if (m_ActiveDevice.iFamilyCode == (int)devicefamilyInfo.CY25100)
            {
                memMap = progMemAddr_CY25100;
            }
            else if (m_ActiveDevice.iFamilyCode == (int)devicefamilyInfo.CY22050)
            {
                memMap = progMemAddr_CY22050;
            }
            else if (m_ActiveDevice.iFamilyCode == (int)devicefamilyInfo.CY23FP12)
            {
                memMap = progMemAddr_CY23FP12;
            }
            else
            {
                memMap = progMemAddr_CY25400;
            }


            // JEDEC bytes are sent in map order, the same order the kit image uses.
            byte[] arrBytes = passedJedec.StringToBytes(m_ActiveJedec.JedecData);
            byte index = 0;
            for (int i = 0; i < memMap.Length; i++)
            {
                int address = memMap[i++];
                byte eeSize = (byte)memMap[i];

                // Example: for CY5057 the blocks start at buffer offsets 7, 13, 19, 25, 41 and
                // then every 16.
                cmdByte = new byte[eeSize + 1];
                // Each block is sent with the kit buffer offset, 7 plus bytes already sent,
                // followed by its data. The byte counter limits the image to 255 bytes.
                cmdByte[0] = (byte)(7 + index);

                for (int j = 0; j < eeSize; j++)
                {
                    cmdByte[j + 1] = arrBytes[index + j];
                }
                index += eeSize;
                sendBytes = cmdByte;
                Status = pp.I2C_SendData(I2C_ADDR_CY3275, sendBytes, out strError);
                if (!SUCCEEDED(Status))
                {
                    m_Errors.Add(strError);
                }
            }

            // Tells the kit that all blocks have been sent; polling for the write command's result
            // follows.
            updateCurStatusRegister(currentStatusRegister.MASTER_WRITE_DONE);

            bool isSuccees = false;
            for (int i = 0; i < TIMEOUT; i++)
            {
                //Delay
                System.Threading.Thread.Sleep(I2C_DELAY);

                //Check status register
                if (checkStatusRegister(command) == (int)statusErrorCode.PASS)
                {
                    isSuccees = true;
                    break;
                }
                else if (checkStatusRegister(command) == (int)statusErrorCode.OP_FAIL)
                {
                    m_Errors.Add(Resource.FailWriteOperation);
                    AppendTextsToLog(string.Empty, m_Errors, false);
                    m_Errors.Clear();
                    isSuccees = false;
                    break;
                }
                else if (checkStatusRegister(command) == (int)statusErrorCode.COM_FAIL)
                {
                    m_Errors.Add(string.Format(Resource.FailCommunicationError, "010"));
                    AppendTextsToLog(string.Empty, m_Errors, false);
                    m_Errors.Clear();
                    isSuccees = false;
                    break;
                }
            }
            updateCurStatusRegister(currentStatusRegister.MASTER_STATUS_CHKED);

            return isSuccees;
        }

        bool progPulse()
        {
            int command;
            string strError;
            // Program pulse, operation 6.
            command = (m_ActiveDevice.iFamilyCode << 4) | 0x06;
            byte[] cmdByte = new byte[2];
            cmdByte[0] = 0x00;
            cmdByte[1] = (byte)command;
            int Status = pp.I2C_SendData(I2C_ADDR_CY3275, cmdByte, out strError);
            if (!SUCCEEDED(Status))
            {
                m_Errors.Add(strError);
            }
            bool isSuccees = false;

            for (int i = 0; i < TIMEOUT; i++)
            {
                //Delay
                System.Threading.Thread.Sleep(I2C_DELAY);

                //Check status register
                if (checkStatusRegister(command) == (int)statusErrorCode.PASS)
                {
                    isSuccees = true;
                    break;
                }
                else if (checkStatusRegister(command) == (int)statusErrorCode.OP_FAIL)
                {
                    m_Errors.Add(Resource.FailProgramOperation);
                    AppendTextsToLog(string.Empty, m_Errors, false); m_Errors.Clear();
                    isSuccees = false;//
                    break;
                }
                else if (checkStatusRegister(command) == (int)statusErrorCode.COM_FAIL)
                {
                    m_Errors.Add(String.Format(Resource.FailCommunicationError, "012"));
                    AppendTextsToLog(string.Empty, m_Errors, false);
                    m_Errors.Clear();
                    isSuccees = false;//
                    break;
                }
            }

            updateCurStatusRegister(currentStatusRegister.MASTER_STATUS_CHKED);
            return isSuccees;
        }

        bool marginLoad()
        {
            int command;
            string strError;
            // Margin-load verify, operation 7.
            command = (m_ActiveDevice.iFamilyCode << 4) | 0x07;
            byte[] cmdByte = new byte[2];
            cmdByte[0] = 0x00;
            cmdByte[1] = (byte)command;
            int Status = pp.I2C_SendData(I2C_ADDR_CY3275, cmdByte, out strError);
            if (!SUCCEEDED(Status))
            {
                m_Errors.Add(strError);
            }
            bool isSuccees = false;

            for (int i = 0; i < TIMEOUT; i++)
            {
                //Delay
                System.Threading.Thread.Sleep(I2C_DELAY);

                //Check status register
                if (checkStatusRegister(command) == (int)statusErrorCode.PASS)
                {
                    isSuccees = true;
                    break;
                }
                else if (checkStatusRegister(command) == (int)statusErrorCode.OP_FAIL)
                {
                    m_Errors.Add(Resource.FailDataVerification);
                    AppendTextsToLog(string.Empty, m_Errors, false);
                    m_Errors.Clear();
                    isSuccees = false;//
                    break;
                }
                else if (checkStatusRegister(command) == (int)statusErrorCode.COM_FAIL)
                {
                    m_Errors.Add(string.Format(Resource.FailCommunicationError, "013"));
                    AppendTextsToLog(string.Empty, m_Errors, false);
                    m_Errors.Clear();
                    isSuccees = false;//
                    break;
                }
            }

            updateCurStatusRegister(currentStatusRegister.MASTER_STATUS_CHKED);

            return isSuccees;
        }

        void updateCurStatusRegister(currentStatusRegister StatusType)
        {
            //Writes StatusType to the kit's current-status register
            string strError;
            byte curStatus = (byte)StatusType;
            // Example: MASTER_STATUS_CHKED sends {0x02, 0x03}.
            byte[] tempBytes = new byte[] { curStatusRegAddr, curStatus };
            int Status = pp.I2C_SendData(I2C_ADDR_CY3275, tempBytes, out strError);
            if (!SUCCEEDED(Status))
            {
                m_Errors.Add(strError);
            }
        }

        /// <summary>
        /// Reads command echo, status and current-status bytes. A wrong echo means a communication
        /// failure, 0 means busy, F_FAIL means failure, any other value means pass.
        /// </summary>
        int checkStatusRegister(int sentCMD)
        {
            byte[] commandByte = new byte[] { 0 };
            string strError;

            // A one-byte write of 0 comes before the 3-byte read, whose reply starts with the
            // command echo.
            int Status = pp.I2C_SendData(I2C_ADDR_CY3275, commandByte, out strError);
            if (!SUCCEEDED(Status))
            {
                m_Errors.Add(strError);
            }
            object results;
            Status = pp.I2C_ReadData(I2C_ADDR_CY3275, 3, out results, out strError);
            if (!SUCCEEDED(Status))
            {
                m_Errors.Add(strError);
            }
            byte[] tempByte = (byte[])results;


            // An empty reply counts as a communication failure.
            if (tempByte.Length == 0)
            {
                return (int)statusErrorCode.COM_FAIL;
            }
            // Example: after command 0x81, {0x81, 0x00, ...} is not ready, {0x81, 0xF0, ...} is a
            // failure, {0x81, 0x0F, ...} is a pass and {0x71, ...} is a communication failure.
            if (tempByte[0] != sentCMD)
            {
                return (int)statusErrorCode.COM_FAIL;
            }
            else if (tempByte[1] == 0)
            {
                return (int)statusErrorCode.NOT_READY;
            }
            else if (tempByte[1] == F_FAIL)
            {
                return (int)statusErrorCode.OP_FAIL;
            }


            return (int)statusErrorCode.PASS;
        }
        #endregion

        #region CY22050 checksum

        /// <summary>
        /// get more details about the checksum error
        /// </summary>
        private string GetIDCodeError(byte deviceIDcode, byte jedecIDcode)
        {
            string errorStr = string.Empty;
            // Checks run in order and the first match wins. Example: device 0x00 with JEDEC 0x01
            // gives the not-industrial-grade message, and device 0x81 gives the
            // not-field-programmable message whatever the JEDEC holds.
            if ((deviceIDcode & CY22050_FACTORY_MASK) == CY22050_FACTORY_MASK)
            {//device is preprogrammed
                errorStr = Resource.ErrorNotFiledProgrammable;
            }
            else if (((deviceIDcode & CY22050_FACTORY_MASK) == 0x00) && ((jedecIDcode & CY22050_FACTORY_MASK) == 0x80))
            {//load jedec is preprogrammable
                errorStr = Resource.ErrorFactoryJedecFile;
            }
            else if (((deviceIDcode & CY22050_INDUSTRIAL_MASK) == 0) && ((jedecIDcode & CY22050_INDUSTRIAL_MASK) == CY22050_INDUSTRIAL_MASK))
            {//Jedec industrial grade error
                errorStr = Resource.ErrorNotIndustrialGrade;
            }
            else if (((deviceIDcode & CY22050_INDUSTRIAL_MASK) == CY22050_INDUSTRIAL_MASK) && ((jedecIDcode & CY22050_INDUSTRIAL_MASK) == 0))
            {//Jedec commercial grade error
                errorStr = Resource.ErrorNotCommercialGrade;
            }
            else
            {//wrong device
                errorStr = Resource.ErrorWrongDevice;
            }
            return errorStr;
        }

        /// <summary>
        /// compare with Jedec ID Code
        /// </summary>
        private bool CY22050CheckIDCode(out string error)
        {
            bool result = true;                             //default successful
            error = "";

            try
            {
                //Assume that this device is 8-bit mode
                int Addr = CY22050_ID_CODE - progMemAddr_CY22050[0];  //get relative address on flash that stores ID code
                // Addr is 0x0D - 8 = 5, so the device byte is at image index 12 and the JEDEC byte
                // at index 5.
                byte[] arrayJedecData = passedJedec.StringToBytes(m_ActiveJedec.JedecData);
                byte deviceIDcode = m_baFlashImage[7 + Addr];         //first 7 bytes are not image, image begins from 8th byte but has 0 index
                byte jedecIDcode = arrayJedecData[Addr];

                // Fails when either side carries the factory bit or the two ID codes differ;
                // GetIDCodeError picks the message.
                if (((deviceIDcode & CY22050_FACTORY_MASK) != 0) || ((jedecIDcode & CY22050_FACTORY_MASK) != 0) || (deviceIDcode != jedecIDcode))
                {//This device is preprogrammed or JEDEC file is preprogrammable or doesn't support grade that device was constructed for or different device
                    error = GetIDCodeError(deviceIDcode, jedecIDcode);
                    result = false;
                }
            }
            catch
            {
                // An exception while decoding or indexing fails the check with a generic message.
                if (string.IsNullOrEmpty(error))
                {
                    error = "Unable to check device ID code.";
                }
                return false;
            }

            return result;
        }
        #endregion

        #region Hercules

        private int Hercules_Connect()
        {
            // CheckProgrammer records the programmer name in m_programmer and refuses the bridge
            // named there; it powers off on failure.
            int Status = CheckProgrammer(out m_programmer);
            if (!SUCCEEDED(Status))
            {
                HerculesPowerOff();
                return E_FAIL;
            }
            // Only KitProg has its hardware ID checked against the supported list; other
            // programmers skip this.
            if (m_programmer == "KitProg")
            {
                int hwID_no_name;
                string Status_error_msg;
                /*
                 * We need to check HW ID first to validate that blue-head of 
                 * MB kit is not attached to Reset backpack.
                */
                Status = pp.GetProgrammerRevID(out hwID_no_name, out Status_error_msg);
                if (!SUCCEEDED(Status))
                {
                    m_Errors.Add("Device not connected or placed with wrong orientation");
                    HerculesPowerOff();
                    return E_FAIL;
                }
                // Hardware IDs missing from m_supportedHWID are refused.
                if (m_supportedHWID.ContainsKey(hwID_no_name))
                {
                    m_connectedHWID = hwID_no_name;
                    AppendTextToLog("Connect", string.Format("Successfully connected to {0} kit", m_supportedHWID[hwID_no_name]), false);
                }
                else
                {
                    m_Errors.Add("Wrong kit is connected");
                    HerculesPowerOff();
                    return E_FAIL;
                }
            }

            // Connecting is only a power-and-detect check, and the target is powered off again
            // afterwards.
            Status = HerculesPowerOn(false);
            // Connect passes checkTarget false: with kit 21 the I2C probe is skipped, and with any
            // other programmer the device ID is checked too.
            if (!SUCCEEDED(Status))
            {
                return E_FAIL;
            }

            return HerculesPowerOff();
        }

        private int Hercules_Disconnect()
        {
            // Clearing the hardware ID makes later power-ups treat the programmer like any
            // programmer other than kit 21.
            m_connectedHWID = 0;
            return HerculesPowerOff();
        }

        private int Hercules_Save(string jedecPath)
        {
            string deviceData = "";
            bool[] tempBits = null;
            string jedecStr = string.Empty;

            // Power is applied here and again inside Hercules_Read, which powers off before
            // returning, so the formatting below runs unpowered.
            int Status = HerculesPowerOn(true);
            if (!SUCCEEDED(Status))
            {
                return E_FAIL;
            }

            Status = Hercules_Read("Reading");
            if (!SUCCEEDED(Status))
            {
                return E_FAIL;
            }
            //Initalize the jedec file with the hashtable template
            string configStr = "Spread Spectrum generated by Clock Programmer \r\n\r\n";
            string commentStr = string.Format("{0}Don't modify file contents after this line:{0}# < Checksum: {0}# s {1} {0}{0}{0}*{0}", Environment.NewLine, m_ActiveDevice.sDeviceName);
            String checkQP = "";
            // QF280 matches the image length in bits, 35 × 8.
            String checkQF = "QF280*\r\n";
            String checkF = "F0*\r\n";
            String checkG = "G0*\r\n";
            String jedecTempDeviceData = "";
            //Get how the extra fields will format in SPROM
            HerculesFormatDataString(out jedecTempDeviceData, out tempBits);

            Hashtable sections = new Hashtable();
            sections.Add("Config", configStr);
            sections.Add("Comments", commentStr);
            sections.Add("QP", checkQP);
            sections.Add("QF", checkQF);
            sections.Add("F", checkF);
            sections.Add("G", checkG);
            sections.Add("LConfig", jedecTempDeviceData);

            //Send the bytes that were read from the device to the object to convert them
            tempBits = passedJedec.BytesToBits(m_HerculesImage);
            deviceData = passedJedec.BitsToString(tempBits);
            // The assembled text combines the bit string of the whole image with the section
            // texts.
            Jedec.AssembleJedecInHash(deviceData, ref jedecStr, sections);
            try
            {
                TextWriter jedecLoading = new StreamWriter(jedecPath);
                jedecLoading.Write(jedecStr);
                jedecLoading.Close();
            }
            catch (Exception e)
            {
                m_Errors.Add(e.Message);
                HerculesPowerOff();
                return E_FAIL;
            }

            AppendTextToLog(Resource.MessageJEDECSaved, jedecPath, true);

            return HerculesPowerOff();
        }

        private int Hercules_Checksum()
        {
            int Status = HerculesPowerOn(true);
            if (!SUCCEEDED(Status))
            {
                return E_FAIL;
            }

            Status = Hercules_Read(Resource.Checksumming);
            if (!SUCCEEDED(Status))
            {
                return E_FAIL;
            }

            string line;
            // The CRC input is the image as a string, starting at index 0.
            line = passedJedec.BytesToString(m_HerculesImage, 0);
            string result_string = Jedec.JedCRC(line);

            // Compared with the checksum of the last analysed file. Hercules_Read has already
            // powered off, so a mismatch returns without another power-off.
            string checkString = passedJedec.getChecksum();

            Status = PrintChecksum(m_ActiveJedec, result_string, checkString);
            if (!SUCCEEDED(Status))
            {
                return E_FAIL;
            }

            return HerculesPowerOff();
        }

        private int Hercules_Read(string operationName = "Reading")
        {
            int Status = HerculesPowerOn(true);
            if (!SUCCEEDED(Status))
            {
                return E_FAIL;
            }

            // Rows for all sections are gathered first and logged together at the end, starting
            // with one empty row.
            List<string> logLines = new List<string>();
            logLines.Add("");
            byte address, size, sectionnum;
            byte imageOffset = 0;
            // The map has 6 pairs; (12 - 4) / 2 gives 4, so section 4 is the common block and
            // section 5 the trim block.
            int numfs = (progMemAddr_Hercules.Length - 4) / 2;

            // A new 35-byte buffer is created for each read, so a failed read leaves a partly
            // filled image.
            m_HerculesImage = new byte[HERCULES_IMAGE_SIZE];

            for (int i = 0; i < progMemAddr_Hercules.Length; i++)
            {
                // Section numbers 0 to 5 follow the pair index.
                sectionnum = (byte)(i / 2);
                address = progMemAddr_Hercules[i++];
                size = progMemAddr_Hercules[i];

                string sectionName;
                // Labels: sections 0 to 3 are FS0 to FS3, section 4 is Common and section 5 is
                // User.
                if (sectionnum < HERCULES_MEMMAP_FS_NUMBER)
                {
                    sectionName = string.Concat("FS", sectionnum.ToString());
                }
                else if (sectionnum == numfs)
                {
                    sectionName = "Common";
                }
                else
                {
                    sectionName = "User";
                }
                byte[] data;
                // data holds size + 1 bytes: a status byte followed by the section's registers.
                Status = GetSectorDataReadLog(address, size, operationName, sectionName, out data, ref logLines);
                if (!SUCCEEDED(Status))
                {
                    HerculesPowerOff();
                    return E_FAIL;
                }

                // The first byte of each read is a status byte, so only size bytes are copied.
                if ((m_HerculesImage.Length < (imageOffset + data.Length - 1)))
                {
                    // Failing here powers off too, so every return path leaves the target
                    // unpowered.
                    HerculesPowerOff();
                    return E_FAIL;
                }

                for (int j = 0; j < data.Length - 1; j++)
                {
                    m_HerculesImage[imageOffset + j] = data[j + 1];
                }
                // Example: offsets run 0, 6, 12, 18, 24 and 32, ending at 35.
                imageOffset += size;
            }

            AppendTextsToLog(string.Empty, logLines, false);

            return HerculesPowerOff();
        }

        private int Hercules_Verify()
        {
            int Status = HerculesPowerOn(true);
            if (!SUCCEEDED(Status))
            {
                return E_FAIL;
            }

            // Only the JEDEC name prefix is checked before the registers are compared.
            Status = HerculesCheckJedec();
            if (!SUCCEEDED(Status))
            {
                HerculesPowerOff();
                return E_FAIL;
            }

            Status = HerculesVerifyUserData();
            if (!SUCCEEDED(Status))
            {
                HerculesPowerOff();
                return E_FAIL;
            }

            return HerculesPowerOff();
        }

        private int Hercules_Program()
        {
            string voltageStr = string.Empty;
            bool isVolatile;
            byte[] dataBytes = passedJedec.StringToBytes(m_ActiveJedec.JedecData);
            // Bits 4:3 of the JEDEC lock byte select the power option; 1 or 2 mean volatile, which
            // only alternative programming accepts.
            byte devicePwrOption = (byte)((dataBytes[HERCULESADDR_LOCK] >> LOCK_OFFSET) & TWODIGITS_MASK);
            isVolatile = ((0x01 == devicePwrOption) || (0x02 == devicePwrOption));

            // Bits 6:5 pick the programming voltage; 3 falls back to 2.5 V.
            byte vddOption = (byte)((dataBytes[HERCULESADDR_LOCK] >> VDD_OFFSET) & TWODIGITS_MASK);
            switch (vddOption)
            {
                case 0:
                    voltageStr = PROG_VOLTAGE_1_8_STR;
                    break;
                case 1:
                    voltageStr = PROG_VOLTAGE_2_5_STR;
                    break;
                case 2:
                    voltageStr = PROG_VOLTAGE_3_3_STR;
                    break;
                default:
                    voltageStr = PROG_VOLTAGE_2_5_STR;
                    break;
            }

            int Status = HerculesCheckJedec();
            if (!SUCCEEDED(Status))
            {
                HerculesPowerOff();
                return E_FAIL;
            }

            // Volatile files are refused here; AlternativeProgram takes them.
            if (isVolatile)
            {
                m_Errors.Add("Failed to program volatile memory. The JEDEC file is generated to program non-volatile memory.");
                HerculesPowerOff();
                return E_FAIL;
            }
            // The voltage chosen from the lock byte is applied, and checkTarget makes
            // HerculesPowerOn apply it on kit 21 even when the target is already powered.
            Status = HerculesPowerOn(true, voltageStr);
            if (!SUCCEEDED(Status))
            {
                HerculesPowerOff();
                return E_FAIL;
            }

            bool deviceLock;
            Status = HerculesCheckLock(out deviceLock);
            if (!SUCCEEDED(Status))
            {
                HerculesPowerOff();
                return E_FAIL;
            }

            // A locked device takes the preprogrammed path of write, verify and large-change; an
            // unlocked one takes the full functional sequence.
            if (deviceLock)
            {
                Status = HerculesProgramPreprogrammed();
            }
            else
            {
                Status = HerculesProgramFunctional();
            }

            if (!SUCCEEDED(Status))
            {
                HerculesPowerOff();
                return E_FAIL;
            }

            // On success the target is left powered; only the failure paths power off here.
            return S_OK;
        }

        private int Hercules_AlternativeProgram()
        {
            bool isVolatile;
            byte[] dataBytes = passedJedec.StringToBytes(m_ActiveJedec.JedecData);
            byte devicePwrOption = (byte)((dataBytes[HERCULESADDR_LOCK] >> LOCK_OFFSET) & TWODIGITS_MASK);
            isVolatile = ((0x01 == devicePwrOption) || (0x02 == devicePwrOption));

            int Status = HerculesCheckJedec();
            if (!SUCCEEDED(Status))
            {
                HerculesPowerOff();
                return E_FAIL;
            }

            // The opposite of Hercules_Program: only a volatile power option is accepted.
            if (!isVolatile)
            {
                m_Errors.Add("Failed to program non-volatile memory. The JEDEC file is generated to program volatile memory.");
                HerculesPowerOff();
                return E_FAIL;
            }

            // When power is supplied here it comes at the default 2.5 V, inside the 2400 to 2600
            // mV window the eFuse check expects.
            Status = HerculesPowerOn(true);
            if (!SUCCEEDED(Status))
            {
                HerculesPowerOff();
                return E_FAIL;
            }

            bool deviceLock;
            Status = HerculesCheckLock(out deviceLock);
            if (!SUCCEEDED(Status))
            {
                HerculesPowerOff();
                return E_FAIL;
            }

            // A locked device cannot take the eFuse path.
            if (deviceLock)
            {
                m_Errors.Add("Failed to program non-volatile memory. The device is locked.");
                HerculesPowerOff();
                return E_FAIL;
            }

            Status = HerculesProgramEFuse();
            if (!SUCCEEDED(Status))
            {
                HerculesPowerOff();
                return E_FAIL;
            }

            return HerculesPowerOff();
        }
        private int HerculesReadRegister(byte addr, out byte value)
        {
            value = 0;
            int result;
            byte[] readValue;
            // One register read yields a two-element array: the status byte, then the value.
            result = HerculesRead(addr, 1, out readValue);
            if (!SUCCEEDED(result) || (readValue.Length != 2))
            {
                return E_FAIL;
            }

            value = readValue[1];
            return S_OK;
        }

        /// <summary>
        /// Reads one byte at a time: set the address, read 2 bytes, and require bit 0 of the first
        /// byte. value[0] holds the last status byte and data starts at value[1].
        /// </summary>
        private int HerculesRead(byte startAddr, int length, out byte[] value)
        {
            // The start address is written once before the loop, and each byte inside the loop
            // writes its address again.
            int Status = pp.I2C_DataTransfer(m_I2CAddr, I2C_WRITEMODE, 0, new byte[] { startAddr }, out _, out _);
            if (!SUCCEEDED(Status))
            {
                value = new byte[0];
                return E_FAIL;
            }

            // bytes[0] ends up holding the status byte of the last read.
            byte[] bytes = new byte[length + 1];
            for (int i = 0; i < length; i++)
            {
                // The address advances by one register per byte. Example: length 6 from 0x10 reads
                // 0x10 to 0x15 into bytes[1] to bytes[6].
                Status = pp.I2C_DataTransfer(m_I2CAddr, I2C_WRITEMODE, 0, new byte[] { startAddr++ }, out _, out _);
                if (!SUCCEEDED(Status))
                {
                    value = new byte[0];
                    return E_FAIL;
                }

                Status = pp.I2C_DataTransfer(m_I2CAddr, I2C_READMODE, 1, 0, out object results, out _);
                if (!SUCCEEDED(Status))
                {
                    value = new byte[0];
                    return E_FAIL;
                }

                bytes[0] = (results as byte[])[0];
                // A reply with bit 0 of its first byte clear aborts the whole read with an empty
                // array.
                if ((bytes[0] & 0x01) == 0)
                {
                    value = new byte[0];
                    return E_FAIL;
                }

                bytes[i + 1] = (results as byte[])[1];
            }

            value = bytes;
            return S_OK;
        }

        private int HerculesWriteRegister(byte addr, byte value)
        {
            // Each register write is a two-byte send of address and value.
            int Status = pp.I2C_SendData(m_I2CAddr, new byte[] { addr, value }, out string message);
            if (!SUCCEEDED(Status))
            {
                m_Errors.Add(string.Concat("The I2C device did not respond. ", message));
                return E_FAIL;
            }

            return S_OK;
        }

        private int HerculesWrite(byte startAddr, byte[] value)
        {
            // Stops at the first failed register; earlier registers stay written.
            for (int i = 0; i < value.Length; i++)
            {
                var result = HerculesWriteRegister(startAddr++, value[i]);
                if (!SUCCEEDED(result))
                {
                    return E_FAIL;
                }
            }
            return S_OK;
        }

        private int HerculesClearNotifyCmd()
        {
            int result;
            // Writes 0xFF to both registers and waits 1 ms, then expects notify to read 0 and the
            // mask to read 0xFF.
            result = HerculesWriteRegister(HERCULESADDR_NOTIFY, 0xFF);
            if (!SUCCEEDED(result)) return E_FAIL;

            result = HerculesWriteRegister(HERCULESADDR_INTERRUPTMASK, 0xFF);
            if (!SUCCEEDED(result)) return E_FAIL;

            Thread.Sleep(1);

            byte chk;
            result = HerculesReadRegister(HERCULESADDR_NOTIFY, out chk);
            if (!SUCCEEDED(result) || chk != 0) return E_FAIL;

            result = HerculesReadRegister(HERCULESADDR_INTERRUPTMASK, out chk);
            if (!SUCCEEDED(result) || chk != 0xFF) return E_FAIL;

            return S_OK;
        }

        private int HerculesSoftResetCmd()
        {
            int result;
            // Three writes to the reset register, 0x30, 0x3F, then 0x00, followed by a 1 ms wait.
            result = HerculesWriteRegister(HERCULESADDR_SOFTRESET, 0x30);
            if (!SUCCEEDED(result)) return E_FAIL;

            result = HerculesWriteRegister(HERCULESADDR_SOFTRESET, 0x3F);
            if (!SUCCEEDED(result)) return E_FAIL;

            result = HerculesWriteRegister(HERCULESADDR_SOFTRESET, 0x00);
            if (!SUCCEEDED(result)) return E_FAIL;

            Thread.Sleep(1);
            return S_OK;
        }

        private int HerculesExitCommandCmd()
        {
            int result;
            // The trigger register goes 0 then 1; after 1 ms the pattern register gets 0xC0.
            result = HerculesWriteRegister(HERCULESADDR_XTALTRIMTRIGGER, 0x0);
            if (!SUCCEEDED(result)) return E_FAIL;

            result = HerculesWriteRegister(HERCULESADDR_XTALTRIMTRIGGER, 1);
            if (!SUCCEEDED(result)) return E_FAIL;

            Thread.Sleep(1);

            result = HerculesWriteRegister(HERCULESADDR_XTPATTERN, 0xC0);
            if (!SUCCEEDED(result)) return E_FAIL;

            return S_OK;
        }

        private int HerculesCopyEFuseToNVMCopyCmd()
        {
            int result;
            result = HerculesWriteRegister(HERCULESADDR_PROGRAMCMD1, 0);
            if (!SUCCEEDED(result)) return E_FAIL;

            // Bit 7 is left set; the next command on this register starts by writing 0.
            result = HerculesWriteRegister(HERCULESADDR_PROGRAMCMD1, 1 << 7);
            if (!SUCCEEDED(result)) return E_FAIL;

            Thread.Sleep(1);
            return S_OK;
        }

        private int HerculesCopyNVMCopyToNVMRegistersCmd()
        {
            int result;
            result = HerculesWriteRegister(HERCULESADDR_PROGRAMCMD1, 0);
            if (!SUCCEEDED(result)) return E_FAIL;

            // Bit 5 pulse: 0, 0x20, then 0.
            result = HerculesWriteRegister(HERCULESADDR_PROGRAMCMD1, 1 << 5);
            if (!SUCCEEDED(result)) return E_FAIL;

            result = HerculesWriteRegister(HERCULESADDR_PROGRAMCMD1, 0);
            if (!SUCCEEDED(result)) return E_FAIL;

            Thread.Sleep(1);
            return S_OK;
        }

        private int HerculesLoopLockCmd()
        {
            int result;
            result = HerculesWriteRegister(HERCULESADDR_PROGRAMCMD1, 0);
            if (!SUCCEEDED(result)) return E_FAIL;

            // Bit 0 pulse, followed by a 5 ms wait.
            result = HerculesWriteRegister(HERCULESADDR_PROGRAMCMD1, 1);
            if (!SUCCEEDED(result)) return E_FAIL;

            result = HerculesWriteRegister(HERCULESADDR_PROGRAMCMD1, 0);
            if (!SUCCEEDED(result)) return E_FAIL;

            Thread.Sleep(5);
            return S_OK;
        }

        private int HerculesProgramEFuseCmd()
        {
            int result;
            result = HerculesWriteRegister(HERCULESADDR_PROGCMD, 0x00);
            if (!SUCCEEDED(result)) return E_FAIL;

            // 0x03 is held for 5 ms before the register is cleared.
            result = HerculesWriteRegister(HERCULESADDR_PROGCMD, 0x03);
            if (!SUCCEEDED(result)) return E_FAIL;

            Thread.Sleep(5);

            result = HerculesWriteRegister(HERCULESADDR_PROGCMD, 0x00);
            if (!SUCCEEDED(result)) return E_FAIL;
            return S_OK;
        }

        private int HerculesLargeChange()
        {
            int result;
            result = HerculesWriteRegister(HERCULESADDR_LARGECHANGE, 0x00);
            if (!SUCCEEDED(result)) return E_FAIL;

            // A 0, 1, 0 pulse on the large-change register, then 1 ms.
            result = HerculesWriteRegister(HERCULESADDR_LARGECHANGE, 0x01);
            if (!SUCCEEDED(result)) return E_FAIL;

            result = HerculesWriteRegister(HERCULESADDR_LARGECHANGE, 0x00);
            if (!SUCCEEDED(result)) return E_FAIL;

            Thread.Sleep(1);
            return S_OK;
        }

        private int HerculesPowerOn(bool checkTarget, string vdd = "2.5")
        {
            int Status;

            // Measured voltage in millivolts; the set value is discarded.
            Status = pp.GetPower1(out _, out int actualVDD1, out string outputMessage);
            if (!SUCCEEDED(Status))
            {
                m_Errors.Add(outputMessage);
                HerculesPowerOff();
                return E_FAIL;
            }

            // Supplies power when the target reads below 400 mV, or always on the kit with
            // hardware ID 21 when a target check is asked for.
            if ((actualVDD1 < VOLTAGE_NOISE_RANGE_MV) || 
                ((m_connectedHWID == HERCULES_PROGRAMMING_KIT_ID) && checkTarget))
            {
                Status = pp.SetPowerVoltage(vdd, out outputMessage);
                if (!SUCCEEDED(Status))
                {
                    m_Errors.Add(outputMessage);
                    HerculesPowerOff();
                    return E_FAIL;
                }

                Status = pp.PowerOn(out outputMessage);
                if (!SUCCEEDED(Status))
                {
                    m_Errors.Add(outputMessage);
                    HerculesPowerOff();
                    return E_FAIL;
                }
                // 100 ms settling time before the voltage is measured again.
                Thread.Sleep(I2C_DELAY);

                Status = pp.GetPower1(out _, out actualVDD1, out outputMessage);
                if (!SUCCEEDED(Status))
                {
                    m_Errors.Add(outputMessage);
                    HerculesPowerOff();
                    return E_FAIL;
                }
            }

            // The 1600 mV minimum applies whether or not power was supplied here.
            if (actualVDD1 < HERCULES_MIN_REQUIRED_VOLTAGE_MV)
            {
                m_Errors.Add("The device is not powered.");
                HerculesPowerOff();
                return E_FAIL;
            }

            string programmer = string.Empty;
            // The programmer is checked again on every power-up.
            Status = CheckProgrammer(out programmer);
            if (!SUCCEEDED(Status))
            {
                HerculesPowerOff();
                return E_FAIL;
            }

            // On kit 21 without a target check the I2C probe is skipped.
            if ((m_connectedHWID != HERCULES_PROGRAMMING_KIT_ID) || checkTarget)
            {
                // Presence probe: a one-byte read at m_I2CAddr.
                Status = pp.I2C_ReadData(m_I2CAddr, 1, out _, out outputMessage);
                if (!SUCCEEDED(Status))
                {
                    m_Errors.Add("The I2C device was not detected. Check the I2C Address.");
                    HerculesPowerOff();
                    return E_FAIL;
                }

                // Then register 0 must equal the first silicon ID byte of the selected device.
                if (!IsHerculesConnected())
                {
                    m_Errors.Add(string.Format(Resource.ErrorDeviceNotFromFamily, m_ActiveDevice.sFamilyName));
                    HerculesPowerOff();
                    return E_FAIL;
                }
            }
            return S_OK;
        }

        private int CheckProgrammer(out string programmer)
        {
            int Status = 0;
            string version = string.Empty;
            string outputMessage = string.Empty;
            programmer = string.Empty;

            Status = pp.GetProgrammerVersion(out version, out outputMessage);
            if (!SUCCEEDED(Status))
            {
                m_Errors.Add(outputMessage);
                HerculesPowerOff();
                return E_FAIL;
            }
            // A version string of three or more space-separated words sets programmer to the first
            // word. Shorter strings leave it empty, but their first word is still checked below.
            string[] tokens = version.Split(' ');
            if (tokens.Length >= 3)
                programmer = tokens[0];

            // The first token is checked against the refused bridge even when there are fewer than
            // three tokens.
            if (tokens[0] == "USB2IIC")
            {
                m_Errors.Add("The USB2IIC Bridge is not supported for the CY294xx devices.");
                HerculesPowerOff();
                return E_FAIL;
            }

            return S_OK;
        }

        private int HerculesPowerOff()
        {
            string outputMessage = string.Empty;
            // A power-off failure only stores the message; callers ignore this result on their
            // error paths.
            int Status = pp.PowerOff(out outputMessage);
            if (!SUCCEEDED(Status))
            {
                m_Errors.Add(outputMessage);
                return E_FAIL;
            }

            return S_OK;
        }

        private int HerculesCheckEFuseProgammingPower()
        {       
            int result;
            int supplyVDD;
            string message;

            // supplyVDD is the measured target voltage in millivolts.
            result = pp.GetPower1(out _, out supplyVDD, out message);
            if (!SUCCEEDED(result))
            {
                return E_FAIL;
            }

            int programmerHwRevID = 0;
            // The revision is queried only for the programmer name checked here. For any other
            // programmer programmerHwRevID stays 0, which also satisfies the revision test in the
            // voltage check below.
            if (m_programmer == "MiniProg3")
            {
                result = pp.GetProgrammerRevID(out programmerHwRevID, out message);
                if (!SUCCEEDED(result))
                {
                    m_Errors.Add("Device not connected or placed with wrong orientation");
                    return E_FAIL;
                }

                // MiniProg3 hardware revision 2 or below needs user confirmation before eFuse
                // programming.
                if (programmerHwRevID <= DEFECTED_MP3_HWID)
                {
                    message = "Clock Programmer has detected old Miniprog3 hardware.";

                    // Cancel stores the warning and stops; OK continues to the voltage check.
                    if (MessageBox.Show(message + "Hence eFuse programming may not happen correctly.\nIf you want to continue, press OK else press Cancel.",
                        "Warning", MessageBoxButtons.OKCancel) != DialogResult.OK)
                    {
                        m_Errors.Add(message);
                        return E_FAIL;
                    }
                }
            }

            // eFuse programming needs 2400 to 2600 mV. Outside that range only kit 21 or old
            // MiniProg3 hardware may proceed, and only with user confirmation.
            if ((supplyVDD < HERCULES_EFUSE_PROG_MIN_VOLTAGE_MV) || (supplyVDD > HERCULES_EFUSE_PROG_MAX_VOLTAGE_MV))//2500 mv +- 100 mv
            {
                message = string.Format("For eFuse programming, device must be powered at 2.5V +/- 100 mV. Measured device voltage {0}V is not within the specified range.",
                    supplyVDD / 1000.0f);
                // Example: 2350 mV is out of range. On kit 21 the user may continue; otherwise the
                // message is stored and E_FAIL returned.
                if ((m_connectedHWID == HERCULES_PROGRAMMING_KIT_ID) || (programmerHwRevID <= DEFECTED_MP3_HWID))
                {
                    if (MessageBox.Show(message + " Hence eFuse programming may not happen correctly.\nIf you want to continue, press OK else press Cancel.", "Warning", MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        return S_OK;
                    }
                }
                m_Errors.Add(message);
                return E_FAIL;
            }

            return S_OK;         
        }

        /// <summary>
        /// Writes and verifies the registers before burning the eFuse, then verifies again after
        /// the copy back and a 300 ms wait.
        /// </summary>
        private int HerculesProgramEFuse()
        {
            int result = HerculesCheckEFuseProgammingPower();
            if (!SUCCEEDED(result))
            {
                return E_FAIL;
            }

            // Notify clear, soft reset and exit command run before the user data is written.
            result = HerculesClearNotifyCmd();
            if (!SUCCEEDED(result))
            {
                return E_FAIL;
            }

            result = HerculesSoftResetCmd();
            if (!SUCCEEDED(result))
            {
                return E_FAIL;
            }

            result = HerculesExitCommandCmd();
            if (!SUCCEEDED(result))
            {
                return E_FAIL;
            }

            // The JEDEC bytes are written as they are, without the trim merge of
            // HerculesProgramFunctional.
            byte[] arrBytes = passedJedec.StringToBytes(m_ActiveJedec.JedecData);
            result = HerculesWriteUserData(arrBytes);
            if (!SUCCEEDED(result))
            {
                return E_FAIL;
            }

            result = HerculesVerifyUserData();
            if (!SUCCEEDED(result))
            {
                return E_FAIL;
            }

            // The eFuse burn runs only after the written registers match the JEDEC.
            result = HerculesProgramEFuseCmd();
            if (!SUCCEEDED(result))
            {
                return E_FAIL;
            }

            result = HerculesCopyEFuseToNVMCopyCmd();
            if (!SUCCEEDED(result))
            {
                return E_FAIL;
            }

            // 300 ms pause before the final comparison.
            Thread.Sleep(300);

            result = HerculesVerifyUserData();
            if (!SUCCEEDED(result))
            {
                return E_FAIL;
            }
            return S_OK;
        }

        private int HerculesProgramFunctional()
        {
            int result;
            result = HerculesClearNotifyCmd();
            if (!SUCCEEDED(result))
            {
                return E_FAIL;
            }

            result = HerculesSoftResetCmd();
            if (!SUCCEEDED(result))
            {
                return E_FAIL;
            }

            result = HerculesExitCommandCmd();
            if (!SUCCEEDED(result))
            {
                return E_FAIL;
            }

            byte[] arrBytes = passedJedec.StringToBytes(m_ActiveJedec.JedecData);

            byte xtalTrim;
            // Register 0x53 lines up with JEDEC byte 27 and register 0x57 with byte 31 (0x1F),
            // both in the 0x50 block that starts at JEDEC byte 24.
            result = HerculesReadRegister(0x53, out xtalTrim);
            if (!SUCCEEDED(result))
            {
                return E_FAIL;
            }
            // The device's 4-bit trim values from registers 0x53 and 0x57 are merged into the
            // JEDEC bytes at 27 and 31 before writing.
            arrBytes[27] |= (byte)(xtalTrim & 0xF);

            byte rcTrim;
            result = HerculesReadRegister(0x57, out rcTrim);
            if (!SUCCEEDED(result))
            {
                return E_FAIL;
            }
            // OR only sets bits, so a trim bit already set in the JEDEC stays set.
            arrBytes[0x1F] |= (byte)(rcTrim & 0xF);

            result = HerculesWriteUserData(arrBytes);
            if (!SUCCEEDED(result))
            {
                return E_FAIL;
            }

            result = HerculesVerifyUserData();
            if (!SUCCEEDED(result))
            {
                return E_FAIL;
            }

            // The copy into registers is followed by a 300 ms wait before the loop-lock pulse.
            result = HerculesCopyNVMCopyToNVMRegistersCmd();
            if (!SUCCEEDED(result))
            {
                return E_FAIL;
            }

            Thread.Sleep(300);

            result = HerculesLoopLockCmd();
            if (!SUCCEEDED(result))
            {
                return E_FAIL;
            }

            // The debug status register is written 0 and read back, and its low six bits decide
            // success.
            result = HerculesWriteRegister(HERCULESADDR_DBGSTATUSDATA1, 0);
            if (!SUCCEEDED(result))
            {
                return E_FAIL;
            }

            byte regValue;
            result = HerculesReadRegister(HERCULESADDR_DBGSTATUSDATA1, out regValue);
            if (!SUCCEEDED(result))
            {
                return E_FAIL;
            }

            // The low 6 bits must read 0x2F; 0x2A is accepted as OE inactive.
            int sts = (regValue & 0x3F);
            if (sts == 0x2A)
            {
                //this is proper condition in OE input is inactive state even if the device is in valid state
                AppendTextToLog(string.Empty, "The OE input is in the inactive state.", false);
            }            
            else if (sts != 0x2F)
            {
                m_Errors.Add("The register DBG_Status_Data_1 (0xE0) verification failed.");
                return E_FAIL;
            }

            return S_OK;
        }

        private int HerculesProgramPreprogrammed()
        {
            int result;
            // Preprogrammed parts get the JEDEC bytes as they are, without trim merging or the
            // reset sequence.
            byte[] arrBytes = passedJedec.StringToBytes(m_ActiveJedec.JedecData);
            result = HerculesWriteUserData(arrBytes);
            if (!SUCCEEDED(result))
            {
                return E_FAIL;
            }

            result = HerculesVerifyUserData();
            if (!SUCCEEDED(result))
            {
                return E_FAIL;
            }

            result = HerculesLargeChange();
            if (!SUCCEEDED(result))
            {
                return E_FAIL;
            }

            // 300 ms wait after the large-change pulse before returning.
            Thread.Sleep(300);

            return S_OK;
        }

        private int HerculesWriteUserData(byte[] bytsArrJedec)
        {
            int result;
            byte startAddr, sectionSize;
            // index walks the JEDEC bytes in section order.
            byte index = 0;
            // numfs is 4 with the 12-entry map, so section 4 is common and section 5 is user.
            int numfs = (progMemAddr_Hercules.Length - 4) / 2;

            for (int i = 0; i < progMemAddr_Hercules.Length; i++)
            {
                startAddr = progMemAddr_Hercules[i++];
                sectionSize = progMemAddr_Hercules[i];

                // i is on the size entry here, so i / 2 gives 0 to 5; e.g. i = 9 gives 4, the
                // common section.
                int sectionNum = i / 2;

                if (sectionNum < numfs)
                {
                    AppendTextToLog(string.Empty, string.Format("The FS{0} configuration is programming...", sectionNum), false);
                }
                else if (sectionNum == numfs)
                {
                    AppendTextToLog(string.Empty, "The common configuration is programming...", false);
                }
                else
                {
                    AppendTextToLog(string.Empty, "The user configuration is programming...", false);
                }

                // The section must fit in the JEDEC bytes, or nothing more is written. The byte
                // index caps the image at 255 bytes.
                if (index + sectionSize - 1 >= bytsArrJedec.Length)
                {
                    return E_FAIL;
                }

                // Example: the common section writes JEDEC bytes 24 to 31 to registers 0x50 to
                // 0x57, and the last section writes bytes 32 to 34 to 0xD4 to 0xD6.
                for (int j = index; j < index + sectionSize; j++)
                {
                    result = HerculesWriteRegister(startAddr++, bytsArrJedec[j]);
                    if (!SUCCEEDED(result))
                    {
                        return E_FAIL;
                    }
                }
                index += sectionSize;
            }
            return S_OK;
        }

        private int HerculesVerifyUserData()
        {
            // Compares with the unmodified JEDEC bytes, not the trim-merged copy
            // HerculesProgramFunctional wrote.
            byte[] arrBytes = passedJedec.StringToBytes(m_ActiveJedec.JedecData);

            int result;
            byte startAddr, readSize;
            byte index = 0;
            int numfs = (progMemAddr_Hercules.Length - 4) / 2;

            for (int i = 0; i < progMemAddr_Hercules.Length; i++)
            {
                // i is even here, so i / 2 gives the same section numbers as the write loop.
                int sectionNum = i / 2;

                if (sectionNum < HERCULES_MEMMAP_FS_NUMBER)
                {
                    AppendTextToLog(string.Empty, string.Format("The FS{0} configuration is being verified...", sectionNum), false);
                }
                else if (sectionNum == numfs)
                {
                    AppendTextToLog(string.Empty, "The common configuration is being verified...", false);
                }
                else
                {
                    AppendTextToLog(string.Empty, "The user configuration is being verified...", false);
                }

                startAddr = progMemAddr_Hercules[i++];
                readSize = progMemAddr_Hercules[i];

                // HerculesRead replaces this buffer; the result holds readSize + 1 bytes, with
                // data from index 1.
                var arrReadBytes = new byte[readSize + 1];
                result = HerculesRead(startAddr, readSize, out arrReadBytes);
                if (!SUCCEEDED(result))
                {
                    return E_FAIL;
                }

                // A JEDEC image too short for the section fails the verify.
                if (index + readSize - 1 >= arrBytes.Length)
                {
                    return E_FAIL;
                }

                if (startAddr == COMMON_SECTION_ADDR)
                {
                    // Trim bits in DRV_CTRL and XO_CTRL of the common block are masked off before
                    // comparison because the device supplies them. Index 4 and 8 are offset by the
                    // leading status byte.
                    arrReadBytes[REGISTER_DRV_CTRL] = (byte)(arrReadBytes[REGISTER_DRV_CTRL] & ~R_CAL_RC_CAL_MASK);
                    arrReadBytes[REGISTER_XO_CTRL] = (byte)(arrReadBytes[REGISTER_XO_CTRL] & ~R_CAL_RC_CAL_MASK);
                }


                for (int j = 0; j < readSize; j++)
                {
                    // The device value at j + 1 lines up with JEDEC byte index + j because of the
                    // leading status byte. Only j = 0 in the common block can use the tolerance
                    // below.
                    if (arrBytes[index + j] != arrReadBytes[j + 1])
                    {
                        // On devices named CY294 plus two digits from 1 or 2, a common-block NCAL
                        // value of 5 on the device is accepted where the JEDEC has 4.
                        if ((startAddr == COMMON_SECTION_ADDR) && ((j + 1) == REGISTER_NCAL_CTRL) && 
                            (arrBytes[index + j] == JEDEC_NADC) && (arrReadBytes[j + 1] == DEVICE_NADC) &&
                            (m_NADCDefectDeviceMask.IsMatch(m_ActiveJedec.deviceName)))
                        {
                            continue;
                        }
                        return E_FAIL;
                    }
                }
                index += readSize;
            }
            return S_OK;
        }

        private bool IsHerculesConnected()
        {
            byte devIDAct;
            // A failed register read counts as not connected, without logging.
            var result = HerculesReadRegister(HERCULESADDR_DEVICEID, out devIDAct);
            if (!SUCCEEDED(result))
                return false;

            if (devIDAct != m_ActiveDevice.siliconIDs[0])
            {
                AppendTextToLog(string.Empty, m_ActiveDevice.sFamilyName + " is not connected.", false);
                return false;
            }
            return true;
        }

        private int HerculesCheckLock(out bool deviceLock)
        {
            deviceLock = false;

            int result;
            byte reg1;

            // Register 0x51 is the register JEDEC byte 25 programs.
            result = HerculesReadRegister(HERCULESADDR_MISCCTRL, out reg1);
            if (!SUCCEEDED(result))
            {
                return E_FAIL;
            }

            // Bits 4:3 of MISCCTRL equal to 1 or 2 mark a locked device, which takes the
            // preprogrammed path.
            int lockState = (reg1 >> LOCK_OFFSET) & TWODIGITS_MASK;
            if ((lockState == 0x1) || (lockState == 0x2))
            {
                deviceLock = true;
            }

            return S_OK;
        }

        private int HerculesCheckJedec()
        {
            // Only the name prefix is checked, not the exact device.
            if (!m_ActiveJedec.deviceName.StartsWith("CY294"))
            {
                AppendTextToLog(String.Empty, "The JEDEC file does not match the selected device.", false);
                return E_FAIL;
            }
            return S_OK;
        }

        private int GetSectorDataReadLog(byte memAddr, byte size, string operationName,
            string sectorName, out byte[] data, ref List<string> logText)
        {
            int Status;
            StringBuilder data_str = new StringBuilder();

            AppendTextToLog(string.Empty, string.Format("{0} configuration is {1}...", sectorName, operationName), false);
            // data holds size + 1 bytes; the status byte at index 0 is not logged.
            Status = HerculesRead(memAddr, size, out data);
            if (!SUCCEEDED(Status))
            {
                return E_FAIL;
            }

            // Same trim masking as in verify, so the logged values of registers 0x53 and 0x57 show
            // a low nibble of 0.
            if (memAddr == COMMON_SECTION_ADDR)
            {
                data[REGISTER_DRV_CTRL] = (byte)(data[REGISTER_DRV_CTRL] & ~R_CAL_RC_CAL_MASK);
                data[REGISTER_XO_CTRL] = (byte)(data[REGISTER_XO_CTRL] & ~R_CAL_RC_CAL_MASK);
            }

            for (int i = 1; i < data.Length; i++)
            {                
                data_str.Append(data[i].ToString("X2") + " ");
            }

            // The address row comes first, then the section name row; Hercules_Read logs them all
            // at its end.
            logText.Add(string.Format("{0} | {1}", memAddr.ToString("X2"), data_str.ToString()));
            logText.Add(string.Format("{0}:", sectorName));
            return S_OK;
        }

        private int HerculesFormatDataString(out string config, out bool[] tempBits)
        {
            StringBuilder passData = new StringBuilder();
            tempBits = null;

            byte[] memMap = progMemAddr_Hercules;
            byte[] currentMem;
            int imageMemIndex = 0;
            string jedecData = "";

            for (int i = 0; i < memMap.Length; i += 2)
            {
                // Each section copies its bytes from the image in map order, the same layout
                // Hercules_Read filled.
                currentMem = new byte[memMap[i + 1]];

                Array.Copy(m_HerculesImage, imageMemIndex, currentMem, 0, memMap[i + 1]);
                tempBits = passedJedec.BytesToBits(currentMem);
                jedecData = passedJedec.BitsToString(tempBits);
                imageMemIndex += memMap[i + 1];

                // The L field is a bit address, byte address times 8. Example: 0x50 gives L640.
                passData.AppendLine("L" + (memMap[i] * 8));
                // L numbers are not padded, e.g. L128 for 0x10 and L1696 for 0xD4.
                passData.Append(jedecData);
                passData.AppendLine("*" + Environment.NewLine);
            }

            config = passData.ToString();

            return S_OK;
        }
        #endregion
    }
}
