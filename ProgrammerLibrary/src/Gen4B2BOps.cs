/*
 * Drives a target made of two PSoC4 chips, master and slave, that share one hex image. The master
 * owns the first flashSize bytes and chip-level protection byte 0; the slave owns the next
 * flashSize bytes and byte 1. Each public operation first checks the programmer and hex type and
 * hands the single-chip cases to PSoC4Ops. Otherwise it identifies the per-chip size, runs a
 * private per-half routine on the master, runs the same routine on the slave, and merges the
 * counts or checksums. Each per-half routine selects its chip with SwitchToMaster or SwitchToSlave
 * first, because the pp device calls that follow go to whichever chip was selected last.
 */
using System;
using System.IO;

namespace ProgrammerLibrary
{
    /// <summary>
    /// Keeps the inherited single-chip behaviour for plain cases and overrides each flash operation
    /// with a two-pass master/slave version. The pp wrapper, m_lastError and the logging helpers
    /// are not declared here and come from the base classes.
    /// </summary>
    internal class Gen4B2BOps : PSoC4Ops
    {
        /// <summary>
        /// Alias of the base S_OK returned on success; results of pp calls are tested with
        /// SUCCEEDED rather than compared with it.
        /// </summary>
        private const int CYRET_SUCCESS = S_OK;
        private const int SFLASH_CPUSS_PROTECTION = 0x0FFFF07C;
        /// <summary>
        /// Values of a chip-level protection byte as read from a chip or from the hex file.
        /// Get_Transition_Mode compares whole bytes against them, while Gen4B2B_IsChipNotProtected
        /// and PrintChipLevelProtection test single bits.
        /// </summary>
        private const int CHIP_PROT_VIRGIN = 0;
        private const int CHIP_PROT_OPEN = 1;
        private const int CHIP_PROT_PROTECTED = 2;
        private const int CHIP_PROT_KILL = 4;
        /// <summary>
        /// Low-nibble mask: it selects the two revision nibbles of the ID in GetSiliconIdMsg and
        /// the mode bits in PrintChipLevelProtection.
        /// </summary>
        private const int CHIP_PROT_MASK = 0x0F;

        /// <summary>
        /// Combined flash image of both chips, filled by ReadFlashArrays: master bytes in the first
        /// half, slave bytes in the second. It is allocated only on the master pass, so a slave
        /// pass relies on a master read having run before it.
        /// </summary>
        private byte[] m_baFlashImage_B2B;
        /// <summary>
        /// Row-protection bits of both chips laid out the same way: the master's bytes, then the
        /// slave's.
        /// </summary>
        private byte[] m_baFlashProtection_B2B;
        /// <summary>
        /// Chip-level protection bytes of both chips, master first; PrintChipLevelProtection shows
        /// only element 0.
        /// </summary>
        private byte[] m_baChipLevelProtection_B2B;


        /// <summary>
        /// Selects which chip a per-half routine works on. With it comes which half of the hex
        /// image, which slice of hex protection and which chip-level byte is used.
        /// </summary>
        private enum M0S8_Silicon_Mode
        {
            MASTER = 0,
            SLAVE = 1
        }

        /// <summary>
        /// Outcome of comparing the chip's current protection mode with the mode the hex file asks
        /// for. Program refuses WRONG_TRANSITION and OPEN_VIRGIN, and for VIRGIN_OPEN it skips
        /// reading the protection back after writing it.
        /// </summary>
        private enum M0S8_Transition_Mode
        {
            STANDARD = 0,
            VIRGIN_OPEN = 1,
            OPEN_VIRGIN = 2,
            WRONG_TRANSITION = 3
        }

        /// <summary>
        /// Turns a protection value into the label used in the transition error message; any value
        /// other than the four constants, such as 3, gives UNKNOWN.
        /// </summary>
        private string GetChipProtString(int chipProtMode)
        {
            string strOut;
            switch (chipProtMode)
            {
                case CHIP_PROT_VIRGIN:
                    strOut = "VIRGIN";
                    break;
                case CHIP_PROT_OPEN:
                    strOut = "OPEN";
                    break;
                case CHIP_PROT_PROTECTED:
                    strOut = "PROT";
                    break;
                case CHIP_PROT_KILL:
                    strOut = "KILL";
                    break;
                default:
                    strOut = "UNKNOWN";
                    break;
            }

            return strOut;
        }

        /// <summary>
        /// Builds the ID summary from four bytes returned by GetChipID. Bytes 0 and 1 form the
        /// 16-bit silicon ID, byte 3 is printed as the family, and the two nibbles of byte 2 become
        /// letters. It always reports success, errMsg is empty and doShortMsg plays no part.
        /// </summary>
        protected override int GetSiliconIdMsg(out string idMsg, out string errMsg, bool doShortMsg = false)
        {
            byte[] id = GetChipID();

            // Big-endian join of the first two bytes: 0x12 then 0x34 gives 0x1234, printed as
            // 1234.
            UInt16 UID = (UInt16)((id[0] << 8) + id[1]);
            // Adding a nibble to '@' maps 1 to 'A', 2 to 'B' and 0 to '@'. For byte 2 = 0x21, REV
            // is 'B' and FAB is 'A', and they are printed side by side as BA.
            char REV = (char)('@' + ((id[2] >> 4) & CHIP_PROT_MASK));
            char FAB = (char)('@' + (id[2] & CHIP_PROT_MASK));

            idMsg = "Silicon: " + UID.ToString("X4") +
                                    ", Family: " + id[3].ToString("X2") +
                                    ", Major/Minor Rev: " + REV +
                                                            FAB;

            errMsg = String.Empty;
            return CYRET_SUCCESS;
        }

        /// <summary>
        /// Reads the protection of the currently selected chip. It returns -1 when bit 1
        /// (CHIP_PROT_PROTECTED) of its chip-level byte is set, or when the read itself fails, and
        /// m_lastError tells which. Callers treat -1 as a protected chip and stop working on it.
        /// </summary>
        private int Gen4B2B_IsChipNotProtected()
        {
            long error;
            object rowBytes, chipProtBytes;

            error = pp.PSoC4_ReadProtection(out rowBytes, out chipProtBytes, out m_lastError);
            if (!SUCCEEDED(error))
            {
                return -1;
            }

            // Only the first chip-level byte is examined; a value such as 3 also has bit 1 set and
            // counts as protected.
            byte[] chipProtData = chipProtBytes as byte[];

            if ((chipProtData[0] & CHIP_PROT_PROTECTED) == CHIP_PROT_PROTECTED)
            {
                m_lastError = "Chip is in PROTECTED mode. Any access to Flash is suppressed.";
                return -1;
            }


            return CYRET_SUCCESS;
        }

        /// <summary>
        /// Decides whether the selected chip's present protection mode may be moved to the mode
        /// stored in the hex file for this half. The target comes from HEX_ReadChipProtection and
        /// the present mode from PSoC4_ReadProtection. A forbidden move is reported through flow
        /// and m_lastError, not through the return value, which is the status of the last read.
        /// </summary>
        private int Get_Transition_Mode(M0S8_Silicon_Mode mode, out M0S8_Transition_Mode flow)
        {
            // Set first so that the early returns on failed reads leave flow at WRONG_TRANSITION.
            flow = M0S8_Transition_Mode.WRONG_TRANSITION;


            int retVal;
            object SRS_Data;
            retVal = pp.HEX_ReadChipProtection(out SRS_Data, out m_lastError);
            if (!SUCCEEDED(retVal))
            {
                return retVal;
            }

            // The target mode comes from the hex file's chip-level byte of the half being
            // programmed: index 0 is the master and index 1 is the slave.
            byte tFlashSecRomStat = (SRS_Data as byte[])[mode == M0S8_Silicon_Mode.SLAVE ? 1 : 0];

            object rowBytes, chipProtBytes;
            retVal = pp.PSoC4_ReadProtection(out rowBytes, out chipProtBytes, out m_lastError);
            if (!SUCCEEDED(retVal))
            {
                return retVal;
            }

            byte[] chipProtData = chipProtBytes as byte[];
            byte tFlashProt = chipProtData[0];

            // Allowed moves, present mode to hex mode. VIRGIN to OPEN gives VIRGIN_OPEN, OPEN to
            // VIRGIN gives OPEN_VIRGIN, and OPEN or PROTECTED to OPEN or PROTECTED gives STANDARD.
            // Every other pair is WRONG_TRANSITION, including VIRGIN to VIRGIN, any KILL value and
            // any byte with other bits set.
            switch (tFlashProt)
            {
                case CHIP_PROT_VIRGIN:
                    if (tFlashSecRomStat == CHIP_PROT_OPEN)
                    {
                        flow = M0S8_Transition_Mode.VIRGIN_OPEN;
                    }
                    else
                    {
                        flow = M0S8_Transition_Mode.WRONG_TRANSITION;
                    }
                    break;
                case CHIP_PROT_OPEN:
                    if (tFlashSecRomStat == CHIP_PROT_VIRGIN)
                    {
                        flow = M0S8_Transition_Mode.OPEN_VIRGIN;
                    }
                    else if ((tFlashSecRomStat == CHIP_PROT_OPEN) ||
                        (tFlashSecRomStat == CHIP_PROT_PROTECTED))
                    {
                        flow = M0S8_Transition_Mode.STANDARD;
                    }
                    else
                    {
                        flow = M0S8_Transition_Mode.WRONG_TRANSITION;
                    }
                    break;
                case CHIP_PROT_PROTECTED:
                    if ((tFlashSecRomStat == CHIP_PROT_OPEN) ||
                        (tFlashSecRomStat == CHIP_PROT_PROTECTED))
                    {
                        flow = M0S8_Transition_Mode.STANDARD;
                    }
                    else
                    {
                        flow = M0S8_Transition_Mode.WRONG_TRANSITION;
                    }
                    break;
                default:
                    flow = M0S8_Transition_Mode.WRONG_TRANSITION;
                    break;
            }

            // The message names both modes: a chip in OPEN with a hex byte of 4 gives "Transition
            // from OPEN to KILL ...". Program logs this text before it stops.
            if (flow == M0S8_Transition_Mode.WRONG_TRANSITION)
            {
                m_lastError = "Transition from " + GetChipProtString(tFlashProt) + " to " +
                GetChipProtString(tFlashSecRomStat) + " is not allowed! Please, update Hex-file!";
            }

            return retVal;
        }


        /// <summary>
        /// Tests the protection bit of one row. Bits are packed eight rows to a byte, lowest bit
        /// first, so row 10 is byte 1, bit 2. The index must lie within the array's bit count.
        /// </summary>
        private bool IsBlkProtected(byte[] protectionData, int blockIndex)
        {
            int byteArrIndex = blockIndex / 8;
            int bitIndex = blockIndex % 8;
            int byteVal = ((protectionData[byteArrIndex]) >> bitIndex);

            return ((byteVal & 0x01) != 0);
        }


