/*
 * Builds the list of memory descriptors for a target, either from device reads or from a loaded
 * HEX file. Both public builders store a read delegate in m_readDataDlg (the caller's delegate or
 * ReadHexData), and every SMIF helper reads through it, so one of them must run before any SMIF
 * parsing. For the PSoC6 family code the list holds flash, WFlash, SFlash, an optional SMIF block
 * and an eFuse block; other families get one flash region at address 0. SMIF parsing follows a
 * chain of 4-byte little-endian pointers: from TOC2 to a structure, to the block config, to one
 * pointer per slave, and from each slave to its device config.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ProgrammerLibrary.MemDescriptors
{
    [Serializable]
    internal class CyMemParser
    {
        #region OS Constants

        /// <summary>
        /// Status codes follow the sign rule checked by SUCCEEDED: zero or any positive value means
        /// success.
        /// </summary>
        public const int S_OK = 0;
        public const int E_FAIL = -1;

        #endregion


        #region Memory Constants

        /// <summary>
        /// Every pointer read from device structures is this many bytes, assembled low byte first
        /// by GetWordFromArr.
        /// </summary>
        public const int MEM_POINTER_SIZE = 4;
        /// <summary>
        /// Byte index of the 4-byte silicon ID inside the HEX metadata. GetDeviceInfoFromDataBase
        /// therefore needs at least 6 metadata bytes.
        /// </summary>
        public const int HEX_FILE_SILICONID_OFFSET = 2;

        public const int FLASH_ADDR_DEFAULT = 0x0;

        /// <summary>
        /// Base addresses for PSoC6 regions. GetMemListFromDevice pairs them with fixed sizes.
        /// PSoC6_ScanMemListFromHex uses them as windows in which to look for file data.
        /// </summary>
        public const int PSOC6_FLASH_ADDR = 0x10000000;
        public const int PSOC6_WFLASH_ADDR = 0x14000000;
        public const int PSOC6_SFLASH_ADDR = 0x16000000;
        public const int PSOC6_SFLASH_SINGLE_CORE_WORD_ADDR = 0x16000008;
        public const int PSOC6_SFLASH_FLASHBOOT_VER = 0x16002004;
        /// <summary>
        /// Typed UInt32 because these values exceed int.MaxValue. They go straight to the uint HEX
        /// range queries and to the uint constructors of the eFuse descriptors.
        /// </summary>
        public const UInt32 PSOC6_EFUSE_ADDR = 0x90700000;
        public const UInt32 PSOC6_EFUSE_PROT_ADDR = 0x90700138;
        public const UInt32 PSOC6_EFUSE_CUSTOM_DATA_ADDR = 0x90700200;
        public const int PSOC6_XIP_ADDR = 0x18000000;

        public const int PSOC6_FLASH_SIZE = 0x100000;
        public const int PSOC6_WFLASH_SIZE = 0x8000;
        /// <summary>
        /// The WFlash and SFlash sizes are fixed window lengths in both list builders. Flash size
        /// instead comes from the caller or the database at run time.
        /// </summary>
        public const int PSOC6_SFLASH_SIZE = 0x8000;
        public const int PSOC6_EFUSE_BITS_SIZE = 0x400;
        public const int PSOC6_EFUSE_PROT_SIZE = 40; //8-byte aligned protection structure size
        public const int PSOC6_EFUSE_CUSTOM_DATA_SIZE = 0x200;
        public const int PSOC6_XIP_SIZE = 0x8000000;
        public const int PSOC6_USER_AREA_ADDR = 0x16000800;
        public const int PSOC6_NAR_ADDR = 0x16001A00;
        public const int PSOC6_PUBLIC_KEY_ADDR = 0x16005A00;
        public const int PSOC6_TOC2_1_ADDR = 0x16007C00;
        public const int PSOC6_TOC2_2_ADDR = 0x16007E00;

        public const int PSOC6_USER_AREA_SIZE = 0x800;
        public const int PSOC6_NAR_SIZE = 0x200;
        public const int PSOC6_PUBLIC_KEY_SIZE = 0xC00;
        public const int PSOC6_TOC2_SIZE = 0x200;
        /// <summary>
        /// PSoC6_GetSmifConfigStructPointer reads the PSOC6_TOC2_SIZE bytes at PSOC6_TOC2_1_ADDR
        /// and takes the 4-byte value at this offset as the address of the SMIF config structure.
        /// </summary>
        public const int PSOC6_TOC2_SMIFCONFIG_OFFSET = 0xC;

        /// <summary>
        /// Largest MemCount that PSoC6_GetSmifMemConfigs accepts. A count of 0, or one above this
        /// value, fails SMIF parsing before any slave pointer is read.
        /// </summary>
        public const int PSOC6_SMIF_SLAVES_NUM_MAX = 4;

        #endregion


        #region Private members

        private PP_COM_Wrapper.PSoCProgrammerCOM_ObjectClass m_pp;                      //PSoCProgrammerCOM Object

        /// <summary>
        /// Must be set by GetMemListFromDevice or GetMemTypesListFromHex before any PSoC6_* SMIF
        /// reader runs. It is replaced on each call, so the later builder decides whether
        /// structures come from the device or the file.
        /// </summary>
        private ReadDataDel m_readDataDlg;                                              //Reads descriptor data (device debug port or loaded HEX file)
        private string m_sHexFile;

        private int m_hexImageSize;                                                     //Size of Image in HEX file
        /// <summary>
        /// Set by both list builders. In the HEX path it is the database flash size, which then
        /// bounds the flash scan window.
        /// </summary>
        private int m_flashSize;                                                        //Size of Flash in target device
        
        #endregion


        #region Delegates

        /// <summary>
        /// Reads size bytes starting at addr. Callers expect data to be a byte[] and check the
        /// returned status with SUCCEEDED. ReadHexData and any device reader passed to
        /// GetMemListFromDevice both fit this shape.
        /// </summary>
        public delegate int ReadDataDel(int addr, int size, out object data, out string strError);

        #endregion


        #region Constructors

        /// <summary>
        /// Keeps the COM object for HEX queries and device lookups. Structure reads go through
        /// m_readDataDlg instead.
        /// </summary>
        public CyMemParser(PP_COM_Wrapper.PSoCProgrammerCOM_ObjectClass pp)
        {
            m_pp = pp;
        }

        #endregion


        /// <summary>
        /// Get a list of memory types with the list of mem sectors
        /// 
        /// For PSoC6 devices all available memories.
        /// For other devices: Flash (can be multi-sectored)
        /// 
        /// Sector addresses and sizes taken from DataBase
        /// </summary>
        /// <param name="familyCode">PSoC family code</param>
        /// <param name="flashSize">Flash size; can be taken from DataBase</param>
        /// <param name="readData">Delegate method to read data from device</param>
        /// <param name="memTypesList">List of memories. Can be multi-sectored</param>
        /// <param name="lastError"></param>
        /// <returns></returns>
        public int GetMemListFromDevice(int familyCode, int flashSize, ReadDataDel readData, bool isCreatorMode, out List<CyMemBase> memTypesList, out string lastError)
        {
            int rslt = 0;
            memTypesList = new List<CyMemBase>();
            lastError = string.Empty;

            // Stored before PSoC6_GetSmif runs, because that method reads TOC2 and the SMIF
            // structures from the target through this delegate.
            m_readDataDlg = readData;
            m_flashSize = flashSize;

            // On this path PSoC6 regions come from fixed addresses and sizes, not from a scan;
            // only the flash size comes from the caller.
            if (familyCode == LibraryCommon.PSOC6_FAMILY_CODE) //All blocks available on BackEnd
            {
                memTypesList.Add(new CyMemFlash(PSOC6_FLASH_ADDR, flashSize));
                memTypesList.Add(new CyMemWFlash(PSOC6_WFLASH_ADDR, PSOC6_WFLASH_SIZE));
                // Flash starts selected through the two-argument CyMemBase constructor. SFlash
                // selection follows isCreatorMode.
                memTypesList.Add(new CyMemSFlash(PSOC6_SFLASH_ADDR, PSOC6_SFLASH_SIZE, isCreatorMode));
                CyMemSmifBlock cyMemSmifBlock;
                // The SMIF block is added only when parsing succeeds and yields at least one
                // slave. A failure resets rslt to 0, so the rest of the list is still built.
                rslt = PSoC6_GetSmif(out cyMemSmifBlock, out lastError);
                if (SUCCEEDED(rslt))
                {
                    if (cyMemSmifBlock.SectorsList.Count > 0)
                    {
                        memTypesList.Add(cyMemSmifBlock);
                    }
                }
                else
                {
                    rslt = 0;
                }

                // The eFuse block and both parts start unselected. The parts sit in the block's
                // SectorsList, not in the top-level list.
                var eFuseBlock = new CyMemEFuseBlock(PSOC6_EFUSE_ADDR, PSOC6_EFUSE_BITS_SIZE, false);
                eFuseBlock.SectorsList.Add(
                    new CyMemEFusePart(PSOC6_EFUSE_PROT_ADDR, PSOC6_EFUSE_PROT_SIZE, false, CyMemType.eFuseProt));
                eFuseBlock.SectorsList.Add(
                    new CyMemEFusePart(PSOC6_EFUSE_CUSTOM_DATA_ADDR, PSOC6_EFUSE_CUSTOM_DATA_SIZE, false,
                        CyMemType.eFuseCustomData));
                memTypesList.Add(eFuseBlock);
            }
            else
            {
                // Non-PSoC6 families get one flash region at address 0 sized by flashSize.
                memTypesList.Add(new CyMemFlash(FLASH_ADDR_DEFAULT, flashSize));
            }

            // Always 0 here, because PSoC6_GetSmif returns either 0 or a negative code that is
            // reset above. A SMIF problem shows only as a missing SMIF entry.
            return rslt;
        }


        /// <summary>
        /// Get a list of memory types with the list of mem sectors from the HEX file
        /// 
        /// For PSoC6 devices the memories the HEX file holds data for.
        /// For other devices: Flash
        /// </summary>
        /// <param name="hexFile">HEX file to scan</param>
        /// <param name="memTypesList">List of memories. Can be multi-sectored</param>
        /// <param name="lastError"></param>
        /// <returns></returns>
        public int GetMemTypesListFromHex(string hexFile, bool isCreatorMode, out List<CyMemBase> memTypesList, out string lastError)
        {
            memTypesList = new List<CyMemBase>();

            m_sHexFile = hexFile;
            // Switches the read delegate to the loaded HEX image, so SMIF parsing in
            // PSoC6_ScanMemListFromHex follows pointers inside the file data rather than on the
            // device.
            m_readDataDlg = ReadHexData;

            // Loading comes first. If it fails, the method returns before any database lookup and
            // memTypesList stays empty.
            int rslt = m_pp.HEX_ReadFile(m_sHexFile, out m_hexImageSize, out lastError);
            if (!SUCCEEDED(rslt))
            {
                return rslt;
            }

            int familyCode;
            // Family code and flash size come from the silicon ID in the metadata. If the file has
            // no metadata, the family code stays 0 and the non-PSoC6 branch below runs.
            rslt = GetDeviceInfoFromDataBase(out familyCode, out m_flashSize, out lastError);
            if (!SUCCEEDED(rslt))
            {
                return rslt;
            }

            if (familyCode == LibraryCommon.PSOC6_FAMILY_CODE)
            {
                // For PSoC6 the list is rebuilt from the data the file actually holds, replacing
                // the empty list created above.
                return PSoC6_ScanMemListFromHex(m_flashSize, isCreatorMode, out memTypesList, out lastError);
            }

            // Other families get the whole flash at address 0, sized from the database or the
            // image sizes, whatever the file contains.
            memTypesList.Add(new CyMemFlash(FLASH_ADDR_DEFAULT, m_flashSize));
            return rslt;
        }

        /// <summary>
        /// Reads data of the loaded HEX file, in the form of ReadDataDel
        /// </summary>
        private int ReadHexData(int addr, int size, out object data, out string strError)
        {
            // Converts a start and size into the inclusive end address that the range call takes.
            // Address 0x16007C00 with size 0x200 asks for 0x16007C00 through 0x16007DFF.
            return m_pp.HEX_GetDataInRange((uint)addr, (uint)(addr + size - 1), out data, out strError);
        }


        /// <summary>
        /// Check if the list is scanned from the device
        /// </summary>
        /// <param name="cyMemList">memory list</param>
        /// <returns>bool param</returns>
        public static bool IsMemListScanned(List<CyMemBase> cyMemList)
        {
            // A null list and an empty list both count as not scanned.
            return cyMemList != null && cyMemList.Count > 0;
        }

        /// <summary>
        /// Get memory from memory list by memory type
        /// </summary>
        /// <param name="cyMemList">memory list</param>
        /// <param name="cyMemType">requested memory type</param>
        /// <returns></returns>
        public static CyMemBase GetCyMem(List<CyMemBase> cyMemList, CyMemType cyMemType)
        {
            if (!IsMemListScanned(cyMemList))
            {
                return null;
            }
            CyMemBase cyMem = null;
            // Returns the first non-null entry of the requested type. Any later entry with the
            // same type is never returned.
            foreach (var cm in cyMemList)
            {
                if ((cm != null) && (cm.MemoryType == cyMemType))
                {
                    cyMem = cm;
                    break;
                }
            }
            return cyMem;
        }


        /// <summary>
        /// Check if some memory type is selected
        /// </summary>
        /// <param name="memList">memory list</param>
        /// <param name="cyMemType">memory type</param>
        /// <returns></returns>
        public static bool IsCyMemSelected(List<CyMemBase> memList, CyMemType cyMemType)
        {
            // A null result from GetCyMem fails the pattern match, so a type that is missing from
            // the list counts as not selected.
            return (GetCyMem(memList, cyMemType) is CyMemBase memBase) && memBase.Selected;
        }


        /// <summary>
        /// Check if any memory type is selected in list
        /// </summary>
        /// <param name="memList">memory list</param>
        /// <returns></returns>
        public static bool AnyCyMemSelected(List<CyMemBase> memList)
        {
            if (memList == null)
            {
                return false;
            }

            // Checks only top-level entries, through GetCyMem. A selected sub-sector, such as an
            // eFuse part inside the eFuse block, does not count. Only the first entry of each type
            // is looked at.
            foreach(CyMemType cyType in Enum.GetValues(typeof(CyMemType)))
            {
                if (IsCyMemSelected(memList, cyType))
                {
                    return true;
                }
            }

            return false;
        }


        #region Get Image Size and Flash Size

        /// <summary>
        /// Obtain family code and flash size from DataBase by the silicon ID in Hex file metadata.
        /// Without metadata the flash size is taken from the HEX file image sizes
        /// </summary>
        /// <param name="familyCode">read from DataBase</param>
        /// <param name="flashSize">read from DataBase</param>
        /// <param name="lastError"></param>
        /// <returns></returns>
        private int GetDeviceInfoFromDataBase(out int familyCode, out int flashSize, out string lastError)
        {
            // Both outputs start at 0. On the path without metadata familyCode stays 0, so the
            // caller treats the file as non-PSoC6.
            familyCode = flashSize = 0;
            int secondSize, rowSize, pageBufSize, extraSize;

            object objData;
            var rslt = m_pp.HEX_ReadExtra(out objData, out lastError);
            if (!SUCCEEDED(rslt))
            {
                // Without metadata, the first image size reported for the file becomes flashSize,
                // and the other sizes are discarded.
                rslt = m_pp.HEX_ReadImageSizes(out flashSize, out secondSize, out rowSize, out pageBufSize, out extraSize, out lastError);
                return rslt;
            }

            // Preset to failure, so metadata that is not a byte[] or is shorter than 6 bytes falls
            // through to the -1 return.
            rslt = -1;
            var metadata = objData as byte[];
            if (metadata != null && metadata.Length >= 6)
            {
                // Metadata that is all zero is rejected with a message before any database lookup.
                var mdAllZero = true;
                for (var i = 0; i < metadata.Length; i++)
                {
                    if (metadata[i] != 0x0)
                    {
                        mdAllZero = false;
                    }
                }
                if (mdAllZero)
                {
                    lastError = "Metadata is incorrect";
                    return rslt;
                }

                //siliconID is at index [2]-[5] in metadata
                byte[] siliconID = new byte[4] {metadata[HEX_FILE_SILICONID_OFFSET], metadata[HEX_FILE_SILICONID_OFFSET + 1], metadata[HEX_FILE_SILICONID_OFFSET + 2], metadata[HEX_FILE_SILICONID_OFFSET + 3]};
                var siliconRev = 1;                 //Default to revB0
                rslt = m_pp.GetDeviceListBySiliconID(siliconID, (byte) siliconRev, out objData, out lastError);
                if (SUCCEEDED(rslt))
                {
                    var devNameList = objData as string[];
                    // A missing or empty device list returns -1, and lastError keeps whatever the
                    // lookup set.
                    if (devNameList == null || devNameList.Length < 1)
                    {
                        return -1;
                    }

                    //In order to get vendor-specific flash size, first determine device name (e.g. CY8CPLC10)
                    string devDescription;
                    // Only the first matching device name is used. Its entry supplies familyCode
                    // and flashSize; the other outputs are discarded.
                    rslt = m_pp.GetDeviceInfo(devNameList[0], out devDescription, out familyCode, out secondSize, out flashSize, out rowSize, out objData, out lastError);
                }
            }

            // Turns any failure into -1 and any success, including a positive code, into 0.
            if (!SUCCEEDED(rslt))
            {
                return -1;
            }
            return 0;
        }


        /// <summary>
        /// Read 2 or 4 bytes from Byte Array starting from position startPos
        /// L byte goes first
        /// </summary>
        /// <param name="startPos">Start position in array</param>
        /// <param name="size">Read 2 bytes or 4 bytes</param>
        /// <param name="arrIn">Input array</param>
        /// <param name="dataOut">Output data from arrIn</param>
        /// <returns></returns>
        private int GetWordFromArr(int startPos, int size, byte[] arrIn, out int dataOut)
        {
            // Little-endian: the byte at startPos is the least significant. Bytes {0x00, 0x00,
            // 0x00, 0x10} at position 0 with size 4 give 0x10000000. A 4-byte value with its top
            // bit set comes out as a negative int, which is why callers compare pointers as (uint)
            // against 0xFFFFFFFF.
            int rslt = 0;
            dataOut = 0;
            int ii = 0;
            for (int jj = startPos; jj < startPos + size; jj++)
            {
                // Running past the array returns -1 and leaves the low bytes already gathered in
                // dataOut.
                if (jj >= arrIn.Length)
                {
                    rslt = -1;
                    break;
                }

                dataOut |= (arrIn[jj] << (8 * ii++));
            }

            if (!SUCCEEDED(rslt))
            {
                return -1;
            }
            return 0;
        }

        #endregion


        /// <summary>
        /// Check if the function was successfully executed
        /// </summary>
        /// <param name="hr"></param>
        /// <returns></returns>
        private bool SUCCEEDED(long hr)
        {
            // Takes a long so that both int and long codes can be passed. Zero and positive values
            // both count as success.
            return hr >= S_OK;
        }


        #region Parse PSoC6

        /// <summary>
        /// Scan Memory Sections list from HEX file
        /// 
        /// For PSoC6 devices Sectors list can have the following sectors:
        /// - Flash
        /// - WFlash
        /// - SFlash
        /// - SMIF - blocks  - 1-4 total 
        ///       - configs - 1-4 sectors each 
        /// - eFuse
        /// 
        /// </summary>
        /// <param name="flashSize">Available Flash size; can be taken from DataBase</param>
        /// <param name="memTypesList">List of memories. Can be multi-sectored</param>
        /// <param name="lastError"></param>
        /// <returns></returns>
        private int PSoC6_ScanMemListFromHex(int flashSize, bool isCreatorMode, out List<CyMemBase> memTypesList, out string lastError)
        {
            memTypesList = new List<CyMemBase>();

            //Flash
            int flashSizeActual;
            // The flash region's size is the data size reported inside the device flash window. If
            // no data is found, or the query fails, the list has no Flash entry.
            var rslt = m_pp.HEX_GetDataSizeInRange((UInt32)PSOC6_FLASH_ADDR, (UInt32)(PSOC6_FLASH_ADDR + flashSize - 1), out flashSizeActual, out lastError);
            if (SUCCEEDED(rslt))
            {
                if (flashSizeActual > 0)
                {
                    memTypesList.Add(new CyMemFlash(PSOC6_FLASH_ADDR, flashSizeActual));
                }
            }

            //WFlash
            int wFlashSizeActual = -1;
            // WFlash and SFlash follow the same rule as flash: an entry is added only when its
            // fixed window holds data, and its size is the size found.
            rslt = m_pp.HEX_GetDataSizeInRange((UInt32)PSOC6_WFLASH_ADDR, (UInt32)(PSOC6_WFLASH_ADDR + PSOC6_WFLASH_SIZE - 1), out wFlashSizeActual, out lastError);
            if (SUCCEEDED(rslt))
            {
                if (wFlashSizeActual > 0)
                {
                    memTypesList.Add(new CyMemWFlash(PSOC6_WFLASH_ADDR, wFlashSizeActual));
                }
            }

            //SFlash
            int sFlashSizeActual = -1;
            rslt = m_pp.HEX_GetDataSizeInRange((UInt32)PSOC6_SFLASH_ADDR, (UInt32)(PSOC6_SFLASH_ADDR + PSOC6_SFLASH_SIZE - 1), out sFlashSizeActual, out lastError);
            if (SUCCEEDED(rslt))
            {
                if (sFlashSizeActual > 0)
                {
                    memTypesList.Add(new CyMemSFlash(PSOC6_SFLASH_ADDR, sFlashSizeActual, isCreatorMode));
                }
            }

            //SMIF
            if (SUCCEEDED(rslt))
            {
                // The enclosing check tests only the SFlash query status. SMIF is parsed only when
                // both windows reported data, and it reads through ReadHexData, so the pointers it
                // follows must lie inside the file image.
                if (flashSizeActual > 0 && sFlashSizeActual > 0)    //TOC2 exists in both Flash and SFlash
                {
                    CyMemSmifBlock cyMemSmifBlock;
                    rslt = PSoC6_GetSmif(out cyMemSmifBlock, out lastError);
                    if (SUCCEEDED(rslt) && cyMemSmifBlock.SectorsList.Count > 0)
                    {
                        memTypesList.Add(cyMemSmifBlock);
                    }
                    rslt = 0;   //Suppress any errors coming from SMIF because it's not critical to complete flashing
                }
            }

            //eFuse Blocks
            CyMemEFuseBlock cyMemEFuseBlock = new CyMemEFuseBlock(PSOC6_EFUSE_ADDR, PSOC6_EFUSE_BITS_SIZE, false);

            //Protection
            int sizeActual;
            // A part keeps the full eFuse address and size. Only DisplayAddrStart, DisplayAddrEnd
            // and DisplaySize narrow to the first and last addresses holding data and the byte
            // count found.
            rslt = m_pp.HEX_GetDataSizeInRange(PSOC6_EFUSE_PROT_ADDR, PSOC6_EFUSE_PROT_ADDR + PSOC6_EFUSE_PROT_SIZE - 1, out sizeActual, out lastError);
            if (SUCCEEDED(rslt))
            {
                if (sizeActual > 0)
                {
                    var cyMemEFusePart = new CyMemEFusePart(PSOC6_EFUSE_PROT_ADDR, PSOC6_EFUSE_PROT_SIZE, false, CyMemType.eFuseProt);
                    // Each helper probes one address per query, so the 40-byte protection range
                    // can cost up to 40 queries from each end.
                    cyMemEFusePart.DisplayAddrStart = HexGetStartAddrInRange(PSOC6_EFUSE_PROT_ADDR, PSOC6_EFUSE_PROT_SIZE);
                    cyMemEFusePart.DisplayAddrEnd = HexGetEndAddrInRange(PSOC6_EFUSE_PROT_ADDR, PSOC6_EFUSE_PROT_SIZE);
                    cyMemEFusePart.DisplaySize = sizeActual;
                    cyMemEFuseBlock.SectorsList.Add(cyMemEFusePart);
                }
            }

            //Customer Data
            int customDataSizeActual;
            rslt = m_pp.HEX_GetDataSizeInRange(PSOC6_EFUSE_CUSTOM_DATA_ADDR, PSOC6_EFUSE_CUSTOM_DATA_ADDR + PSOC6_EFUSE_CUSTOM_DATA_SIZE - 1, out customDataSizeActual, out lastError);
            if (SUCCEEDED(rslt))
            {
                if (customDataSizeActual > 0)
                {
                    var cyMemEFusePart = new CyMemEFusePart(PSOC6_EFUSE_CUSTOM_DATA_ADDR, PSOC6_EFUSE_CUSTOM_DATA_SIZE, false, CyMemType.eFuseCustomData);
                    cyMemEFusePart.DisplayAddrStart = HexGetStartAddrInRange(PSOC6_EFUSE_CUSTOM_DATA_ADDR, PSOC6_EFUSE_CUSTOM_DATA_SIZE);
                    cyMemEFusePart.DisplayAddrEnd = HexGetEndAddrInRange(PSOC6_EFUSE_CUSTOM_DATA_ADDR, PSOC6_EFUSE_CUSTOM_DATA_SIZE);
                    cyMemEFusePart.DisplaySize = customDataSizeActual;
                    cyMemEFuseBlock.SectorsList.Add(cyMemEFusePart);
                }
            }

            // The block is added only when at least one part holds data, so the list never
            // contains an eFuse block without parts.
            if (sizeActual > 0 || customDataSizeActual > 0)
            {
                memTypesList.Add(cyMemEFuseBlock);
            }

            // rslt is reassigned at each step, so only the customer-data query decides the return
            // value. An earlier failed query only leaves its region out of the list.
            if (!SUCCEEDED(rslt))
            {
                return -1;
            }
            return 0;
        }


        /// <summary>
        /// Returns the start addr of first non-zero byte in specified range
        /// If not found, the start addr of the whole block
        /// </summary>
        /// <param name="blockAddr"></param>
        /// <param name="blockSize"></param>
        /// <returns></returns>
        private uint HexGetStartAddrInRange(uint blockAddr, uint blockSize)
        {
            string lastError;
            int sizeActual;

            uint i;
            // Linear probe with one-byte ranges, checking only sizeActual. With blockAddr
            // 0x90700200 and the first data byte at 0x90700204, it returns 0x90700204 after five
            // queries. If no byte holds data, it falls back to blockAddr.
            for (i = blockAddr; i < blockAddr + blockSize; i++)
            {
                m_pp.HEX_GetDataSizeInRange(i, i, out sizeActual, out lastError);
                if (sizeActual != 0)
                {
                    return i;
                }
            }
            return blockAddr;
        }


        /// <summary>
        /// Returns the start address of last non-zero byte in specified range
        /// If not found, the start addr of the whole block
        /// </summary>
        /// <param name="blockAddr"></param>
        /// <param name="blockSize"></param>
        /// <returns></returns>
        private uint HexGetEndAddrInRange(uint blockAddr, uint blockSize)
        {
            string lastError;
            int sizeActual;

            uint i;
            // Walks down from the last address, blockAddr + blockSize - 1. The fallback matches
            // the start search, so a range without data shows as the single address blockAddr.
            for (i = blockAddr + blockSize - 1; i >= blockAddr; i--)
            {
                m_pp.HEX_GetDataSizeInRange(i, i, out sizeActual, out lastError);
                if (sizeActual != 0)
                {
                    return i;
                }
            }
            return blockAddr;
        }


        /// <summary>
        /// Read SMIF Memory Section from target device
        /// 
        /// One SMIF section can have several SMIF Member Configs (1-4). Each has an address and size parameters.
        /// </summary>
        /// <param name="cyMemSmifBlock">SMIF Memory block with member configs</param>
        /// <param name="lastError"></param>
        /// <returns></returns>
        private int PSoC6_GetSmif(out CyMemSmifBlock cyMemSmifBlock, out string lastError)
        {
            // The out value is a non-null block even if the first stage fails, although a later
            // stage may replace it.
            cyMemSmifBlock = new CyMemSmifBlock();
            int rslt;

            int structPtr;
            // Three stages run in order, each needing the result of the one before: the pointer
            // from TOC2, then the block config at that pointer, then the slave configs from the
            // block's array pointer and count.
            rslt = PSoC6_GetSmifConfigStructPointer(out structPtr, out lastError);
            if (SUCCEEDED(rslt))
            {
                rslt = PSoC6_GetSmifBlockConfig(structPtr, out cyMemSmifBlock, out lastError);
                if (SUCCEEDED(rslt))
                {
                    List<CyMemSmifSlave> cyMemSmifSlaves;
                    rslt = PSoC6_GetSmifMemConfigs(cyMemSmifBlock.MemConfigsArrayPtr, cyMemSmifBlock.MemCount, out cyMemSmifSlaves, out lastError);
                    // Slaves are added even when flagged with errors. So whenever the slave stage
                    // succeeds, SectorsList.Count equals MemCount.
                    if (SUCCEEDED(rslt) && cyMemSmifSlaves != null)
                    {
                        for (int i = 0; i < cyMemSmifSlaves.Count; i++)
                        {
                            cyMemSmifBlock.SectorsList.Add(cyMemSmifSlaves[i]);
                        }
                    }
                }
            }

            // The returned status is that of the last stage reached: 0 if all three succeed,
            // negative otherwise.
            return rslt;
        }


        /// <summary>
        /// Get Pointer to External Memory Block Config Struct from TOCpart2
        /// </summary>
        /// <param name="pointer">Pointer to External Memory Block Config Struct</param>
        /// <param name="lastError"></param>
        /// <returns></returns>
        private int PSoC6_GetSmifConfigStructPointer(out int pointer, out string lastError)
        {
            pointer = 0;
            byte[] dataIn;
            // Reads the whole TOC2_1 region first. The 4-byte word at PSOC6_TOC2_SMIFCONFIG_OFFSET
            // is the address of the structure that holds the SMIF block-config pointer.
            int rslt = m_readDataDlg(PSOC6_TOC2_1_ADDR, PSOC6_TOC2_SIZE, out object objData, out lastError);
            if (SUCCEEDED(rslt))
            {
                dataIn = objData as byte[];
                if (dataIn == null) return E_FAIL;

                rslt = GetWordFromArr(PSOC6_TOC2_SMIFCONFIG_OFFSET, MEM_POINTER_SIZE, dataIn, out var structPtr);
                // A pointer of 0 or 0xFFFFFFFF skips the second read. rslt stays 0 from
                // GetWordFromArr, so the method reports success with pointer 0.
                if (SUCCEEDED(rslt) && structPtr != 0 && (uint)structPtr != 0xFFFFFFFF)
                {
                    rslt = m_readDataDlg(structPtr, MEM_POINTER_SIZE, out objData, out lastError);
                    if (SUCCEEDED(rslt))
                    {
                        dataIn = objData as byte[];
                        if (dataIn != null && dataIn.Length >= MEM_POINTER_SIZE)
                        {
                            // The first word of that structure becomes the address read by
                            // PSoC6_GetSmifBlockConfig. If the second buffer is shorter than 4
                            // bytes, pointer stays 0 and the read status is returned.
                            rslt = GetWordFromArr(0, MEM_POINTER_SIZE, dataIn, out pointer); //Pointer to memory configs
                        }
                    }
                }
            }
            // Any failure replaces the reader's error text with this fixed message.
            if (!SUCCEEDED(rslt))
            {
                lastError = "Error getting pointer to SMIF block configuration structure";
            }
            return rslt;
        }


        /// <summary>
        /// Get Block Config Struct from device
        /// </summary>
        /// <param name="structPtr">Address of Block Config Struct in Params SFlash</param>
        /// <param name="cyMemSmifBlock">Parsed SMIF Block Config Struct</param>
        /// <param name="lastError"></param>
        /// <returns></returns>
        private int PSoC6_GetSmifBlockConfig(int structPtr, out CyMemSmifBlock cyMemSmifBlock, out string lastError)
        {
            cyMemSmifBlock = new CyMemSmifBlock();
            byte[] dataIn;
            // Reads SMIFBLOCKCONFIG_SIZE bytes and decodes four consecutive words, each read only
            // after the one before succeeds. A buffer shorter than that size leaves every field at
            // 0 and returns the read status; the resulting MemCount of 0 then makes
            // PSoC6_GetSmifMemConfigs fail.
            int rslt = m_readDataDlg(structPtr, CyMemSmifBlock.SMIFBLOCKCONFIG_SIZE, out object objData, out lastError);
            if (SUCCEEDED(rslt))
            {
                dataIn = objData as byte[];
                if (dataIn != null && dataIn.Length >= CyMemSmifBlock.SMIFBLOCKCONFIG_SIZE)
                {
                    rslt = GetWordFromArr(CyMemSmifBlock.MEMCOUNT_OFFSET, CyMemSmifBlock.MEMCOUNT_SIZE, dataIn, out var inData);
                    if (SUCCEEDED(rslt))
                    {
                        cyMemSmifBlock.MemCount = inData;

                        rslt = GetWordFromArr(CyMemSmifBlock.MEMCONFIG_OFFSET, CyMemSmifBlock.MEMCONFIG_SIZE, dataIn, out inData);
                        if (SUCCEEDED(rslt))
                        {
                            cyMemSmifBlock.MemConfigsArrayPtr = inData;

                            rslt = GetWordFromArr(CyMemSmifBlock.MAJORVERSION_OFFSET, CyMemSmifBlock.MAJORVERSION_SIZE, dataIn, out inData);
                            if (SUCCEEDED(rslt))
                            {
                                cyMemSmifBlock.MajorVersion = inData;

                                rslt = GetWordFromArr(CyMemSmifBlock.MINORVERSION_OFFSET, CyMemSmifBlock.MINORVERSION_SIZE, dataIn, out inData);
                                if (SUCCEEDED(rslt))
                                {
                                    cyMemSmifBlock.MinorVersion = inData;
                                }
                            }
                        }
                    }
                }
            }

            // HasMajorErrors is set only for a failing status. A short buffer with a successful
            // read does not set it.
            if (!SUCCEEDED(rslt))
            {
                cyMemSmifBlock.HasMajorErrors = true;
                lastError = "Error parsing SMIF block configuration structure";
            }
            return rslt;
        }


        /// <summary>
        /// Get External Memory Configs from device
        /// </summary>
        /// <param name="memConfigArrayPtr">Address of memory configs in Params SFlash</param>
        /// <param name="memConfigsNum">Number of Memory Configs in the structure</param>
        /// <param name="smifSlavesList">Parsed List of Slave Configs</param>
        /// <param name="lastError"></param>
        /// <returns></returns>
        private int PSoC6_GetSmifMemConfigs(int memConfigArrayPtr, int memConfigsNum, out List<CyMemSmifSlave> smifSlavesList, out string lastError)
        {
            var rslt = 0;
            smifSlavesList = new List<CyMemSmifSlave>();
            lastError = string.Empty;

            // Rejects any count outside 1..PSOC6_SMIF_SLAVES_NUM_MAX before reading, for example
            // MemCount 0 from a block config that could not be decoded.
            if (memConfigsNum <= 0
                || memConfigsNum > PSOC6_SMIF_SLAVES_NUM_MAX)
            {
                lastError = "Slave Select number out of range.";
                return E_FAIL;
            }

            int[] memConfigArray = new int[memConfigsNum];
            int addrOffset = 0;
            int ii = 0;
            // The first pass reads one pointer per slave from consecutive addresses. With array
            // pointer P and three slaves, it reads P, P+4 and P+8 into memConfigArray[0..2].
            for (int jj = 0; jj < memConfigArray.Length; jj++)
            {
                //Get addresses to memory configs
                rslt = m_readDataDlg(memConfigArrayPtr + addrOffset, MEM_POINTER_SIZE, out object objData, out lastError);
                // The offset advances before the status check, so each attempted read moves the
                // next address by 4.
                addrOffset += MEM_POINTER_SIZE;
                if (!SUCCEEDED(rslt))
                {
                    break;
                }
                var dataIn = objData as byte[];
                if (dataIn == null || dataIn.Length < MEM_POINTER_SIZE)
                {
                    rslt = E_FAIL;
                    break;
                }

                rslt = GetWordFromArr(0, MEM_POINTER_SIZE, dataIn, out memConfigArray[ii]);
                ii++;

                if (addrOffset >= 256)  //Hard limit on the number of slaves
                {
                    rslt = E_FAIL;
                    break;
                }
            }
            // Any failure in the pointer pass aborts with an empty slave list and a fixed error
            // message.
            if (!SUCCEEDED(rslt))
            {
                lastError = "Error getting pointers to SMIF memory configuration structures";
                return -1;
            }

            // The second pass adds each slave before parsing it, so slaves that fail still appear
            // in the list, flagged by HasMajorErrors.
            for (var slaveIdx = 0; slaveIdx < memConfigsNum; slaveIdx++)
            {
                var slave = new CyMemSmifSlave(0, 0);
                smifSlavesList.Add(slave);

                int structPtr = memConfigArray[slaveIdx];                                //Pointer to one config

                // A pointer of 0 or 0xFFFFFFFF leaves the slave at the address and size it was
                // constructed with, 0 and 0.
                if (structPtr == 0 || (uint)structPtr == 0xFFFFFFFF)
                {
                    slave.HasMajorErrors = true;
                    continue;                                                            //STOP if pointer is wrong
                }

                rslt = m_readDataDlg(structPtr, CyMemSmifSlave.SMIFSSCONFIG_SIZE, out object objData, out lastError);
                if (!SUCCEEDED(rslt))
                {
                    slave.HasMajorErrors = true;
                    continue;                                                            //STOP if data not retrieved
                }
                var dataIn = objData as byte[];
                if (dataIn == null || dataIn.Length == 0)
                {
                    slave.HasMajorErrors = true;
                    continue;                                                            //STOP if array is empty
                }

                // Fields are decoded independently, and a field that fails keeps its previous
                // value. Failures in base address, mapped size, slave select, flags or the
                // device-config pointer set HasMajorErrors. Failures in data select or dual-quad
                // slots set only HasMinorErrors. The buffer is checked only for being non-empty,
                // so an offset past its end fails that field alone.
                rslt = GetWordFromArr(CyMemSmifSlave.BASEADDRESS_OFFSET, CyMemSmifSlave.BASEADDRESS_SIZE, dataIn, out var inData);
                if (SUCCEEDED(rslt))
                {
                    slave.AddrStart = inData;
                }
                else
                {
                    slave.HasMajorErrors = true;
                }

                rslt = GetWordFromArr(CyMemSmifSlave.MEMMAPPEDSIZE_OFFSET, CyMemSmifSlave.MEMMAPPEDSIZE_SIZE, dataIn, out inData);
                if (SUCCEEDED(rslt))
                {
                    // Size mirrors MemMappedSize, so AddrEnd spans the slave's mapped window. A
                    // base of 0x18000000 with size 0x1000000 gives an end of 0x18FFFFFF.
                    slave.Size = slave.MemMappedSize = inData;
                }
                else
                {
                    slave.HasMajorErrors = true;
                }

                rslt = GetWordFromArr(CyMemSmifSlave.SLAVESELECT_OFFSET, CyMemSmifSlave.SLAVESELECT_SIZE, dataIn, out inData);
                if (SUCCEEDED(rslt))
                {
                    slave.SlaveSelect = inData;
                }
                else
                {
                    slave.HasMajorErrors = true;
                }

                rslt = GetWordFromArr(CyMemSmifSlave.FLAGS_OFFSET, CyMemSmifSlave.FLAGS_SIZE, dataIn, out inData);
                if (SUCCEEDED(rslt))
                {
                    slave.Flags = inData;
                }
                else
                {
                    slave.HasMajorErrors = true;
                }

                rslt = GetWordFromArr(CyMemSmifSlave.DATASELECT_OFFSET, CyMemSmifSlave.DATASELECT_SIZE, dataIn, out inData);
                if (SUCCEEDED(rslt))
                {
                    slave.DataSelect = inData;
                }
                else
                {
                    slave.HasMinorErrors = true;
                }

                rslt = GetWordFromArr(CyMemSmifSlave.DUALQUADSLOTS_OFFSET, CyMemSmifSlave.DUALQUADSLOTS_SIZE, dataIn, out inData);
                if (SUCCEEDED(rslt))
                {
                    slave.DualQuadSlots = inData;
                }
                else
                {
                    slave.HasMinorErrors = true;
                }

                rslt = GetWordFromArr(CyMemSmifSlave.DEVICECFGPTR_OFFSET, CyMemSmifSlave.DEVICECFGPTR_SIZE, dataIn, out inData);
                if (SUCCEEDED(rslt))
                {
                    slave.DeviceCfgPtr = inData;
                }
                else
                {
                    slave.HasMajorErrors = true;
                }

                // Runs even if DeviceCfgPtr could not be decoded, in which case it uses the value
                // the field already held. A failing status marks the slave as having major errors.
                rslt = PSoC6_GetSmifDeviceConfigs(slave.DeviceCfgPtr, out slave.DeviceConfig, out lastError);
                if (!SUCCEEDED(rslt))
                {
                    slave.HasMajorErrors = true;
                }
            }

            // Slave failures reach the caller only through each slave's HasMajorErrors and
            // HasMinorErrors flags, never through this return value.
            rslt = 0;                       //Always return Ok as soon as pointer is found and it's not 0

            if (!SUCCEEDED(rslt))
            {
                return -1;
            }
            return 0;
        }
        

        /// <summary>
        /// Get Pointer to External Memory Device Config Struct from External Memory Config
        /// </summary>
        /// <param name="structPtr">Pointer to Device Config Struct</param>
        /// <param name="deviceConfig">Device Config Data</param>
        /// <param name="lastError"></param>
        private int PSoC6_GetSmifDeviceConfigs(int structPtr, out CyMemSmifSlave.DeviceConfigStruct deviceConfig, out string lastError)
        {
            // Returns a fresh struct even on failure. A failed read sets HasMajorErrors and
            // returns the read status without decoding any field.
            deviceConfig = new CyMemSmifSlave.DeviceConfigStruct();

            var rslt = m_readDataDlg(structPtr, CyMemSmifSlave.DeviceConfigStruct.DEVICE_CONFIG_STRUCT_SIZE, out object objData, out lastError);
            if (!SUCCEEDED(rslt))
            {
                deviceConfig.HasMajorErrors = true;
            }
            else
            {
                byte[] dataIn = objData as byte[];

                // Failures in memory size, erase size or program size set HasMajorErrors. Failures
                // in timings, command codes and status-register masks set only HasMinorErrors.
                // Each field is decoded whether or not earlier fields failed.
                rslt = GetWordFromArr(CyMemSmifSlave.DeviceConfigStruct.MEMSIZE_OFFSET, CyMemSmifSlave.DeviceConfigStruct.MEMSIZE_SIZE, dataIn, out int inData);
                if (SUCCEEDED(rslt))
                {
                    deviceConfig.MemSize = inData;
                }
                else
                {
                    deviceConfig.HasMajorErrors = true;
                }

                rslt = GetWordFromArr(CyMemSmifSlave.DeviceConfigStruct.ERASESIZE_OFFSET, CyMemSmifSlave.DeviceConfigStruct.ERASESIZE_SIZE, dataIn, out inData);
                if (SUCCEEDED(rslt))
                {
                    deviceConfig.EraseSize = inData;
                }
                else
                {
                    deviceConfig.HasMajorErrors = true;
                }

                rslt = GetWordFromArr(CyMemSmifSlave.DeviceConfigStruct.PROGRAMSIZE_OFFSET, CyMemSmifSlave.DeviceConfigStruct.PROGRAMSIZE_SIZE, dataIn, out inData);
                if (SUCCEEDED(rslt))
                {
                    deviceConfig.ProgramSize = inData;
                }
                else
                {
                    deviceConfig.HasMajorErrors = true;
                }
                
                rslt = GetWordFromArr(CyMemSmifSlave.DeviceConfigStruct.ERASETIME_OFFSET, CyMemSmifSlave.DeviceConfigStruct.ERASETIME_SIZE, dataIn, out inData);
                if (SUCCEEDED(rslt))
                {
                    deviceConfig.EraseTime = inData;
                }
                else
                {
                    deviceConfig.HasMinorErrors = true;
                }

                rslt = GetWordFromArr(CyMemSmifSlave.DeviceConfigStruct.CHIPERASETIME_OFFSET, CyMemSmifSlave.DeviceConfigStruct.CHIPERASETIME_SIZE, dataIn, out inData);
                if (SUCCEEDED(rslt))
                {
                    deviceConfig.ChipEraseTime = inData;
                }
                else
                {
                    deviceConfig.HasMinorErrors = true;
                }

                rslt = GetWordFromArr(CyMemSmifSlave.DeviceConfigStruct.PROGRAMTIME_OFFSET, CyMemSmifSlave.DeviceConfigStruct.PROGRAMTIME_SIZE, dataIn, out inData);
                if (SUCCEEDED(rslt))
                {
                    deviceConfig.ProgramTime = inData;
                }
                else
                {
                    deviceConfig.HasMinorErrors = true;
                }

                rslt = GetWordFromArr(CyMemSmifSlave.DeviceConfigStruct.NUMOFADDRBYTES_OFFSET, CyMemSmifSlave.DeviceConfigStruct.NUMOFADDRBYTES_SIZE, dataIn, out inData);
                if (SUCCEEDED(rslt))
                {
                    deviceConfig.NumOfAddrBytes = inData;
                }
                else
                {
                    deviceConfig.HasMinorErrors = true;
                }

                rslt = GetWordFromArr(CyMemSmifSlave.DeviceConfigStruct.READCMD_OFFSET, CyMemSmifSlave.DeviceConfigStruct.READCMD_SIZE, dataIn, out inData);
                if (SUCCEEDED(rslt))
                {
                    deviceConfig.ReadCmd = inData;
                }
                else
                {
                    deviceConfig.HasMinorErrors = true;
                }

                rslt = GetWordFromArr(CyMemSmifSlave.DeviceConfigStruct.WRITEENCMD_OFFSET, CyMemSmifSlave.DeviceConfigStruct.WRITEENCMD_SIZE, dataIn, out inData);
                if (SUCCEEDED(rslt))
                {
                    deviceConfig.WriteEnCmd = inData;
                }
                else
                {
                    deviceConfig.HasMinorErrors = true;
                }

                rslt = GetWordFromArr(CyMemSmifSlave.DeviceConfigStruct.WRITEDISCMD_OFFSET, CyMemSmifSlave.DeviceConfigStruct.WRITEDISCMD_SIZE, dataIn, out inData);
                if (SUCCEEDED(rslt))
                {
                    deviceConfig.WriteDisCmd = inData;
                }
                else
                {
                    deviceConfig.HasMinorErrors = true;
                }

                rslt = GetWordFromArr(CyMemSmifSlave.DeviceConfigStruct.ERASECMD_OFFSET, CyMemSmifSlave.DeviceConfigStruct.ERASECMD_SIZE, dataIn, out inData);
                if (SUCCEEDED(rslt))
                {
                    deviceConfig.EraseCmd = inData;
                }
                else
                {
                    deviceConfig.HasMinorErrors = true;
                }

                rslt = GetWordFromArr(CyMemSmifSlave.DeviceConfigStruct.CHIPERASECMD_OFFSET, CyMemSmifSlave.DeviceConfigStruct.CHIPERASECMD_SIZE, dataIn, out inData);
                if (SUCCEEDED(rslt))
                {
                    deviceConfig.ChipEraseCmd = inData;
                }
                else
                {
                    deviceConfig.HasMinorErrors = true;
                }

                rslt = GetWordFromArr(CyMemSmifSlave.DeviceConfigStruct.PROGRAMCMD_OFFSET, CyMemSmifSlave.DeviceConfigStruct.PROGRAMCMD_SIZE, dataIn, out inData);
                if (SUCCEEDED(rslt))
                {
                    deviceConfig.ProgramCmd = inData;
                }
                else
                {
                    deviceConfig.HasMinorErrors = true;
                }

                rslt = GetWordFromArr(CyMemSmifSlave.DeviceConfigStruct.READSTSREGWIPCMD_OFFSET, CyMemSmifSlave.DeviceConfigStruct.READSTSREGWIPCMD_SIZE, dataIn, out inData);
                if (SUCCEEDED(rslt))
                {
                    deviceConfig.ReadStsRegWipCmd = inData;
                }
                else
                {
                    deviceConfig.HasMinorErrors = true;
                }

                rslt = GetWordFromArr(CyMemSmifSlave.DeviceConfigStruct.READSTSREGQECMD_OFFSET, CyMemSmifSlave.DeviceConfigStruct.READSTSREGQECMD_SIZE, dataIn, out inData);
                if (SUCCEEDED(rslt))
                {
                    deviceConfig.ReadStsRegQeCmd = inData;
                }
                else
                {
                    deviceConfig.HasMinorErrors = true;
                }

                rslt = GetWordFromArr(CyMemSmifSlave.DeviceConfigStruct.WRITESTSREGQECMD_OFFSET, CyMemSmifSlave.DeviceConfigStruct.WRITESTSREGQECMD_SIZE, dataIn, out inData);
                if (SUCCEEDED(rslt))
                {
                    deviceConfig.WriteStsRegQeCmd = inData;
                }
                else
                {
                    deviceConfig.HasMinorErrors = true;
                }

                rslt = GetWordFromArr(CyMemSmifSlave.DeviceConfigStruct.READSFDPCMD_OFFSET, CyMemSmifSlave.DeviceConfigStruct.READSFDPCMD_SIZE, dataIn, out inData);
                if (SUCCEEDED(rslt))
                {
                    deviceConfig.ReadSfdpCmd = inData;
                }
                else
                {
                    deviceConfig.HasMinorErrors = true;
                }

                rslt = GetWordFromArr(CyMemSmifSlave.DeviceConfigStruct.STSREGBUSYMASK_OFFSET, CyMemSmifSlave.DeviceConfigStruct.STSREGBUSYMASK_SIZE, dataIn, out inData);
                if (SUCCEEDED(rslt))
                {
                    deviceConfig.StsRegBusyMask = inData;
                }
                else
                {
                    deviceConfig.HasMinorErrors = true;
                }

                rslt = GetWordFromArr(CyMemSmifSlave.DeviceConfigStruct.STSREGQUADENABLEMASK_OFFSET, CyMemSmifSlave.DeviceConfigStruct.STSREGQUADENABLEMASK_SIZE, dataIn, out inData);
                if (SUCCEEDED(rslt))
                {
                    deviceConfig.StsRegQuadEnableMask = inData;
                }
                else
                {
                    deviceConfig.HasMinorErrors = true;
                }
            }
            // Only the status of the last field decoded, the quad-enable mask, reaches the caller,
            // which marks the slave HasMajorErrors if it fails. Failures in earlier fields show
            // only in this struct's flags.
            return rslt;
        }
        
        #endregion

    }
}