        /// <summary>
        /// Formats a row-protection array as log lines. Each line covers two bytes, that is sixteen
        /// rows, printed lowest bit first as U for a clear bit and W for a set bit. Halving the
        /// length drops an odd last byte.
        /// </summary>
        private void PrintProtectInBuffer(byte[] protectionImage, int BlockSize, out string[][] rows)
        {
            string RowBuffer;
            int iPrintLimit = protectionImage.GetLength(0) / 2;
            int iC;

            rows = new string[iPrintLimit][];
            for (iC = 0; iC < iPrintLimit; iC++)
            {
                int B;
                int iIndex = iC * 2;
                RowBuffer = ((iIndex * 8 * BlockSize)).ToString("x5") + ":";
                byte iByteBuf;

                // banks
                for (int J = 0; J < 2; J++)
                {
                    iByteBuf = protectionImage[iIndex + J];
                    for (B = 0; B < 8; B++)
                    {
                        byte iProtReg = (byte)(iByteBuf & 1); // get value of last bit
                        // Add 'U' for cleared bits or 'W' for set bits
                        switch (iProtReg)
                        {
                            case 0:
                                RowBuffer += (" " + 'U');
                                break;
                            case 1:
                                RowBuffer += (" " + 'W');
                                break;
                            default:
                                RowBuffer += (" " + '?');
                                break; // Undefined
                        };
                        iByteBuf >>= 1; // shift buf to get next bit
                    }
                }
                // Each log row is a two-column pair with an empty first column, which is the shape
                // handed to AppendRangeToLog.
                rows[iC] = new string[2];
                rows[iC][0] = "";
                rows[iC][1] = RowBuffer;
            }
        }

        /// <summary>
        /// Checks that the loaded hex targets the active device. With m_iStrict at 0 it accepts
        /// without reading anything. Otherwise it compares the hex JTAG ID with each entry of
        /// m_ActiveDevice.sIDs, written as four space-separated two-digit upper-case hex bytes. A
        /// mismatch is logged and reported through result while the return value stays success, so
        /// callers must test result.
        /// </summary>
        private int CheckHexAndDeviceCompatibility(out bool result)
        {
            result = false;

            if (m_iStrict == 0)
            {
                result = true;
                return CYRET_SUCCESS;
            }

            // The bytes this returns are not kept; the call is made before the hex ID is read.
            GetChipID();

            int retVal;
            object loadedJtagId;
            retVal = pp.HEX_ReadJtagID(out loadedJtagId, out m_lastError);
            if (!SUCCEEDED(retVal))
            {
                return retVal;
            }

            byte[] HexID = loadedJtagId as byte[];

            result = false;

            for (int i = 0; i < this.m_ActiveDevice.sIDs.Length; i++)
            {
                string[] currentHexID = this.m_ActiveDevice.sIDs[i].Split(' ');
                // && binds tighter than ||, so a match is either hex bytes 0..3 equal to the entry
                // or, for a B2B hex only, hex bytes 4..7 equal to it. The first matching entry
                // ends the search. For the entry "0A 1B 2C 3D", byte 0 must format as "0A".
                if ((((HexID[0].ToString("X2") == currentHexID[0]) &&
                    (HexID[1].ToString("X2") == currentHexID[1])) &&
                    (HexID[2].ToString("X2") == currentHexID[2])) &&
                    (HexID[3].ToString("X2") == currentHexID[3]) ||

                    ((GetHexFileType() ==
                    PP_COM_Wrapper.enumHexFileType.ENUM_HEX_FILE_TYPE_PSOC4_B2B) &&
                    (HexID[4].ToString("X2") == currentHexID[0]) &&
                    (HexID[5].ToString("X2") == currentHexID[1]) &&
                    (HexID[6].ToString("X2") == currentHexID[2]) &&
                    (HexID[7].ToString("X2") == currentHexID[3])))
                {
                    result = true;
                    break;
                }
            }

            if (result == false)
            {
                m_lastError = "The hex file does not match with the acquired device, please check the device";
                AppendTextWithStyleToLog("ERROR! -->", m_lastError, false);
                return CYRET_SUCCESS;
            }

            return CYRET_SUCCESS;
        }


        /// <summary>
        /// Routes the programmer to the master connector, acquires the debug port and reads the
        /// silicon ID. If bit 0 of ID byte 1 is set, the SWD lines are taken to be swapped and the
        /// method returns -1; otherwise it returns the status of the ID read. Every master pass in
        /// this class starts here.
        /// </summary>
        private int SwitchToMaster()
        {
            int status = -1;
            status = pp.SetProtocolConnector((int)PP_COM_Wrapper.enumHeadIDWrapper.ENUM_CYHEADID_MASTER, out m_lastError);
            if (!SUCCEEDED(status))
            {
                return status;
            }

            status = pp.DAP_Acquire(out m_lastError);

            if (!SUCCEEDED(status))
            {
                return status;
            }

            object rowBytes;
            status = pp.PSoC4_GetSiliconID(out rowBytes, out m_lastError);

            byte[] siliconId = rowBytes as byte[];

            if (((siliconId[1] & 0x01) == 0x01))
            {
                m_lastError = "Incorrect connection of target to programmer. Please, swap the SWD1 and SWD2.";
                return -1;
            }

            return status;
        }

        /// <summary>
        /// Same as SwitchToMaster but for the slave connector, and without the wiring check on the
        /// silicon ID; it returns the acquire status.
        /// </summary>
        private int SwitchToSlave()
        {
            int status = -1;
            status = pp.SetProtocolConnector((int)PP_COM_Wrapper.enumHeadIDWrapper.ENUM_CYHEADID_SLAVE, out m_lastError);

            if (!SUCCEEDED(status))
            {
                return status;
            }

            status = pp.DAP_Acquire(out m_lastError);

            if (!SUCCEEDED(status))
            {
                return status;
            }

            return status;
        }

        /// <summary>
        /// Asks pp for the type of the hex file now loaded and discards the version and size. The
        /// query's status is not looked at, so a hex must be read in before this is called, as
        /// Verify, Program and Patch do.
        /// </summary>
        private PP_COM_Wrapper.enumHexFileType GetHexFileType()
        {
            string fwVersion = "";
            uint hexSize = 0;
            PP_COM_Wrapper.enumHexFileType fileType;

            this.pp.HEX_FileVersion(out fileType, out hexSize, out fwVersion);


            return fileType;
        }

        /// <summary>
        /// True only when the programmer version string starts with the prefix tested below. A
        /// failed version query gives false, so that programmer then takes the two-chip paths of
        /// CheckSum, Read, EraseAll and EraseBlock.
        /// </summary>
        private bool IsProgrammerMP3()
        {

            string reply = "";
            string sError = "";
            int status = pp.GetProgrammerVersion(out reply, out sError);
            if (!SUCCEEDED(status))
            {
                return false;
            }

            if (reply.StartsWith("MiniProg3"))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// True only for the version prefix tested below; Verify, Program and Patch accept a B2B
        /// hex only with this programmer.
        /// </summary>
        private bool IsProgrammerTTBridge()
        {

            string reply = "";
            string sError = "";
            int status = pp.GetProgrammerVersion(out reply, out sError);
            if (!SUCCEEDED(status))
            {
                return false;
            }

            if (reply.StartsWith("TrueTouch Bridge"))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Adds the per-row checksums of the selected chip over flashSize / rowSize rows into a
        /// uint, which wraps modulo 2^32; callers keep only the low 16 bits. On a failed row it
        /// returns that status, with cs holding the partial sum.
        /// </summary>
        private int Gen4B2B_CheckSum_Internal(int flashSize, out uint cs)
        {
            int status = CYRET_SUCCESS;
            int checksum = 0;
            cs = 0;

            int totalRows = 0;

            status = Gen4B2B_GetTotalFlashRowsCount(flashSize, out totalRows);
            if (!SUCCEEDED(status))
            {
                return status;
            }

            for (int i = 0; i < totalRows; i++)
            {
                status = pp.PSoC4_CheckSum(i, out checksum, out m_lastError);
                if (!SUCCEEDED(status))
                {
                    return status;
                }
                cs += (uint)checksum;
            }
            return status;
        }

        /// <summary>
        /// Checksums the master and then the slave, keeps 16 bits of each and adds them with 16-bit
        /// wrap, stores the sum in m_usChecksum and compares it with the checksum in the hex file.
        /// Only a match returns without the final error line. A mismatch returns -1, a hex that
        /// cannot be loaded keeps that load's failing status, and any thrown step returns -1 with
        /// FormatErrorMsg.
        /// </summary>
        private int Gen4B2B_CheckSum(int flashSize)
        {
            int status = -1;
            string strErrMessage = "";

            try
            {

                // flashSize is per chip, so the device total is twice it.
                AppendTextWithStyleToLog("", "Attempt Checksum for " + (2 * flashSize) + " bytes device", false);


                // switching to master chip
                status = SwitchToMaster();
                if (!SUCCEEDED(status))
                {
                    // These bare exceptions only jump to the catch, which logs FormatErrorMsg and
                    // returns -1.
                    throw new Exception();
                }

                uint checksum_Master;

                // 0..64 K
                status = Gen4B2B_CheckSum_Internal(flashSize, out checksum_Master);
                if (!SUCCEEDED(status))
                {
                    throw new Exception();
                }
                checksum_Master &= 0xFFFF;

                AppendTextWithStyleToLog("", "Checksum of 0..64K PSoC Flash is 0x" + checksum_Master.ToString("X04"), false);


                // switching to the SLAVE
                status = SwitchToSlave();
                if (!SUCCEEDED(status))
                {
                    throw new Exception();
                }
                uint checksum_Slave;


                // 64 K..128 K
                status = Gen4B2B_CheckSum_Internal(flashSize, out checksum_Slave);
                if (!SUCCEEDED(status))
                {
                    throw new Exception();
                }
                checksum_Slave &= 0xFFFF;
                AppendTextWithStyleToLog("", "Checksum of 64..128K PSoC Flash is 0x" + checksum_Slave.ToString("X04"), false);
                // The halves combine with 16-bit wrap: 0xFFF0 + 0x0020 = 0x10010, kept as 0x0010.
                UInt32 ulCS = checksum_Master + checksum_Slave;
                UInt32 deviceChecksum = ulCS & 0xFFFF;


                m_usChecksum = (ushort)deviceChecksum;
                // reading checksum from hex file
                int imageSize;
                // The hex file is read again here so that its stored checksum can be compared with
                // the device sum.
                status = pp.HEX_ReadFile(m_sHexFile, out imageSize, out m_lastError);
                if (SUCCEEDED(status))
                {
                    short hexCheksum;
                    pp.HEX_ReadChecksum(out hexCheksum, out m_lastError);
                    UInt16 HexChecksum = (ushort)hexCheksum;

                    strErrMessage = "Checksum of HEX File is 0x" + HexChecksum.ToString("X04");
                    AppendTextWithStyleToLog("", strErrMessage, false);

                    strErrMessage = "Checksum of PSoC Flash is 0x" + deviceChecksum.ToString("X04");
                    AppendTextWithStyleToLog("", strErrMessage, false);

                    // comparing hex calculated checksum vs hex file checksum
                    if (deviceChecksum == HexChecksum)
                    {
                        strErrMessage = "Matches HEX file";
                        AppendTextWithStyleToLog("", strErrMessage, false);
                        // Returns early so that the success path skips the error line logged at
                        // the end.
                        return status;
                    }
                    else
                    {
                        strErrMessage = "Mismatches with HEX file";
                        status = -1;
                    }
                }
                else
                {
                    // The failing load status is kept, and the message is set to the device
                    // checksum, which the closing line then logs as an error.
                    strErrMessage = "Hex file not loaded!";
                    AppendTextWithStyleToLog("", strErrMessage, false);
                    strErrMessage = "Checksum of PSoC Flash is 0x" + deviceChecksum.ToString("X04");
                }

            }
            catch
            {
                strErrMessage = FormatErrorMsg();
                status = -1;
            }


            AppendTextWithStyleToLog("ERROR! --->", strErrMessage, false, LogRowType.Error);
            return status;
        }

        /// <summary>
        /// When IsProgrammerMP3 holds, the base single-chip checksum is used. Otherwise the
        /// per-chip flash size from IdentifyChip drives the two-chip checksum.
        /// </summary>
        public override int CheckSum()
        {
            int status = CYRET_SUCCESS;
            if (IsProgrammerMP3())
            {
                status = base.CheckSum();
                return status;
            }

            int flashSize;
            status =
                IdentifyChip(ID_TYPE.SILICON_ID, out flashSize);
            if (!SUCCEEDED(status))
            {
                return status;
            }

            status = Gen4B2B_CheckSum(flashSize);

            return status;
        }

        /// <summary>
        /// Reads the selected chip's flash and protection into the per-chip m_baFlash* arrays, then
        /// copies them into the matching half of the *_B2B arrays. Rows whose protection bit is set
        /// are not read and stay zero. The master pass allocates the combined arrays at twice the
        /// per-chip lengths, and the slave pass writes at offsets equal to its own lengths. The
        /// master must therefore run first, and both chips must report arrays of the same length.
        /// </summary>
        private int ReadFlashArrays(int flashSize, M0S8_Silicon_Mode mode)
        {
            int status = CYRET_SUCCESS;
            m_baFlashImage = new byte[flashSize];

            object rowBytes, chipProtBytes;

            status = pp.PSoC4_ReadProtection(out rowBytes, out chipProtBytes, out m_lastError);
            if (!SUCCEEDED(status))
            {
                return status;
            }

            m_baFlashProtection = rowBytes as byte[];
            m_baChipLevelProtection = chipProtBytes as byte[];

            // Reading User's Flash Data
            object readRow;
            int flashRowSize = 0;
            int flashRows = 0;

            int rowsRead = 0;
            int currentProgress = 0;

            status = pp.PSoC4_GetFlashInfo(out flashRows, out flashRowSize, out m_lastError);
            if (!SUCCEEDED(status))
            {
                return status;
            }

            int rowIndex;
            byte[] readData;
            int offset;
            int i;
            int dataLength;

            // Each row is placed at rowSize * rowIndex, so with 128-byte rows row 3 lands at byte
            // 384. The loop ends at the last reported row or once flashSize bytes are covered,
            // whichever comes first.
            for (rowIndex = 0; rowIndex < flashRows; rowIndex++)
            {
                if (!IsBlkProtected(m_baFlashProtection, rowIndex))
                {
                    status = pp.PSoC4_ReadRow(rowIndex, out readRow, out m_lastError);
                    if (!SUCCEEDED(status))
                    {
                        return status;
                    }
                }
                else
                {
                    // A zero row stands in for a protected one, so the image keeps every row at
                    // its position.
                    readRow = new byte[flashRowSize];
                }


                readData = readRow as byte[];
                offset = flashRowSize * rowIndex;
                for (i = 0; i < readData.Length; i++)
                {
                    m_baFlashImage[offset + i] = readData[i];
                }

                rowsRead++;
                currentProgress += flashRowSize;

                // Progress runs over both chips: the master fills 0..flashSize of 2*flashSize, and
                // the slave fills flashSize..2*flashSize.
                if (mode == M0S8_Silicon_Mode.MASTER)
                    UpdateProgressBar(currentProgress, 2 * flashSize);
                else
                    UpdateProgressBar(currentProgress + flashSize, 2 * flashSize);

                if (currentProgress >= flashSize)
                {
                    break;
                }
            }

            // Here we save data to *_B2B arrays
            int bankShift = 0;
            int protBankShift = 0;
            int chipProtShift = 0;
            // The master pass creates the combined arrays; their second halves stay zero until the
            // slave pass fills them.
            if (mode == M0S8_Silicon_Mode.MASTER)
            {// Initialize arrays on Master-Run
                m_baFlashImage_B2B = new byte[2 * m_baFlashImage.Length];
                m_baFlashProtection_B2B = new byte[2 * m_baFlashProtection.Length];
                m_baChipLevelProtection_B2B = new byte[2 * m_baChipLevelProtection.Length];
            }
            else
            {// multy-bank read
                // The slave offsets are the lengths of the slave's own arrays. With flashSize
                // 65536, slave byte 0 lands at combined index 65536.
                bankShift = m_baFlashImage.Length;
                protBankShift = m_baFlashProtection.Length;
                chipProtShift = m_baChipLevelProtection.Length;
            }

            for (dataLength = 0; dataLength < m_baFlashImage.Length; dataLength++)
            {
                m_baFlashImage_B2B[dataLength + bankShift] = m_baFlashImage[dataLength];
            }

            for (dataLength = 0; dataLength < m_baFlashProtection.Length; dataLength++)
            {
                m_baFlashProtection_B2B[dataLength + protBankShift] = m_baFlashProtection[dataLength];
            }

            for (dataLength = 0; dataLength < m_baChipLevelProtection.Length; dataLength++)
            {
                m_baChipLevelProtection_B2B[dataLength + chipProtShift] = m_baChipLevelProtection[dataLength];
            }

            return status;
        }

        /// <summary>
        /// Formats a flash image as lines of 16 bytes, each led by a five-digit hex address; a line
        /// inside a row-protected block prints xx in place of each byte. Bytes after the last full
        /// 16-byte line are not printed. The block index runs over the whole buffer, so on the
        /// combined image it continues into the slave's protection bytes.
        /// </summary>
        private void PrintFlashInBuf(byte[] flashImage, byte[] protectionData, int BlockSize, out string[][] rows)
        {
            string RowBuffer;
            int iPrintLimit = flashImage.GetLength(0) / 16;
            int iC;

            bool isCurrentBlockForbiden;

            rows = new string[iPrintLimit][];
            for (iC = 0; iC < iPrintLimit; iC++)
            {
                int iIndex = 16 * iC;
                RowBuffer = iIndex.ToString("x5") + ":";

                // A line is judged only by the block of its first byte: with BlockSize 128, the
                // line at 0x80 belongs to block 1. All 16 bytes share that block whenever
                // BlockSize is a multiple of 16.
                int blockIndex = iIndex / BlockSize;
                isCurrentBlockForbiden = IsBlkProtected(protectionData, blockIndex);

                for (int B = 0; B < 16; B++)
                {
                    if (isCurrentBlockForbiden)
                    {
                        RowBuffer += " xx";
                        continue;
                    }
                    int iByteBuf = flashImage[iIndex + B];
                    RowBuffer += (" " + iByteBuf.ToString("x2"));
                }

                rows[iC] = new string[2];
                rows[iC][0] = "";
                rows[iC][1] = RowBuffer;
            }
        }

        /// <summary>
        /// Names the mode held in element 0 of the chip-level bytes, testing in order: low nibble
        /// zero is VIRGIN, then bit 0 is OPEN, then bit 1 is PROTECTED. A byte of 3 shows OPEN
        /// because bit 0 is tested first, and 4 shows UNKNOWN.
        /// </summary>
        private void PrintChipLevelProtection(byte[] chipLevelProtection, out string[][] rows)
        {
            rows = new string[1][];
            string mode;

            if ((chipLevelProtection[0] & CHIP_PROT_MASK) == CHIP_PROT_VIRGIN) // Virgin Mode
            {
                mode = "VIRGIN";
            }
            else if ((chipLevelProtection[0] & CHIP_PROT_OPEN) == CHIP_PROT_OPEN) // Open Mode
            {
                mode = "OPEN";
            }
            else if ((chipLevelProtection[0] & CHIP_PROT_PROTECTED) == CHIP_PROT_PROTECTED) // Protected
            {
                mode = "PROTECTED";
            }
            else
            {
                mode = "UNKNOWN";
            }

            rows[0] = new string[2];
            rows[0][0] = "";
            rows[0][1] = mode;
        }

        /// <summary>
        /// Logs the combined arrays left by Read: the protection map, then the flash dump, then the
        /// chip-level mode, each followed by its caption. The row size comes from the chip selected
        /// last, which is the slave after a full Read.
        /// </summary>
        private int PrintReadArrays()
        {
            int status = CYRET_SUCCESS;
            string[][] rows;

            int flashRows = 0;
            int flashRowSize = 0;

            status = pp.PSoC4_GetFlashInfo(out flashRows, out flashRowSize, out m_lastError);
            if (!SUCCEEDED(status))
            {
                return status;
            }

            PrintProtectInBuffer(m_baFlashProtection_B2B, flashRowSize, out rows);
            AppendRangeToLog(rows);
            AppendTextWithStyleToLog("", "", false);
            AppendTextWithStyleToLog("", "    --- Flash Security Data ---", false);

            AppendTextWithStyleToLog("", "", false);
            PrintFlashInBuf(m_baFlashImage_B2B, m_baFlashProtection_B2B, flashRowSize, out rows);
            AppendRangeToLog(rows);
            AppendTextWithStyleToLog("", "", false);
            AppendTextWithStyleToLog("", "    --- User's Flash Area ---", false);

            AppendTextWithStyleToLog("", "", false);
            PrintChipLevelProtection(m_baChipLevelProtection_B2B, out rows);
            AppendRangeToLog(rows);
            AppendTextWithStyleToLog("", "    --- Chip Level Protection ---", false);
            AppendTextWithStyleToLog("", "", false);

            return status;
        }

        /// <summary>
        /// Handles one half of Read: it selects the chip, stops if the chip is protected, and
        /// otherwise reads it through ReadFlashArrays. A protected chip is not an error here: it is
        /// logged, chipLevelProtect is set and success is returned, which makes Read() end quietly.
        /// Any other failure is logged with FormatErrorMsg and returns -1.
        /// </summary>
        private int Read(M0S8_Silicon_Mode mode, int flashSize, out bool chipLevelProtect)
        {
            int status = -1;
            string strErrMessage = "";
            chipLevelProtect = false;

            try
            {

                // switching to desired chip
                if (mode == M0S8_Silicon_Mode.MASTER)
                {
                    status = SwitchToMaster();
                    if (!SUCCEEDED(status))
                    {
                        throw new Exception();
                    }
                }
                else
                {
                    status = SwitchToSlave();
                    if (!SUCCEEDED(status))
                    {
                        throw new Exception();
                    }
                }

                // Check ChipLevelProtection
                status = Gen4B2B_IsChipNotProtected();
                if (!SUCCEEDED(status))
                {
                    AppendTextWithStyleToLog("ERROR! --->", "Chip is in PROTECTED mode. Any access to Flash is suppressed.", false, LogRowType.Error);
                    chipLevelProtect = true;
                    return CYRET_SUCCESS;
                }


                if (mode == M0S8_Silicon_Mode.MASTER)
                {
                    // The size line is logged once, on the master pass, for both chips together.
                    AppendTextWithStyleToLog("", "Reading " + (2 * flashSize) + " bytes of FLASH", false);
                }

                status = ReadFlashArrays(flashSize, mode);
                if (!SUCCEEDED(status))
                {
                    throw new Exception();
                }

                return status;

            }
            catch
            {
                strErrMessage = FormatErrorMsg();
                status = -1;
                AppendTextWithStyleToLog("ERROR! --->", strErrMessage, false, LogRowType.Error);
            }


            return status;
        }

    /// <summary>
    /// ReadToHex of PSoC4Ops, with Read told to dump both halves into the hex buffer.
    /// </summary>
    public override int ReadToHex()
    {
        // The flag makes Read() log through PrintReadFlash_Del instead of PrintReadArrays. The
        // finally block clears it even if the base call throws, so later plain reads log normally.
        m_bReadToHexOperation = true;
        try
        {
            return base.ReadToHex();
        }
        finally
        {
            m_bReadToHexOperation = false;
        }
    }

    /// <summary>
    /// Reads both chips into one image; when IsProgrammerMP3 holds, the base Read is used instead.
    /// A failed chip identification throws rather than returning a status. The slave pass runs only
    /// after a successful, unprotected master pass, and a protected chip on either pass returns
    /// success without printing anything.
    /// </summary>
    public override int Read()
    {
        int status = -1;
        int flashSize = 0;
        bool chipLevelProtect = false;
        if (IsProgrammerMP3())
        {
            status = base.Read();
            return status;
        }

        status = IdentifyChip(ID_TYPE.SILICON_ID, out flashSize);
        if (!SUCCEEDED(status))
        {
            throw new Exception();
        }

        status = Read(M0S8_Silicon_Mode.MASTER, flashSize, out chipLevelProtect);
        if (!SUCCEEDED(status))
        {
            return status;
        }
        if (chipLevelProtect)
            return status;

        status = Read(M0S8_Silicon_Mode.SLAVE, flashSize, out chipLevelProtect);
        if (chipLevelProtect)
            return status;
        // Printing happens only when both halves were read. After a failed slave pass, the
        // m_baFlash* fields are left as the slave's own read set them.
        if (SUCCEEDED(status))
        {
            // The read result of both halves is the combined image, for the library's caller
            // and for the hex dump of ReadToHex.
            m_baFlashImage = m_baFlashImage_B2B;
            m_baFlashProtection = m_baFlashProtection_B2B;
            m_baChipLevelProtection = m_baChipLevelProtection_B2B;
            if (m_bReadToHexOperation)
                PrintReadFlash_Del();
            else
                PrintReadArrays();
        }

        return status;
    }

    /// <summary>
    /// Compares each unprotected row of the selected chip with its half of the hex image and counts
    /// protected, matching and differing rows. firstFailedBlock is a row index over both chips,
    /// with slave rows offset by the row count, so slave row 3 of 512 reports 515. The loop stops
    /// once the bank size from GetFlashSize_via_SiliconID is covered.
    /// </summary>
    private int Gen4B2B_VerifyInternal(M0S8_Silicon_Mode mode, out int protectedBlocks, out int verifiedBlocks, out int failedBlocks, out int firstFailedBlock)
    {
        int status = CYRET_SUCCESS;
        int flashRows = 0;
        int flashRowSize = 0;

        protectedBlocks = verifiedBlocks = failedBlocks = firstFailedBlock = 0;

        status = pp.PSoC4_GetFlashInfo(out flashRows, out flashRowSize, out m_lastError);
        if (!SUCCEEDED(status))
        {
            return status;
        }

        int rowIndex = 0;
        int bankSize;
        int currentProgress = 0;
        bool isBreak = false;
        bool sizeFlag;
        int verifiedResult;
        int totalSizeToVerify;

        // Only bankSize from this call is used, for the stop test and for progress; its status is
        // overwritten by the next call.
        status = GetFlashSize_via_SiliconID(out bankSize, out sizeFlag);

        // Read flash (row) protection
        object rowBytes, chipProtBytes;
        status = pp.PSoC4_ReadProtection(out rowBytes, out chipProtBytes, out m_lastError);
        if (!SUCCEEDED(status))
        {
            return status;
        }

        byte[] flashProtection = rowBytes as byte[];

        // guide through the blocks!
        for (rowIndex = 0; rowIndex < flashRows; rowIndex++)
        {
            if (!IsBlkProtected(flashProtection, rowIndex))
            {
                verifiedResult = 1;
                status = Gen4B2B_VerifyRowFromHex(rowIndex, mode, out verifiedResult, out m_lastError);
                if (!SUCCEEDED(status))
                {
                    return status;
                }
                if (verifiedResult == 0)
                {
                    failedBlocks++;
                    if (failedBlocks == 1)
                    {
                        if (mode == M0S8_Silicon_Mode.MASTER)
                            firstFailedBlock = rowIndex;
                        else
                            firstFailedBlock = flashRows + rowIndex;
                    }
                }
                else
                {
                    verifiedBlocks++;
                }
            }
            else
            {
                protectedBlocks++;
            }

            currentProgress += flashRowSize;
            // Progress spans both chips, twice the bank size, with the slave pass shifted by one
            // bank.
            totalSizeToVerify = 2 * bankSize;

            if (mode == M0S8_Silicon_Mode.MASTER)
                UpdateProgressBar(currentProgress, totalSizeToVerify);
            else
                UpdateProgressBar(currentProgress + bankSize, totalSizeToVerify);

            if (currentProgress >= bankSize)
            {
                isBreak = true;
                break;
            }

            if (isBreak)
            {
                break;
            }
        }

        return status;
    }

    /// <summary>
    /// Handles one half of Verify: it selects the chip, skips a protected chip by setting
    /// verifiedChipLevelProt and returning success, checks the hex and device IDs, then compares
    /// the rows and the protection area. A protection mismatch is logged and returned in
    /// verifiedFlashProt while the status stays success. Only thrown failures return -1.
    /// </summary>
    private int Verify(M0S8_Silicon_Mode mode, int flashSize, ref int protected_Blocks, ref int verified_Blocks, ref int failed_Blocks, ref int first_Failed_Block, out bool verifiedFlashProt, out bool verifiedChipLevelProt)
    {
        int status = -1;
        string errMSG = "";
        verifiedFlashProt = false;
        verifiedChipLevelProt = false;

        try
        {
            if (mode == M0S8_Silicon_Mode.MASTER)
            {
                status = SwitchToMaster();
                if (!SUCCEEDED(status))
                {
                    throw new Exception();
                }
            }
            else
            {
                status = SwitchToSlave();
                if (!SUCCEEDED(status))
                {
                    throw new Exception();
                }
            }

            status = Gen4B2B_IsChipNotProtected();
            if (!SUCCEEDED(status))
            {
                AppendTextWithStyleToLog("ERROR! --->", "Chip is in PROTECTED mode. Any access to Flash is suppressed.", false, LogRowType.Error);
                verifiedChipLevelProt = true;
                return CYRET_SUCCESS;
            }

            bool isCompatible = true;
            status = CheckHexAndDeviceCompatibility(out isCompatible);
            if (!SUCCEEDED(status))
            {
                throw new Exception();
            }

            if (!isCompatible)
            {
                // This exception carries no text of its own; the ID mismatch was already logged by
                // CheckHexAndDeviceCompatibility, and the catch adds FormatErrorMsg.
                throw new ApplicationException();
            }

            if (mode == M0S8_Silicon_Mode.MASTER)
            {
                AppendTextWithStyleToLog("", "Verifying " + (2 * flashSize) + " bytes of FLASH", false);
            }

            // The ref counters are passed on as out arguments, so the callee resets them to zero
            // before counting.
            status = Gen4B2B_VerifyInternal(mode, out protected_Blocks, out verified_Blocks, out failed_Blocks, out first_Failed_Block);
            if (!SUCCEEDED(status))
            {
                throw new Exception();
            }

            // Verifying the protected region of the flash image
            status = Gen4B2B_VerifyProtect(flashSize, mode, out verifiedFlashProt, out m_lastError);
            if (!SUCCEEDED(status))
            {
                throw new Exception();
            }

            if (!verifiedFlashProt)
            {
                if (mode == M0S8_Silicon_Mode.MASTER)
                {
                    AppendTextWithStyleToLog("ERROR! --->", "Protection Area of 0..64K Flash is not Verified", false, LogRowType.Error);
                }
                else
                {
                    AppendTextWithStyleToLog("ERROR! --->", "Protection Area of 64..128K Flash is not Verified", false, LogRowType.Error);
                }
            }
        }
        catch
        {
            errMSG = FormatErrorMsg();
            status = -1;
            AppendTextWithStyleToLog("ERROR! -->", errMSG, false, LogRowType.Error);
        }

        return status;
    }

    /// <summary>
    /// Verifies both chips. The hex is loaded first because GetHexFileType reports on the loaded
    /// file. A plain PSoC4 hex with either supported programmer goes to the base Verify, and any
    /// other combination must be a B2B hex on the bridge programmer or it is refused. The slave is
    /// checked only after the master pass succeeded and was not protected; the per-chip counts are
    /// then added up and logged.
    /// </summary>
    public override int Verify()
    {
        int status = -1;
        int protectedBlocks = 0;
        int verifiedBlocks = 0;
        int failedBlocks = 0;
        int firstFailedBlock = 0;
        bool verifiedFlashProtection;
        bool verifiedChipLevelProtection;

        int imageSize;
        status = pp.HEX_ReadFile(m_sHexFile, out imageSize, out m_lastError);
        if (!SUCCEEDED(status))
        {
            AppendTextWithStyleToLog("ERROR! --->", FormatErrorMsg(), false, LogRowType.Error);
            return -1;
        }

        if (GetHexFileType() ==
                PP_COM_Wrapper.enumHexFileType.ENUM_HEX_FILE_TYPE_PSOC4 &&
                (IsProgrammerMP3() || IsProgrammerTTBridge()))
        {
            status = base.Verify();
            return status;
        }

        if (GetHexFileType() != PP_COM_Wrapper.enumHexFileType.ENUM_HEX_FILE_TYPE_PSOC4_B2B ||
            !IsProgrammerTTBridge())
        {
            m_lastError = "The hex file isn't compatible with this Programmer";
            AppendTextWithStyleToLog("ERROR! --->", FormatErrorMsg(), false, LogRowType.Error);
            return -1;
        }


        int flashSize = 0;
        status = IdentifyChip(ID_TYPE.SILICON_ID, out flashSize);
        if (!SUCCEEDED(status))
        {
            throw new Exception();
        }

        // verifying on master chip
        status = Verify(M0S8_Silicon_Mode.MASTER, flashSize, ref protectedBlocks, ref verifiedBlocks, ref failedBlocks, ref firstFailedBlock, out verifiedFlashProtection, out verifiedChipLevelProtection);
        if (!SUCCEEDED(status))
        {
            return status;
        }
        if (verifiedChipLevelProtection)
        {
            return status;
        }

        // switching to the SLAVE
        int protected_Blocks_Slave = 0;
        int verified_Blocks_Slave = 0;
        int failed_Blocks_Slave = 0;
        int first_Failed_Block_Slave = 0;
        bool verifiedFlashProtection_Slave;
        bool verifiedChipLevelProtection_Slave;

        // verifyign on slave chip
        status = Verify(M0S8_Silicon_Mode.SLAVE, flashSize, ref protected_Blocks_Slave, ref verified_Blocks_Slave, ref failed_Blocks_Slave, ref first_Failed_Block_Slave, out verifiedFlashProtection_Slave, out verifiedChipLevelProtection_Slave);
        if (!SUCCEEDED(status))
        {
            return status;
        }
        if (verifiedChipLevelProtection_Slave)
        {
            return status;
        }

        // all bloks
        int total_All_Blocks = protectedBlocks + verifiedBlocks + failedBlocks + protected_Blocks_Slave + verified_Blocks_Slave + failed_Blocks_Slave;

        // protected blocks
        int total_Protected_Blocks = protectedBlocks + protected_Blocks_Slave;

        // failed
        int total_First_Failed_Block;

        // Master rows come first in row order, so the first failure overall is the master's when
        // it has any. Otherwise it is the slave's value, already offset past the master rows, or 0
        // when no row failed.
        if (failedBlocks > 0)
        {
            total_First_Failed_Block = firstFailedBlock;
        }
        else
        {
            total_First_Failed_Block = first_Failed_Block_Slave;
        }
        // failed blocks
        int total_Failed_Blocks = failedBlocks + failed_Blocks_Slave;
        // verified blocks
        int total_Verified_Blocks = verifiedBlocks + verified_Blocks_Slave;

        AppendTextWithStyleToLog("", " Total           : " + FormatNumber(total_All_Blocks, 4), false);
        AppendTextWithStyleToLog("", m_LogHeaderSeparatorSmall, false);
        AppendTextWithStyleToLog("", " Protected Blocks: " + FormatNumber(total_Protected_Blocks, 4), false);
        string strMessage = " Failed Blocks:    " + FormatNumber(total_Failed_Blocks, 4);
        if (total_Failed_Blocks > 0)
        {
            strMessage += "     First Failed Block: " + total_First_Failed_Block;
        }
        AppendTextWithStyleToLog("", strMessage, false);
        AppendTextWithStyleToLog("", " Verified  Blocks: " + FormatNumber(total_Verified_Blocks, 4), false);

        // Success needs both protection areas to match and no differing row; the row counts are
        // logged either way.
        if (verifiedFlashProtection &&
            verifiedFlashProtection_Slave &&
            (total_Failed_Blocks == 0))
        {
            AppendTextWithStyleToLog("", "Succeeded", false);
            status = CYRET_SUCCESS;
        }
        else
        {
            AppendTextWithStyleToLog("", "Failed", false, LogRowType.Error);
            status = -1;
        }

        return status;
    }

    /// <summary>
    /// Initialises the target through DAP_InitChip, then runs the full two-chip Program.
    /// </summary>
    public override int PSoC3_Program_Debugger()
    {
        int ret_code;
        ret_code = pp.DAP_InitChip(out m_lastError);
        if (!SUCCEEDED(ret_code))
        {
            return ret_code;
        }

        ret_code = Program();
        return ret_code;
    }

    /// <summary>
    /// Number of rows in one chip's share of the image, flashSize / rowSize: 65536 / 128 = 512. A
    /// remainder smaller than a row is dropped.
    /// </summary>
    private int Gen4B2B_GetTotalFlashRowsCount(int flashSize, out int totalRows)
    {
        totalRows = 0;
        int status, flashRows, flashRowSize;
        status = pp.PSoC4_GetFlashInfo(out flashRows, out flashRowSize, out m_lastError);
        if (!SUCCEEDED(status))
        {
            return status;
        }

        totalRows = flashSize / flashRowSize;
        return status;
    }

    /// <summary>
    /// Writes one device row from the hex image. For the slave, the hex is read at row rowNum +
    /// flashRows, so with 512 rows of 128 bytes, slave row 5 comes from byte 517 * 128 = 66176. The
    /// device itself is always written at its local rowNum.
    /// </summary>
    private int Gen4B2B_ProgramRowFromHex(int rowNum, M0S8_Silicon_Mode mode, out string strError)
    {
        int status = -1;
        int hexRowIndex = 0;
        object obj;
        byte[] rowData;
        int flashRows = 0;
        int flashRowSize = 0;

        status = pp.PSoC4_GetFlashInfo(out flashRows, out flashRowSize, out strError);
        if (!SUCCEEDED(status))
        {
            return status;
        }

        if (mode == M0S8_Silicon_Mode.SLAVE)
        {
            hexRowIndex = rowNum + flashRows;
        }
        else
        {
            hexRowIndex = rowNum;
        }

        // This row-count addressing gives the same offsets as the flashSize-based addresses in
        // IsNeededToProgramRow and Patch only when flashRows * rowSize equals flashSize.
        status = pp.HEX_ReadBlock((uint)(hexRowIndex * flashRowSize), flashRowSize, out obj, out strError);

        if (!SUCCEEDED(status))
        {
            return status;
        }

        rowData = obj as byte[];

        status = pp.PSoC4_ProgramRow(rowNum, rowData, out strError);

        return status;
    }

    /// <summary>
    /// Programs each row of the selected chip that IsNeededToProgramRow accepts and stops at the
    /// first row that fails to program. Progress is counted in rows over both chips: the master
    /// reports 1..totalRows and the slave totalRows+1..2*totalRows.
    /// </summary>
    private int Gen4B2B_ProgramFlash(int flashSize, M0S8_Silicon_Mode mode)
    {
        int status;
        int totalRows = 0;
        int rowsDone = 0;
        int progressMax = 0;
        int progressValue = 0;
        status = Gen4B2B_GetTotalFlashRowsCount(flashSize, out totalRows);
        if (!SUCCEEDED(status))
        {
            return status;
        }

        // Only the row size is used here; the row count comes from flashSize instead.
        int rowSize, dummy;
        status = pp.PSoC4_GetFlashInfo(out dummy, out rowSize, out m_lastError);
        if (!SUCCEEDED(status))
        {
            return status;
        }

        for (int i = 0; i < totalRows; i++)
        {
            // The byte address passed is this half's position in the hex image: the slave half
            // starts at flashSize.
            if (IsNeededToProgramRow(mode == M0S8_Silicon_Mode.SLAVE ? i * rowSize + flashSize : i * rowSize, rowSize))
            {
                status = Gen4B2B_ProgramRowFromHex(i, mode, out m_lastError);
                if (!SUCCEEDED(status))
                {
                    return status;
                }
            }

            rowsDone++;
            progressMax = 2 * totalRows;

            if (mode == M0S8_Silicon_Mode.MASTER)
            {
                progressValue = rowsDone;
            }
            else
            {
                progressValue = rowsDone + totalRows;
            }
            UpdateProgressBar(progressValue, progressMax);

            if (rowsDone >= totalRows)
            {
                return status;
            }
        }

        return status;
    }

    /// <summary>
    /// Compares one device row with the hex row found by the same addressing as
    /// Gen4B2B_ProgramRowFromHex. verResult becomes 0 at the first differing byte and stays 1 when
    /// all flashRowSize bytes match. The returned status is that of the device row read.
    /// </summary>
    private int Gen4B2B_VerifyRowFromHex(int rowNum, M0S8_Silicon_Mode mode, out int verResult, out string strError)
    {
        int status = -1;
        int hexRowIndex = 0;
        object obj, readRow;
        byte[] hexRow, flashRow;
        int flashRows = 0;
        int flashRowSize = 0;

        verResult = 1;
        status = pp.PSoC4_GetFlashInfo(out flashRows, out flashRowSize, out strError);
        if (!SUCCEEDED(status))
        {
            return status;
        }

        if (mode == M0S8_Silicon_Mode.SLAVE)
        {
            hexRowIndex = rowNum + flashRows;
        }
        else
        {
            hexRowIndex = rowNum;
        }

        status = pp.HEX_ReadBlock((uint)(hexRowIndex * flashRowSize), flashRowSize, out obj, out strError);
        if (!SUCCEEDED(status))
        {
            return status;
        }
        hexRow = obj as byte[];

        status = pp.PSoC4_ReadRow(rowNum, out readRow, out strError);
        flashRow = readRow as byte[];

        for (int i = 0; i < flashRowSize; i++)
        {
            if (flashRow[i] != hexRow[i])
            {
                verResult = 0;
                break;

            }
        }
        return status;
    }

    /// <summary>
    /// Verifies every row of the selected chip after programming and stops at the first mismatch,
    /// returning -1 with a message that names the chip-local row, for example "Verification failed
    /// on 7 row.". Progress is counted in rows, as in Gen4B2B_ProgramFlash.
    /// </summary>
    private int Gen4B2B_VerifyFlash(int flashSize, M0S8_Silicon_Mode mode)
    {
        int status;
        int totalRows = 0;
        int rowsDone = 0;
        int progressMax = 0;
        int progressValue = 0;
        status = Gen4B2B_GetTotalFlashRowsCount(flashSize, out totalRows);
        if (!SUCCEEDED(status))
        {
            return status;
        }

        for (int i = 0; i < totalRows; i++)
        {
            int verResult;
            status = Gen4B2B_VerifyRowFromHex(i, mode, out verResult, out m_lastError);
            if (!SUCCEEDED(status))
            {
                return status;
            }

            if (verResult == 0)
            {
                m_lastError = "Verification failed on " + i + " row.";
                return -1;
            }

            rowsDone++;
            progressMax = 2 * totalRows;

            if (mode == M0S8_Silicon_Mode.MASTER)
                progressValue = rowsDone;
            else
                progressValue = rowsDone + totalRows;

            UpdateProgressBar(progressValue, progressMax);
        }

        return status;
    }

    /// <summary>
    /// Decides whether a row gets written. Without partial programming every row does. With it, the
    /// row's bytes are read from the hex at address, and the row is written only if one of them is
    /// non-zero, so all-zero rows are skipped. If that hex read fails, the row is written anyway.
    /// </summary>
    private bool IsNeededToProgramRow(int address, int rowSize)
    {
        bool result = false;
        int retVal = -1;

        if (!m_bPartialProgram)
        {
            result = true;
        }
        else
        {
            object rowData;
            retVal = pp.HEX_ReadData(address, rowSize, out rowData, out m_lastError);

            if (!SUCCEEDED(retVal))
            {
                return true;
            }

            foreach (byte b in rowData as byte[])
            {
                if (b != 0)
                {
                    result = true;
                    break;
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Writes this half's protection from the hex file to the selected chip. protSize is one bit
    /// per row, for example 65536 / (128 * 8) = 64 bytes. The master takes hex protection bytes
    /// 0..protSize-1 and chip-level byte 0; the slave takes the next protSize bytes and chip-level
    /// byte 1.
    /// </summary>
    private int Gen4B2B_ProtectAll(int hexImageSize, M0S8_Silicon_Mode mode, out string strError)
    {
        int retVal = -1;
        int flashRows, flashRowSize;
        retVal = pp.PSoC4_GetFlashInfo(out flashRows, out flashRowSize, out strError);
        if (!SUCCEEDED(retVal))
        {
            return retVal;
        }

        int protSize = hexImageSize / (flashRowSize * 8);

        object protRead, chipProtRead;
        retVal = pp.HEX_ReadChipProtection(out chipProtRead, out strError);
        if (!SUCCEEDED(retVal))
        {
            return retVal;
        }

        byte[] protRow;
        byte[] chipProtData = chipProtRead as byte[];

        int rowStart;

        if (mode == M0S8_Silicon_Mode.MASTER)
            rowStart = 0;
        else
            rowStart = protSize;

        retVal = pp.HEX_ReadProtection(rowStart, protSize, out protRead, out strError);
        if (!SUCCEEDED(retVal))
        {
            return retVal;
        }

        protRow = protRead as byte[];
        byte[] chipProtToLoad = new byte[1];

        if (mode == M0S8_Silicon_Mode.MASTER)
            chipProtToLoad[0] = chipProtData[0];
        else
            chipProtToLoad[0] = chipProtData[1];

        retVal = pp.PSoC4_WriteProtection(protRow, chipProtToLoad, out strError);

        if (!SUCCEEDED(retVal))
        {
            return retVal;
        }

        return CYRET_SUCCESS;
    }

    /// <summary>
    /// Reads back the selected chip's protection and compares it with this half of the hex, sliced
    /// the same way as in Gen4B2B_ProtectAll. The chip-level byte is compared first, then the
    /// chip's row-protection array must hold at least protSize bytes, then each of those bytes must
    /// match. A mismatch sets strError and leaves verified false while the status stays success;
    /// only a failed call returns a failing status.
    /// </summary>
    private int Gen4B2B_VerifyProtect(int hexImageSize, M0S8_Silicon_Mode mode, out bool verified, out string strError)
    {
        int retVal = -1;

        verified = false;

        int flashRows, flashRowSize;
        retVal = pp.PSoC4_GetFlashInfo(out flashRows, out flashRowSize, out strError);
        if (!SUCCEEDED(retVal))
        {
            return retVal;
        }

        int protSize = hexImageSize / (flashRowSize * 8);

        object protRead, chipProtRead;
        retVal = pp.HEX_ReadChipProtection(out chipProtRead, out strError);
        if (!SUCCEEDED(retVal))
        {
            return retVal;
        }

        object rowBytes, chipProtBytes;
        byte[] protRow;
        byte[] chipProtData = chipProtRead as byte[];
        int rowStart;

        if (mode == M0S8_Silicon_Mode.MASTER)
            rowStart = 0;
        else
            rowStart = protSize;

        retVal = pp.HEX_ReadProtection(rowStart, protSize, out protRead, out strError);

        if (!SUCCEEDED(retVal))
        {
            return retVal;
        }

        protRow = protRead as byte[];
        byte[] chipProtToVerify = new byte[1];

        if (mode == M0S8_Silicon_Mode.MASTER)
            chipProtToVerify[0] = chipProtData[0];
        else
            chipProtToVerify[0] = chipProtData[1];

        retVal = pp.PSoC4_ReadProtection(out rowBytes, out chipProtBytes, out strError);
        if (!SUCCEEDED(retVal))
        {
            return retVal;
        }

        byte[] chipReadData = rowBytes as byte[];
        byte[] chipProtByte = chipProtBytes as byte[];
        if (chipProtToVerify[0] != chipProtByte[0])
        {
            strError = "Failed Verification of Chip Level Protection!";
            return retVal;
        }

        if (chipReadData.Length < protSize)
        {
            strError = "Size of protection row in chip doesn't match loaded hex-file";
            return retVal;
        }

        for (uint i = 0; i < protSize; i++)
        {
            if (chipReadData[i] != protRow[i])
            {
                strError = "Failed Verification of Protection Area!";
                return retVal;
            }
        }

        verified = true;

        return retVal;
    }

    /// <summary>
    /// Programs one chip in order: select, check IDs, check the protection transition, erase,
    /// program, optionally verify, write protection, then checksum. checkSum carries the master's
    /// 16-bit checksum change into the slave pass, where the two are added and compared with the
    /// hex checksum. ApplicationException marks a stop whose reason is already logged, any other
    /// exception is logged through FormatErrorMsg, and both return -1.
    /// </summary>
    private int Program(M0S8_Silicon_Mode mode, ref int checkSum, ref int flashSize)
    {
        int status = CYRET_SUCCESS;
        string strErrMessage = "";

        bool isVerifiedFlashProtection = false;

        try
        {
            // switching to desired chip
            if (mode == M0S8_Silicon_Mode.MASTER)
            {
                status = SwitchToMaster();
                if (!SUCCEEDED(status))
                {
                    throw new Exception();
                }
            }
            else
            {
                status = SwitchToSlave();
                if (!SUCCEEDED(status))
                {
                    throw new Exception();
                }
            }

            // Checking ids of the chip and loaded hex
            bool isCompatible = true;
            status = CheckHexAndDeviceCompatibility(out isCompatible);
            if (!SUCCEEDED(status))
            {
                throw new Exception();
            }

            if (!isCompatible)
            {
                throw new ApplicationException();
            }

            // decides is it possible to do the transition
            M0S8_Transition_Mode transition;
            status = Get_Transition_Mode(mode, out transition);
            if (!SUCCEEDED(status))
            {
                throw new Exception();
            }

            if (transition == M0S8_Transition_Mode.WRONG_TRANSITION)
            {
                AppendTextWithStyleToLog("", m_lastError, false, LogRowType.Error);
                throw new ApplicationException();
            }

            // OPEN_VIRGIN gets past the wrong-transition test above but is refused here with its
            // own message.
            if (transition == M0S8_Transition_Mode.OPEN_VIRGIN)
            {
                m_lastError = "Transition from OPEN to VIRGIN is not allowed. " +
                    "It will destroy the chip. Please contact Contoso if you need this specifically.";
                AppendTextWithStyleToLog("", m_lastError, false, LogRowType.Error);
                throw new ApplicationException();
            }

            // Erasure
            status = Gen4B2B_EraseAll_Internal();

            if (!SUCCEEDED(status))
            {
                throw new Exception();
            }
            if (mode == M0S8_Silicon_Mode.MASTER)
            {
                AppendTextWithStyleToLog("", "Erase of 0..64K Flash Succeeded", false, LogRowType.Error);
            }
            else
            {
                AppendTextWithStyleToLog("", "Erase of 64..128K Flash Succeeded", false, LogRowType.Error);
            }

            // read checksum
            int checksumAfterErase = 0;
            // The erased chip's checksum is kept so that the later checksum can be reduced to what
            // programming added: the value after programming minus this one. The erase above goes
            // through Gen4B2B_EraseAll_Internal, which opens a protected chip instead of erasing
            // it plainly.
            status = pp.PSoC4_CheckSum(CUST_CHECKSUM_READ_CHUNK, out checksumAfterErase, out m_lastError);

            if (!SUCCEEDED(status))
            {
                throw new Exception();
            }

            // Programming 
            if (mode == M0S8_Silicon_Mode.MASTER)
            {
                AppendTextWithStyleToLog("", "Programming of 0..64K Flash Starting...", false);
            }
            else
            {
                AppendTextWithStyleToLog("", "Programming of 64..128K Flash Starting...", false);
            }

            status = Gen4B2B_ProgramFlash(flashSize, mode);
            if (!SUCCEEDED(status))
            {
                throw new Exception();
            }

            if (mode == M0S8_Silicon_Mode.MASTER)
            {
                AppendTextWithStyleToLog("", "Programming of 0..64K Flash Succeeded", false);
            }
            else
            {
                AppendTextWithStyleToLog("", "Programming of 64..128K Flash Succeeded", false);
            }

            // Verification
            if (m_bVerification)
            {
                if (mode == M0S8_Silicon_Mode.MASTER)
                {
                    AppendTextWithStyleToLog("", "Verifying of 0..64K Flash Starting", false);
                }
                else
                {
                    AppendTextWithStyleToLog("", "Verifying of 64..128K Flash Starting", false);
                }

                status = Gen4B2B_VerifyFlash(flashSize, mode);
                if (!SUCCEEDED(status))
                {
                    throw new Exception();
                }

                if (mode == M0S8_Silicon_Mode.MASTER)
                {
                    AppendTextWithStyleToLog("", "Verifying of 0..64K Flash Succeeded", false);
                }
                else
                {
                    AppendTextWithStyleToLog("", "Verifying of 64..128K Flash Succeeded", false);
                }
            }

            // Doing protection
            if (mode == M0S8_Silicon_Mode.MASTER)
            {
                AppendTextWithStyleToLog("", "Doing Protect of 0..64K Flash", false);
            }
            else
            {
                AppendTextWithStyleToLog("", "Doing Protect of 64..128K Flash", false);
            }

            // Without chip lock, a STANDARD transition sets both chip-level bytes of the loaded
            // hex to OPEN, index 0 for the master and 1 for the slave, before Gen4B2B_ProtectAll
            // reads them. This runs on each pass and sets both entries each time.
            if (!m_bChipLockEnabled && (transition == M0S8_Transition_Mode.STANDARD))
            {
                byte[] chipDataToLoad = new byte[2] { CHIP_PROT_OPEN, CHIP_PROT_OPEN };
                status = pp.HEX_WriteChipProtection(chipDataToLoad, out m_lastError);
                if (!SUCCEEDED(status))
                {
                    throw new Exception();
                }
            }

            // writing protection array
            status = Gen4B2B_ProtectAll(flashSize, mode, out m_lastError);
            if (!SUCCEEDED(status))
            {
                throw new Exception();
            }
            // For VIRGIN_OPEN the read-back is skipped. Every other allowed transition must read
            // back equal to the hex, or the pass stops.
            if (transition != M0S8_Transition_Mode.VIRGIN_OPEN)
            {
                // verifing protection data
                status = Gen4B2B_VerifyProtect(flashSize, mode, out isVerifiedFlashProtection, out m_lastError);
                if (!SUCCEEDED(status))
                {
                    throw new Exception();
                }

                if (!isVerifiedFlashProtection)
                {
                    throw new ApplicationException();
                }
            }

            // After all mofifications it is time to do a Checksum

            int checkSumDestValue;
            UInt16 hexChecksum;

            if (mode == M0S8_Silicon_Mode.SLAVE)
            {
                AppendTextWithStyleToLog("", "Doing Checksum", false);
            }

            int checksumAfterProgram = 0;
            status = pp.PSoC4_CheckSum(CUST_CHECKSUM_READ_CHUNK, out checksumAfterProgram, out m_lastError);
            if (!SUCCEEDED(status))
            {
                throw new Exception();
            }

            // Worked example: an erased checksum of 0x0400 and a programmed checksum of 0x1634
            // give a change of 0x1234 for this chip.
            checkSumDestValue = checksumAfterProgram - checksumAfterErase;


            // On the slave pass the master's change is added and 16 bits are kept: master 0x1234
            // plus slave 0xF000 is 0x10234, compared as 0x0234 with the hex checksum.
            if (mode == M0S8_Silicon_Mode.SLAVE)
            {
                checkSumDestValue += checkSum;
                status = pp.ReadHexChecksum(out hexChecksum, out m_lastError);
                if (!SUCCEEDED(status))
                {
                    throw new Exception();
                }

                checkSumDestValue &= 0xFFFF;
                if (checkSumDestValue != hexChecksum)
                {
                    AppendTextWithStyleToLog("", HighlightFailure("Checksum Failed"), false, LogRowType.Error);

                    throw new ApplicationException();
                }
                AppendTextWithStyleToLog("", "Programming Succeeded", false);
            }

            // Hands this pass's 16-bit value back through checkSum; after the master pass it
            // becomes the input to the slave pass.
            checkSum = checkSumDestValue & 0xFFFF;

        }
        catch (System.ApplicationException)
        {
            // ApplicationException is caught before Exception, its base class, or this branch
            // would never be reached; its reason was already logged where it was thrown.
            status = -1;
            AppendTextWithStyleToLog("", "Programming Terminated", false, LogRowType.Error);
        }
        catch (System.Exception)
        {
            strErrMessage = FormatErrorMsg();
            status = -1;
            AppendTextWithStyleToLog("", strErrMessage, false, LogRowType.Error);
        }

        return status;
    }

    /// <summary>
    /// Programs both chips. It loads the hex with ReadHexFile, sends a plain PSoC4 hex with either
    /// supported programmer to the base Program, and refuses anything but a B2B hex on the bridge
    /// programmer. After identifying the per-chip size, it programs the master and then, only if
    /// that succeeded, the slave, passing the master's checksum on through checkSum.
    /// </summary>
    public override int Program()
    {

        int status = -1;
        int checkSum = 0;
        int flashSize = 0;

        int imageSize;
        status = pp.ReadHexFile(m_sHexFile, out imageSize, out m_lastError);
        if (!SUCCEEDED(status))
        {
            AppendTextWithStyleToLog("", FormatErrorMsg(), false, LogRowType.Error);
            return -1;
        }
        if (GetHexFileType() ==
                PP_COM_Wrapper.enumHexFileType.ENUM_HEX_FILE_TYPE_PSOC4 &&
                (IsProgrammerMP3() || IsProgrammerTTBridge()))
        {
            status = base.Program();
            return status;
        }

        if (GetHexFileType() != PP_COM_Wrapper.enumHexFileType.ENUM_HEX_FILE_TYPE_PSOC4_B2B ||
            !IsProgrammerTTBridge())
        {
            m_lastError = "The hex file isn't compatible with this Programmer";
            AppendTextWithStyleToLog("", FormatErrorMsg(), false, LogRowType.Error);
            return -1;
        }

        status = IdentifyChip(ID_TYPE.SILICON_ID, out flashSize);
        if (!SUCCEEDED(status))
        {
            // A failed identification throws out of Program instead of returning a status.
            throw new Exception();
        }

        // Programming on master chip
        status = Program(M0S8_Silicon_Mode.MASTER, ref checkSum, ref flashSize);
        if (!SUCCEEDED(status))
        {
            return status;
        }

        // switching to the SLAVE
        status = Program(M0S8_Silicon_Mode.SLAVE, ref checkSum, ref flashSize);

        return status;
    }

    /// <summary>
    /// Erases the selected chip. An unprotected chip gets a plain erase. A protected chip instead
    /// has its chip-level protection written as OPEN with an empty row-protection array; the debug
    /// port is then acquired again, and that acquire status is returned.
    /// </summary>
    private int Gen4B2B_EraseAll_Internal()
    {
        int retVal = Gen4B2B_IsChipNotProtected();
        if (SUCCEEDED(retVal))
        {
            retVal = pp.PSoC4_EraseAll(out m_lastError);
        }
        else
        {
            byte[] emplyData = new byte[0];
            byte[] chipProtData = new byte[1] { CHIP_PROT_OPEN };

            retVal = pp.PSoC4_WriteProtection(emplyData, chipProtData, out m_lastError);
            if (!SUCCEEDED(retVal))
            {
                return retVal;
            }
            retVal = pp.DAP_Acquire(out m_lastError);
        }

        return retVal;
    }

    /// <summary>
    /// Erases the master, then the slave. The slave is not touched if the master fails, and a slave
    /// failure leaves the master already erased. Erase failures log "EraseAll Failed", while
    /// connection failures log FormatErrorMsg.
    /// </summary>
    private int Gen4B2B_EraseAll()
    {
        int status = -1;
        string strErrMessage = "";

        try
        {
            // switching to master chip
            status = SwitchToMaster();
            if (!SUCCEEDED(status))
            {
                throw new Exception();
            }

            status = Gen4B2B_EraseAll_Internal();
            if (!SUCCEEDED(status))
            {
                throw new ApplicationException();
            }

            // switching to the SLAVE
            status = SwitchToSlave();
            if (!SUCCEEDED(status))
            {
                throw new Exception();
            }

            status = Gen4B2B_EraseAll_Internal();
            if (!SUCCEEDED(status))
            {
                throw new ApplicationException();
            }

            AppendTextWithStyleToLog("", "EraseAll Succeeded", false);
            return status;
        }
        catch (System.ApplicationException)
        {
            strErrMessage = "EraseAll Failed";
            status = -1;
        }
        catch (System.Exception)
        {
            strErrMessage = FormatErrorMsg();
            status = -1;
        }

        AppendTextWithStyleToLog("", strErrMessage, false, LogRowType.Error);
        return status;
    }

    /// <summary>
    /// When IsProgrammerMP3 holds, the base erase is used. Otherwise the chip is identified first,
    /// throwing on failure although its size is not needed, and then both chips are erased.
    /// </summary>
    public override int EraseAll()
    {
        int status = CYRET_SUCCESS;
        if (IsProgrammerMP3())
        {
            status = base.EraseAll();
            return status;
        }
        int flashSize;

        status = IdentifyChip(ID_TYPE.SILICON_ID, out flashSize);
        if (!SUCCEEDED(status))
        {
            throw new Exception();
        }

        status = Gen4B2B_EraseAll();

        return status;
    }

    /// <summary>
    /// Erases one row, addressed across both chips, by writing zeros and reading them back. Both
    /// chips are checked for chip-level protection first; a protected one is logged and success is
    /// returned with nothing erased. BankID must be 0, and BlockID runs over 0..2*flashRows-1. With
    /// 512 rows per chip, 600 selects slave row 88 and 100 stays master row 100.
    /// </summary>
    private int Gen4B2B_EraseBlock(int BlockID, int BankID)
    {
        int status = -1;
        string strErrMessage = "";

        int flashRows = 0;
        int flashRowSize = 0;

        try
        {
            status = SwitchToSlave();
            if (!SUCCEEDED(status))
            {
                throw new ApplicationException();
            }

            status = Gen4B2B_IsChipNotProtected();
            if (!SUCCEEDED(status))
            {
                AppendTextWithStyleToLog("", "Chip is in PROTECTED mode. Any access to Flash is suppressed.", false);
                return CYRET_SUCCESS;
            }

            // switching to master chip
            status = SwitchToMaster();
            // The protection checks leave the master selected, and that chip is used for rows
            // below flashRows.
            if (!SUCCEEDED(status))
            {
                throw new ApplicationException();
            }

            status = Gen4B2B_IsChipNotProtected();
            if (!SUCCEEDED(status))
            {
                AppendTextWithStyleToLog("", "Chip is in PROTECTED mode. Any access to Flash is suppressed.", false);
                return CYRET_SUCCESS;
            }

            AppendTextWithStyleToLog("", "Erasing Row: rowID = " + BlockID + " in Bank = " + BankID, false);
            if (BankID != 0)
            {
                AppendTextWithStyleToLog("", " BankID is out of range. This device has only one Bank", false, LogRowType.Error);
                throw new ApplicationException();
            }

            // Checking the input Bank/Row Numbers
            status = pp.PSoC4_GetFlashInfo(out flashRows, out flashRowSize, out m_lastError);
            if (!SUCCEEDED(status))
            {
                // This failure returns directly, without the "EraseRow Failed" log line.
                return status;
            }

            if (BlockID >= 2 * flashRows)
            {
                AppendTextWithStyleToLog("", " RowID range for acquired device: [0.." + (flashRows - 1) + "]", false);
                AppendTextWithStyleToLog("", " BankID range for acquired device: [0..1]", false);
                AppendTextWithStyleToLog("", " RowID is out of range", false);
                throw new ApplicationException();
            }

            if (BlockID >= flashRows)
            {
                status = SwitchToSlave();
                if (!SUCCEEDED(status))
                {
                    return status;
                }
                BlockID -= flashRows;
            }

            byte[] flData = new byte[flashRowSize];
            for (int i = 0; i < flData.Length; i++)
                flData[i] = 0;

            // The erase is done by writing an all-zero row; the read-back below must then show no
            // non-zero byte.
            status = pp.PSoC4_WriteRow(BlockID, flData, out m_lastError);
            if (!SUCCEEDED(status))
            {
                throw new Exception();
            }

            object readRow;
            status = pp.PSoC4_ReadRow(BlockID, out readRow, out m_lastError);
            if (!SUCCEEDED(status))
            {
                throw new Exception();
            }
            byte[] tempRow1 = readRow as byte[];

            int temp = 0;
            // Counts the non-zero bytes of the read-back for the message: 1 gives "1 byte is not
            // 0x00" and 3 gives "3 bytes are not 0x00".
            for (int i = tempRow1.GetLowerBound(0); i <= tempRow1.GetUpperBound(0); i++)
            {
                if (tempRow1[i] != 0) { temp++; }
            }
            if (temp != 0)
            {
                string errMessage =
                    " EraseRow test is failed. " + temp.ToString() + " byte";
                if (temp > 1)
                {
                    errMessage += "s are not 0x00";
                }
                else
                {
                    errMessage += " is not 0x00";
                }
                AppendTextWithStyleToLog("", errMessage, false, LogRowType.Error);
                throw new ApplicationException();
            }

            strErrMessage = "EraseRow Succeeded";
            AppendTextWithStyleToLog("", strErrMessage, false);
            return status;
        }
        catch (System.ApplicationException)
        {
            strErrMessage = "EraseRow Failed";
            status = -1;
        }
        catch (System.Exception)
        {
            strErrMessage = FormatErrorMsg();
            status = -1;
        }

        AppendTextWithStyleToLog("", strErrMessage, false, LogRowType.Error);
        return status;
    }

    /// <summary>
    /// Same dispatch as EraseAll: when IsProgrammerMP3 holds, the base is used; otherwise the chip
    /// is identified, throwing on failure, before the two-chip row erase.
    /// </summary>
    public override int EraseBlock(int blockId, int bankId)
    {
        int status = CYRET_SUCCESS;
        if (IsProgrammerMP3())
        {
            status = base.EraseBlock(blockId, bankId);
            return status;
        }
        int flashSize;

        status = IdentifyChip(ID_TYPE.SILICON_ID, out flashSize);
        if (!SUCCEEDED(status))
        {
            throw new Exception();
        }

        status = Gen4B2B_EraseBlock(blockId, bankId);

        return status;
    }

    /// <summary>
    /// Rewrites only the rows of the selected chip that differ from the hex, leaves protected rows
    /// alone, and counts protected, matching and rewritten rows. Each row is compared with
    /// Gen4B2B_VerifyRowFromHex. A differing row is read from the hex at byte offset i, plus
    /// flashSize on the slave, and written with PSoC4_WriteRow. The loop ends at the last row or
    /// once flashSize bytes are covered.
    /// </summary>
    private int Gen4B2B_PatchInternal(int flashSize, out int protectedBlocks, out int matchedBlocks, out int distinctBlocks, M0S8_Silicon_Mode mode)
    {
        int status = CYRET_SUCCESS;
        protectedBlocks = matchedBlocks = distinctBlocks = 0;

        int total = 0;
        int flashRows = 0;
        int flashRowSize = 0;

        status = pp.PSoC4_GetFlashInfo(out flashRows, out flashRowSize, out m_lastError);
        if (!SUCCEEDED(status))
        {
            return status;
        }

        // read flash (row) protection
        object rowBytes, chipProtBytes;
        status = pp.PSoC4_ReadProtection(out rowBytes, out chipProtBytes, out m_lastError);
        if (!SUCCEEDED(status))
        {
            return status;
        }

        byte[] flashProtection = rowBytes as byte[];

        // i is the row's byte offset within this half; it advances by one row each step, so it
        // equals j * flashRowSize.
        int i = 0;

        for (int j = 0; j < flashRows; j++)
        {
            if (!IsBlkProtected(flashProtection, j))
            {

                int verifiedResult = 0;
                status = Gen4B2B_VerifyRowFromHex(j, mode, out verifiedResult, out m_lastError);
                if (!SUCCEEDED(status))
                {
                    return status;
                }
                if (verifiedResult == 0)
                {
                    distinctBlocks++;

                    #region reading data
                    int dataAddr = 0;
                    if (mode == M0S8_Silicon_Mode.SLAVE)
                        dataAddr = i + flashSize;
                    else
                        dataAddr = i;

                    object rowData;

                    status = pp.HEX_ReadData(dataAddr, flashRowSize, out rowData, out m_lastError);
                    if (!SUCCEEDED(status))
                    {
                        return status;
                    }

                    byte[] readData = rowData as byte[];
                    // Copies exactly one row out of what HEX_ReadData returned.
                    byte[] hexData = new byte[flashRowSize];
                    for (int m = 0; m < flashRowSize; m++)
                    {
                        hexData[m] = readData[m];
                    }

                    #endregion
                    // Writing data
                    status = pp.PSoC4_WriteRow(j, hexData, out m_lastError);
                    if (!SUCCEEDED(status))
                    {
                        return status;
                    }
                }
                else
                {
                    matchedBlocks++;
                }
            }
            else
            {
                protectedBlocks++;
            }
            i += flashRowSize;
            total += flashRowSize;
            int currentProgress;
            if (mode == M0S8_Silicon_Mode.MASTER)
                currentProgress = total;
            else
                currentProgress = total + flashSize;

            // Progress over both chips: the master covers 0..flashSize and the slave
            // flashSize..2*flashSize, out of 2*flashSize.
            UpdateProgressBar(currentProgress, 2 * flashSize);


            if (total >= flashSize)
            {
                break;
            }
        }

        return status;
    }

    /// <summary>
    /// Handles one half of Patch. It selects the chip, returns success with chipLevelProt set if
    /// the chip is protected, reloads the hex and checks the IDs, patches the differing rows, and
    /// finally returns this chip's 16-bit flash checksum through checkSum. An ID mismatch raises
    /// ApplicationException and logs "Patch Failed", other failures log FormatErrorMsg, and both
    /// return -1.
    /// </summary>
    private int Patch(M0S8_Silicon_Mode mode, int flashSize, ref int protectedBlocks, ref int matchedBlocks, ref int distinctBlocks, ref int checkSum, out bool chipLevelProt)
    {
        int status = -1;
        string strErrMessage = "";
        chipLevelProt = false;

        try
        {
            // switching to desired device
            if (mode == M0S8_Silicon_Mode.MASTER)
            {
                status = SwitchToMaster();
                if (!SUCCEEDED(status))
                {
                    throw new Exception();
                }
            }
            else
            {
                status = SwitchToSlave();
                if (!SUCCEEDED(status))
                {
                    throw new Exception();
                }
            }

            status = Gen4B2B_IsChipNotProtected();
            if (!SUCCEEDED(status))
            {
                AppendTextWithStyleToLog("", "Chip is in PROTECTED mode. Any access to Flash is suppressed.", false);
                chipLevelProt = true;
                return CYRET_SUCCESS;
            }

            int imageSize;
            status = pp.HEX_ReadFile(m_sHexFile, out imageSize, out m_lastError);
            if (!SUCCEEDED(status))
            {
                throw new Exception();
            }

            // Checking ids of the chip and loaded hex
            bool isCompatible = true;
            status = CheckHexAndDeviceCompatibility(out isCompatible);
            if (!SUCCEEDED(status))
            {
                throw new Exception();
            }

            if (!isCompatible)
            {
                throw new ApplicationException();
            }

            status = Gen4B2B_PatchInternal(flashSize, out protectedBlocks, out matchedBlocks, out distinctBlocks, mode);
            if (!SUCCEEDED(status))
            {
                throw new Exception();
            }

            // counts checksum
            if (mode == M0S8_Silicon_Mode.MASTER)
            {
                AppendTextWithStyleToLog("", "Doing Checksum of 0..64K", false);
            }
            else
            {
                AppendTextWithStyleToLog("", "Doing Checksum of 64..128K", false);
            }
            uint tempCS = 0;
            status = Gen4B2B_CheckSum_Internal(flashSize, out tempCS);
            // The sum is masked to 16 bits before its status is checked; if that status failed,
            // the pass throws and the value is not used.
            checkSum = (int)tempCS & 0xFFFF;

            if (!SUCCEEDED(status))
            {
                throw new Exception();
            }

            if (mode == M0S8_Silicon_Mode.MASTER)
            {
                AppendTextWithStyleToLog("", "Checksum of 0..64K is 0x" + checkSum.ToString("x4"), false);
            }

            else
            {
                AppendTextWithStyleToLog("", "Checksum of 64..128K is 0x" + checkSum.ToString("x4"), false);
            }

        }
        catch (System.ApplicationException)
        {
            strErrMessage = "Patch Failed";
            status = -1;
            AppendTextWithStyleToLog("", strErrMessage, false, LogRowType.Error);
        }
        catch (System.Exception)
        {
            strErrMessage = FormatErrorMsg();
            status = -1;
            AppendTextWithStyleToLog("", strErrMessage, false, LogRowType.Error);
        }

        return status;

    }

    /// <summary>
    /// Patches both chips, with the same hex and programmer dispatch as Program. The master is
    /// patched first, and the slave only if the master succeeded and was not protected. The block
    /// counts of both chips are added and logged, and the sum of the two 16-bit checksums is
    /// compared with the hex checksum.
    /// </summary>
    public override int Patch()
    {
        int status = -1;
        short hexChecksum;
        short deviceChecksum;
        int flashSize = 0;

        int total_protected_blocks = 0;
        int total_matched_blocks = 0;
        int total_distinct_blocks = 0;
        int checksumMaster = 0;

        int total_protected_blocks_slave = 0;
        int total_matched_blocks_slave = 0;
        int total_distinct_blocks_slave = 0;
        int checksumSlave = 0;
        bool chipLevelProt;


        int imageSize;
        status = pp.ReadHexFile(m_sHexFile, out imageSize, out m_lastError);
        if (!SUCCEEDED(status))
        {
            AppendTextWithStyleToLog("", FormatErrorMsg(), false, LogRowType.Error);
            return -1;
        }
        if (GetHexFileType() ==
                PP_COM_Wrapper.enumHexFileType.ENUM_HEX_FILE_TYPE_PSOC4 &&
                (IsProgrammerMP3() || IsProgrammerTTBridge()))
        {
            status = base.Patch();
            return status;
        }

        if (GetHexFileType() != PP_COM_Wrapper.enumHexFileType.ENUM_HEX_FILE_TYPE_PSOC4_B2B ||
            !IsProgrammerTTBridge())
        {
            m_lastError = "The hex file isn't compatible with this Programmer";
            AppendTextWithStyleToLog("", FormatErrorMsg(), false, LogRowType.Error);
            return -1;
        }

        status = IdentifyChip(ID_TYPE.SILICON_ID, out flashSize);
        if (!SUCCEEDED(status))
        {
            throw new Exception();
        }

        AppendTextWithStyleToLog("", "Patching Starting...", false);

        // Programming on master chip
        status = Patch(M0S8_Silicon_Mode.MASTER, flashSize, ref total_protected_blocks, ref total_matched_blocks, ref total_distinct_blocks, ref checksumMaster, out chipLevelProt);
        if (!SUCCEEDED(status))
        {
            return status;
        }
        if (chipLevelProt)
            return status;

        // switching to the SLAVE
        status = Patch(M0S8_Silicon_Mode.SLAVE, flashSize, ref total_protected_blocks_slave, ref total_matched_blocks_slave, ref total_distinct_blocks_slave, ref checksumSlave, out chipLevelProt);
        // A slave failure throws out of Patch, whereas a master failure returns its status.
        if (!SUCCEEDED(status))
        {
            throw new Exception();
        }
        if (chipLevelProt)
            return status;

        AppendTextWithStyleToLog("", "Patching Succeeded", false);

        int total_Total = total_protected_blocks + total_matched_blocks + total_distinct_blocks +
                                    total_protected_blocks_slave + total_matched_blocks_slave + total_distinct_blocks_slave;
        int total_Protected = total_protected_blocks + total_protected_blocks_slave;
        int total_Matched = total_matched_blocks + total_matched_blocks_slave;
        int total_Distinct = total_distinct_blocks + total_distinct_blocks_slave;

        AppendTextWithStyleToLog("", " Total           : " + FormatNumber(total_Total, 4), false);
        AppendTextWithStyleToLog("", m_LogHeaderSeparatorSmall, false);
        AppendTextWithStyleToLog("", " Protected Blocks: " + FormatNumber(total_Protected, 4), false);
        AppendTextWithStyleToLog("", " Distinct  Blocks: " + FormatNumber(total_Distinct, 4), false);
        AppendTextWithStyleToLog("", " Matched   Blocks: " + FormatNumber(total_Matched, 4), false);

        // compares checksum
        status = pp.HEX_ReadChecksum(out hexChecksum, out m_lastError);

        if (!SUCCEEDED(status))
        {
            throw new Exception();
        }

        // Both sums wrap to 16 bits and are compared as short values: 0x9000 + 0x7001 = 0x10001,
        // kept as 0x0001.
        deviceChecksum = (short)((checksumMaster + checksumSlave) & 0xFFFF);

        // A mismatch is only logged; the method still returns the status of the hex checksum read.
        if (hexChecksum != deviceChecksum)
        {
            AppendTextWithStyleToLog("", "Checksum Failed", false, LogRowType.Error);
            AppendTextWithStyleToLog("", "Patch Failed", false, LogRowType.Error);
        }
        else
        {
            AppendTextWithStyleToLog("", "Patch Succeeded", false);
        }


        return status;
    }

    /// <summary>
    /// Delegates unchanged to PSoC4Ops.
    /// </summary>
    public override int GetSocketChip(out string familyName, out string deviceName, out int flashSize)
    {
        return base.GetSocketChip(out familyName, out deviceName, out flashSize);
    }

    /// <summary>
    /// Returns the ID bytes from GetChipID with revision 0. If GetChipID throws, siliconId is null
    /// and the result is -1.
    /// </summary>
    public override int GetSiliconId(out byte[] siliconId, out int revisionId)
    {
        int status = CYRET_SUCCESS;
        try
        {
            siliconId = GetChipID();
            revisionId = 0;
        }
        catch
        {
            siliconId = null;
            revisionId = 0;
            status = -1;
        }
        return status;
    }

}
}
