/*
 * Drives a PSoC 4 (M0S8) device through the `pp` wrapper to read, verify, program, patch, erase
 * and checksum flash against a loaded HEX image. Each public operation first resolves the chip
 * with IdentifyChip and checks the chip-level protection byte, then walks flash row by row,
 * updating the progress bar and log as it goes. Read stores the flash image and both protection
 * arrays in shared fields, then calls whichever output delegate is current. ReadToHex temporarily
 * swaps that delegate so the same read writes a HEX file instead of the log. Programming chooses a
 * protection-transition mode by comparing the device's current chip protection with the HEX
 * file's.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Collections.Generic;
using PP_COM_Wrapper;

namespace ProgrammerLibrary
{
    internal class PSoC4Ops : PSoCxOps
    {
        #region M0S8 Specific Protection

        private const int SFLASH_CPUSS_PROTECTION = 0x0FFFF07C;
        /// <summary>
        /// Chip-protection states as single-bit values; GetChipProtString and Get_Transition_Mode
        /// compare them for equality, while PSoC4_IsChipNotProtected and PrintChipLevelProtection
        /// test them as bit masks.
        /// </summary>
        private const int CHIP_PROT_VIRGIN = 0x00;
        private const int CHIP_PROT_OPEN = 0x01;
        private const int CHIP_PROT_PROTECTED = 0x02;
        private const int CHIP_PROT_KILL = 0x04;
        /// <summary>
        /// Low-nibble mask, used both for the chip-protection byte and for each half of the
        /// revision byte in GetSiliconIdMsg.
        /// </summary>
        private const int CHIP_PROT_MASK = 0x0F;
        /// <summary>
        /// HEX-file addresses at which HexDumpReadArrays places the row-protection array and the
        /// chip-protection byte; user flash itself is appended at address 0.
        /// </summary>
        public const uint PSOC4_FLASH_PROT_ADDR = 0x90400000;
        public const uint PSOC4_CHIP_PROT_ADDR = 0x90600000;

        /// <summary>
        /// Result of comparing the device's current chip protection with the one requested by the
        /// HEX file; Program rejects WRONG_TRANSITION and OPEN_VIRGIN, and treats VIRGIN_OPEN and
        /// STANDARD differently when protecting.
        /// </summary>
        private enum M0S8_Transition_Mode
        {
            STANDARD = 0,
            VIRGIN_OPEN = 1,
            OPEN_VIRGIN = 2,
            WRONG_TRANSITION = 3
        }

        #endregion

        #region Wrapper imports

        /// <summary>
        /// Returns Environment.TickCount, milliseconds since system start as a signed int that
        /// wraps to negative after about 24.9 days of uptime.
        /// </summary>
        public static int GetTickCount() { return Environment.TickCount; }

        /// <summary>
        /// Local names for the success and failure codes returned by every operation in this class;
        /// callers test results with SUCCEEDED.
        /// </summary>
        protected enum ERROR_CODES
        {
            CY_SUCCESS = S_OK,
            CY_ERROR = E_FAIL
        }

        #endregion

        #region Common data members

        /// <summary>
        /// Output step that Read runs after the flash has been loaded: PrintReadArrays by default,
        /// or HexDumpReadArrays while ReadToHex is running.
        /// </summary>
        protected PSoCxOps.DelegateIntNoParam PrintReadFlash_Del;

        #endregion

        #region Custom data members

        /// <summary>
        /// Filled by ReadFlashArrays and consumed by PrintReadArrays and HexDumpReadArrays, so they
        /// hold nothing useful until a read has run.
        /// </summary>
        public byte[] m_baFlashImage;
        public byte[] m_baFlashProtection;
        public byte[] m_baChipLevelProtection;

        #endregion

        public PSoC4Ops()
        {
            // Sets the default read output to the log; ReadToHex sets it back to this in its
            // finally block.
            PrintReadFlash_Del = PrintReadArrays;
        }

        #region Custom methods

        /// <summary>
        /// Maps an exact chip-protection value to a short label for error messages; combined or
        /// unlisted bit patterns give "UNKNOWN".
        /// </summary>
        private string GetChipProtString(int chipProtMode)
        {
            switch (chipProtMode)
            {
                case CHIP_PROT_VIRGIN:
                    return "VIRGIN";
                case CHIP_PROT_OPEN:
                    return "OPEN";
                case CHIP_PROT_PROTECTED:
                    return "PROT";
                case CHIP_PROT_KILL:
                    return "KILL";
                default:
                    return "UNKNOWN";
            }
        }

        /// <summary>
        /// Builds the silicon-ID line from the chip ID bytes: bytes 0 and 1 form the 16-bit ID,
        /// byte 3 is printed as the family, and byte 2 holds the major and minor revision in its
        /// high and low nibbles.
        /// </summary>
        protected override int GetSiliconIdMsg(out string idMsg, out string errMsg, bool doShortMsg = false)
        {
            byte[] devId = GetChipID();
            // Big-endian combine, for example bytes 0x12 and 0x34 give sid 0x1234, printed as
            // "1234".
            int sid = (devId[0] << 8) | devId[1];
            // A nibble n becomes the letter 0x40 + n, so byte 0x12 yields major 'A' and minor 'B';
            // a zero nibble yields '@'.
            char revIdMajor = (char)(0x40 + ((devId[2] >> 4) & CHIP_PROT_MASK));
            char revIdMinor = (char)(0x40 + ((devId[2]) & CHIP_PROT_MASK));
            idMsg = "Silicon: " + sid.ToString("X4") +
                       ", Family: " + devId[3].ToString("X2") +
                       ", Major/Minor Rev: " + revIdMajor +
                       revIdMinor;
            errMsg = string.Empty;
            return (int)ERROR_CODES.CY_SUCCESS;
        }

        /// <summary>
        /// Returns 0 when the chip is readable and -1 when either the protection read fails or the
        /// PROTECTED bit is set; in both failure cases m_lastError holds the reason.
        /// </summary>
        private int PSoC4_IsChipNotProtected()
        {
            int hr;
            object chipProtData;
            object flashProtData;

            // Only the chip-level array is examined here; the row-protection array is read but
            // discarded.
            hr = pp.PSoC4_ReadProtection(out flashProtData, out chipProtData, out m_lastError);
            if (!SUCCEEDED(hr))
            {
                return -1;
            }

            byte[] chipProt = chipProtData as byte[];
            // Bit test rather than an equality test, so any value with bit 0x02 set counts as
            // protected, while 0x01 (OPEN) or 0x00 (VIRGIN) pass.
            if ((chipProt[0] & CHIP_PROT_PROTECTED) == CHIP_PROT_PROTECTED)
            {
                m_lastError = "Chip is in PROTECTED mode. Any access to Flash is suppressed.";
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Reads the chip protection requested by the HEX file and the one currently on the device,
        /// and classifies the pair. The return value only reports whether those reads succeeded; a
        /// forbidden pair still returns success with flow set to WRONG_TRANSITION and m_lastError
        /// filled.
        /// </summary>
        private int Get_Transition_Mode(out M0S8_Transition_Mode flow)
        {
            int hr;
            object chipProtHexData;
            object chipProtDataVal;
            object chipProtFlashDataVal;

            // Preset so that an early return on a failed read never leaves the out value looking
            // like an allowed transition.
            flow = M0S8_Transition_Mode.WRONG_TRANSITION;
            hr = pp.HEX_ReadChipProtection(out chipProtHexData, out m_lastError);
            if (!SUCCEEDED(hr))
            {
                return hr;
            }
            // Only the first byte of each protection array is compared.
            byte chipProtHex = (chipProtHexData as byte[])[0];

            hr = pp.PSoC4_ReadProtection(out chipProtFlashDataVal, out chipProtDataVal, out m_lastError);
            if (!SUCCEEDED(hr))
            {
                return hr;
            }
            byte chipProt = (chipProtDataVal as byte[])[0];            

            // Device state (rows) against HEX state: VIRGIN→OPEN gives VIRGIN_OPEN; OPEN→VIRGIN
            // gives OPEN_VIRGIN; OPEN→anything else gives STANDARD; PROTECTED→OPEN or PROTECTED
            // gives STANDARD; every other pair, including VIRGIN→VIRGIN and any device value not
            // listed, gives WRONG_TRANSITION.
            switch (chipProt)
            {
                case CHIP_PROT_VIRGIN:
                    if (chipProtHex == CHIP_PROT_OPEN)
                        flow = M0S8_Transition_Mode.VIRGIN_OPEN;
                    else
                        flow = M0S8_Transition_Mode.WRONG_TRANSITION;
                    break;

                // From OPEN, every HEX value other than VIRGIN is accepted here, including values
                // that are not one of the named states.
                case CHIP_PROT_OPEN:
                    if (chipProtHex == CHIP_PROT_VIRGIN)
                        flow = M0S8_Transition_Mode.OPEN_VIRGIN;
                    else
                        flow = M0S8_Transition_Mode.STANDARD;
                    break;

                case CHIP_PROT_PROTECTED:
                    if (chipProtHex == CHIP_PROT_OPEN || chipProtHex == CHIP_PROT_PROTECTED)
                        flow = M0S8_Transition_Mode.STANDARD;
                    else
                        flow = M0S8_Transition_Mode.WRONG_TRANSITION;
                    break;

                default:
                    flow = M0S8_Transition_Mode.WRONG_TRANSITION;
                    break;
            }

            // The message names the device state first and the HEX state second, matching the
            // direction of the switch above.
            if (flow == M0S8_Transition_Mode.WRONG_TRANSITION)
            {
                m_lastError = "Transition from " + GetChipProtString(chipProt) + " to " + GetChipProtString(chipProtHex) +
                              " is not allowed! Please, update Hex-file!";
            }

            return hr;
        }

        /// <summary>
        /// Row protection is packed one bit per row, least significant bit first; row 19 reads byte
        /// 2, bit 3. The index must fall inside the array, or the array access throws.
        /// </summary>
        private bool IsBlkProtected(byte[] protectionData, int blockIndex)
        {
            int i = blockIndex / 8;
            int j = blockIndex % 8;

            // The bit is shifted down and tested for non-zero, so a set bit means the row is
            // protected.
            int res = protectionData[i] >> j;
            return (res & 1) == 0 ? false : true;
        }

        /// <summary>
        /// Formats the row-protection array for the log as one line per two bytes, that is 16 rows,
        /// each shown as 'U' (bit clear) or 'W' (bit set) in row order.
        /// </summary>
        private void PrintProtectInBuffer(byte[] protectionImage, int BlockSize, out string[][] rows)
        {
            int BlockMul = 8;
            // Integer division drops a trailing odd byte; a 3-byte array yields one line covering
            // the first two bytes.
            int nRows = protectionImage.GetLength(0) / 2;
            rows = new string[nRows][];
            string line;

            for (int i = 0; i < nRows; i++)
            {
                int k = i * 2;
                line = ((k * BlockMul * BlockSize).ToString("x4") + ":");

                for (int j = 0; j < 2; j++)
                {
                    byte n = protectionImage[k + j];
                    for (int x = 0; x < BlockMul; x++)
                    {
                        // Bits are taken least significant first, so the leftmost letter of each
                        // byte group is the lowest-numbered row, matching IsBlkProtected.
                        byte result = (byte)(n & 1);
                        switch (result)
                        {
                            case 0x00:
                                line = line + " " + 'U';
                                break;
                            case 0x01:
                                line = line + " " + 'W';
                                break;

                            default:
                                line = line + " " + '?';
                                break;
                        }
                        n >>= 1;
                    }
                }
                // Each log row is a two-cell array with an empty first cell, the shape
                // AppendRangeToLog receives from all three print helpers.
                rows[i] = new String[2];
                rows[i][0] = "";
                rows[i][1] = line;
            }

        }

        /// <summary>
        /// Decides whether the loaded HEX file belongs to the connected device. The result comes
        /// back through `result`, while the return value reports only wrapper failures. A mismatch
        /// still returns 0 after logging, so callers must test `result`; Verify, Patch and Program
        /// turn false into ApplicationException.
        /// </summary>
        protected virtual int CheckHexAndDeviceCompatibility(out bool result)
        {
            result = false;

            // With m_iStrict at 0, every HEX file is accepted without reading its JTAG ID.
            if (m_iStrict == 0) // Non strict mode
            {
                result = true;
                return 0;
            }

            int hr;
            object jtagIdVal;
            byte[] HexJtagId;
            enumChipIDType hexDataType;
            byte[] deviceId = GetChipID();
            hr = pp.HEX_ReadJtagID(out jtagIdVal, out m_lastError);
            if (!SUCCEEDED(hr))
            {
                return hr;
            }

            HexJtagId = jtagIdVal as byte[];
            hexDataType = enumChipIDType.CHIPID_TYPE_JTAG;
            // The wrapper's superset-part check runs first; the fallback below is reached only
            // when it reports incompatible.
            hr = pp.HEX_CompatibleWithSupersetPart(hexDataType, HexJtagId, deviceId, out result, out m_lastError);
            if (!SUCCEEDED(hr))
            {
                return hr;
            }

            if (result == true) // Device is compatible with HEX
            {
                return 0;
            }

            result = false;
            // Fallback: the active device's sIDs entries are space-separated two-digit upper-case
            // hex tokens, and an entry matches when tokens 0, 1 and 3 equal HEX ID bytes 0, 1 and
            // 3. Byte 2 is not compared, so entry "AA BB CC DD" matches HEX ID AA BB xx DD for any
            // xx.
            for (int i = 0; i < m_ActiveDevice.sIDs.Length; i++)
            {
                // An entry with fewer than four tokens throws IndexOutOfRangeException when the
                // comparison reaches a missing token.
                string[] sSilIDs = m_ActiveDevice.sIDs[i].Split(' ');
                if ((HexJtagId[0].ToString("X2") == sSilIDs[0])
                    && (HexJtagId[1].ToString("X2") == sSilIDs[1])
                    && (HexJtagId[3].ToString("X2") == sSilIDs[3]))
                {
                    // For a device ID with byte 0 equal to 0x03 and byte 3 equal to 0x90, a
                    // matching entry is not enough; the device's own bytes 0, 1 and 3 must also
                    // equal the HEX ID's.
                    if ((deviceId[0] == 0x03) && (deviceId[3] == 0x90))
                    {
                        result = (deviceId[0] == HexJtagId[0]) &&
                                 (deviceId[1] == HexJtagId[1]) &&
                                 (deviceId[3] == HexJtagId[3]);
                        break;
                    }
                    result = true;
                    break;
                }
            }

            // A failed match is logged here, but the method still returns success.
            if (result == false) // Combiantion silcon ID + JTAG ID in HEX
            {
                m_lastError = "The hex file does not match with the acquired device, please check the device";
                AppendTextWithStyleToLog("ERROR! --->", m_lastError, false, LogRowType.Error);
                return 0;
            }  

            return 0;
        }

        /// <summary>
        /// Sums the wrapper's per-row checksums over flashSize / rowSize rows into a 32-bit
        /// unsigned total; callers keep only the low 16 bits. The addition wraps silently on
        /// overflow, which does not affect those bits.
        /// </summary>
        private int PSoC4_CheckSum_Internal(int flashSize, out uint cs)
        {
            int hr = 0;
            int chkSum = 0;
            cs = 0;

            int numBlocks = 0;
            hr = PSoC4_GetTotalFlashRowsCount(flashSize, out numBlocks);
            if (!SUCCEEDED(hr))
            {
                return hr;
            }
            for (int blk = 0; blk < numBlocks; blk++)
            {
                hr = pp.PSoC4_CheckSum(blk, out chkSum, out m_lastError);
                if (!SUCCEEDED(hr))
                {
                    return hr;
                }
                // Rows are summed in order 0..numBlocks-1; the first failing row aborts and leaves
                // `cs` as a partial sum.
                cs += (uint)chkSum;
            }
            return hr;
        }

        #endregion

        #region Base methods implementation

        /// <summary>
        /// Computes the device flash checksum, stores its low 16 bits in m_usChecksum, then
        /// compares it with the checksum in the HEX file when that file loads. Returns success only
        /// on a match; if the HEX file fails to load, the HEX_ReadFile failure code is returned
        /// after the device value is logged.
        /// </summary>
        public override int CheckSum()
        {
            int hr = (int)ERROR_CODES.CY_ERROR;
            string msg = "";

            try
            {
                uint devCheckSum;
                ushort fileCheckSum;
                int flashSize;

                hr = IdentifyChip(ID_TYPE.SILICON_ID, out flashSize);
                if (!SUCCEEDED(hr))
                {
                    throw new System.Exception();
                }

                AppendTextWithStyleToLog("", "Attempt Checksum for " + flashSize + " bytes device", false, LogRowType.Regular);

                hr = PSoC4_CheckSum_Internal(flashSize, out devCheckSum);
                if (!SUCCEEDED(hr))
                {
                    throw new System.Exception();
                }

                // Truncation to 16 bits, for example a sum of 0x0001ABCD becomes 0xABCD, to match
                // the 16-bit HEX checksum.
                devCheckSum &= 0xFFFF;
                m_usChecksum = (ushort)devCheckSum;

                int fileFlashSize;
                hr = pp.HEX_ReadFile(m_sHexFile, out fileFlashSize, out m_lastError);
                if (SUCCEEDED(hr))
                {
                    short s16CheckSum;
                    // The HEX checksum arrives as a signed short and is reinterpreted as unsigned,
                    // so -1 compares as 0xFFFF.
                    pp.HEX_ReadChecksum(out s16CheckSum, out m_lastError);
                    fileCheckSum = (ushort)s16CheckSum;

                    msg = "Checksum of HEX File is 0x" + fileCheckSum.ToString("X04");
                    AppendTextWithStyleToLog("", msg, false, LogRowType.Regular);
                    msg = "Checksum of PSoC Flash is 0x" + devCheckSum.ToString("X04");
                    AppendTextWithStyleToLog("", msg, false, LogRowType.Regular);

                    // On a match the method returns here, skipping the error log at the end.
                    if (devCheckSum == fileCheckSum)
                    {
                        msg = "Matches HEX file";
                        AppendTextWithStyleToLog("", msg, false, LogRowType.Regular);
                        return hr;
                    }

                    msg = "Mismatches with HEX file";
                    hr = (int)ERROR_CODES.CY_ERROR;
                }
                else
                {
                    // HEX_ReadFile failed, so hr still holds that failure and is returned after
                    // the final log line.
                    AppendTextWithStyleToLog("", string.Format("Hex file not loaded! Checksum of PSoC Flash is 0x{0:X4}", devCheckSum), false, LogRowType.Error);
                }
            }
            catch
            {
                msg = FormatErrorMsg();
                hr = (int)ERROR_CODES.CY_ERROR;
            }
            AppendTextWithStyleToLog("", msg, false, LogRowType.Error);
            return hr;
        }

        /// <summary>
        /// Adds a protection warning in front of the base class's custom checksum. A PROTECTED chip
        /// does not stop the base calculation; it only causes the warning that the results are not
        /// valid.
        /// </summary>
        public override int CustomChecksum()
        {
            int hr;
            try
            {
                int flashSize;
                hr = IdentifyChip(ID_TYPE.SILICON_ID, out flashSize);
                //Append warning message if the Chip is in PROTECTED mode. The check sum value calculated by
                //CY_API_MTP_GET_BLOCK_CHECKSUM command is not valid in this case.
                if (SUCCEEDED(hr))
                {
                    // PSoC4_IsChipNotProtected also returns -1 when the protection read fails,
                    // which produces the same warning.
                    int protHr = PSoC4_IsChipNotProtected();
                    if (!SUCCEEDED(protHr))
                    {
                        AppendTextWithStyleToLog("", "Checksum of flash regions is not valid.", false, LogRowType.Warning);
                        AppendTextWithStyleToLog("WARNING!", "Chip is in PROTECTED mode. Any access to Flash is suppressed.", false, LogRowType.Warning);
                    }
                }
                if (SUCCEEDED(hr))
                {
                    // Runs only when the chip was identified; an identification failure is logged
                    // and its code returned instead.
                    hr = base.CustomChecksum();
                }
                else
                {
                    AppendTextWithStyleToLog(string.Empty, FormatErrorMsg(), false, LogRowType.Error);
                    m_lastError = string.Empty;
                }
            }
            catch
            {
                // Any exception, including one from the base call, is reported with the existing
                // m_lastError when present, falling back to the formatted error.
                m_lastError = (string.IsNullOrEmpty(m_lastError) ? FormatErrorMsg() : m_lastError);
                AppendTextWithStyleToLog(string.Empty, m_lastError, false, LogRowType.Error);
                return (int)ERROR_CODES.CY_ERROR;
            }

            return hr;
        }

        /// <summary>
        /// Loads the protection arrays and then reads whole rows into a fresh flashSize-byte image,
        /// copying each row to offset row * blockSize. The loop stops at the first failed row or
        /// once flashSize bytes have been read. The wrapper's row count can exceed what flashSize
        /// needs.
        /// </summary>
        private int ReadFlashArrays(int flashSize, out string transferRateStr)
        {
            transferRateStr = string.Empty;
            int read = 0;
            // A new buffer is allocated on every call, so a failed read leaves the earlier image
            // behind the new, partly filled one.
            m_baFlashImage = new byte[flashSize];
            object protDataVal;
            object chipProtDataVal;

            int hr = pp.PSoC4_ReadProtection(out protDataVal, out chipProtDataVal, out m_lastError);
            if (!SUCCEEDED(hr))
            {
                return hr;
            }
            // Both arrays are kept in fields for the print and HEX-dump steps that follow in Read.
            m_baFlashProtection = protDataVal as byte[];
            m_baChipLevelProtection = chipProtDataVal as byte[];

          
            object resIntfc;
            int numBlocks;
            int blockSize;

            hr = pp.PSoC4_GetFlashInfo(out numBlocks, out blockSize, out m_lastError);
            if (!SUCCEEDED(hr))
            {
                return hr;
            }

            // The stopwatch times only the row reads, not the protection and flash-info queries
            // above.
            m_transferRateSw.Reset();
            m_transferRateSw.Start();
            int blk;

            for (blk = 0; blk < numBlocks; blk++)
            {
                hr = pp.PSoC4_ReadRow(blk, out resIntfc, out m_lastError);
                if (!SUCCEEDED(hr))
                {
                    break;
                }

                byte[] resBuf = resIntfc as byte[];

                // Copies resBuf.Length bytes; a row longer than blockSize, or a last row that runs
                // past flashSize, would index beyond the image and throw.
                int offset = blockSize * blk;

                for (int i = 0; i < resBuf.Length; i++)
                {
                    m_baFlashImage[offset + i] = resBuf[i];
                }

                read += blockSize;

                UpdateProgressBar(read, flashSize);

                // For example flashSize 32768 with 128-byte rows stops after row 255, once `read`
                // reaches 32768.
                if (read >= flashSize)
                {
                    // we're done
                    hr = 0;
                    break;
                }
            }

            m_transferRateSw.Stop();
            if (SUCCEEDED(hr))
            {
                // Rate is computed from blk + 1 rows of blockSize bytes, which counts the row that
                // triggered the break above.
                transferRateStr = FormatTransferRateMsg(m_transferRateSw.ElapsedMilliseconds, blk + 1, blockSize);
            }

            return hr;
        }

        /// <summary>
        /// Formats the flash image as a hex dump of 16 bytes per line, each line prefixed with its
        /// byte offset, for example "0010: ..." for the second line; a trailing partial line is
        /// dropped by the integer division. The protection data and block size are accepted but not
        /// used.
        /// </summary>
        private void PrintFlashInBuf(byte[] flashImage, byte[] protectionData, int BlockSize, out string[][] rows)
        {
            int nRows = flashImage.GetLength(0) / 16;
            rows = new string[nRows][];
            string line;

            for (int i = 0; i < nRows; i++)
            {
                int k = 16 * i;
                line = (k.ToString("x4") + ":");

                for (int j = 0; j < 16; j++)
                {
                    int temp = flashImage[k + j];
                    line = line + " " + temp.ToString("x2");
                }
                rows[i] = new String[2];
                rows[i][0] = "";
                rows[i][1] = line;
            }
        }

        /// <summary>
        /// Produces a single log row naming the chip-protection state from the low nibble of the
        /// first byte.
        /// </summary>
        private void PrintChipLevelProtection(byte[] chipLevelProtection, out string[][] rows)
        {
            rows = new string[1][];
            string output;
            // Checked in order: a zero nibble is VIRGIN, then any value with bit 0x01 set is OPEN,
            // so 0x03 also reads as OPEN.
            if ((chipLevelProtection[0] & CHIP_PROT_MASK) == 0)
            {
                output = "VIRGIN";
            }
            else if ((chipLevelProtection[0] & CHIP_PROT_OPEN) == CHIP_PROT_OPEN)
            {
                output = "OPEN";
            }
            else if ((chipLevelProtection[0] & CHIP_PROT_OPEN) == CHIP_PROT_PROTECTED)
            {
                output = "PROTECTED";
            }
            else
            {
                output = "UNKNOWN";
            }

            rows[0] = new string[2];
            rows[0][0] = "";
            rows[0][1] = output;
        }

        


        /// <summary>
        /// Default read output: logs the row-protection map, the flash hex dump and the
        /// chip-protection state in that order, each followed by its heading line. It relies on the
        /// fields filled by ReadFlashArrays.
        /// </summary>
        private int PrintReadArrays()
        {
            int hr = (int)ERROR_CODES.CY_SUCCESS;
            string[][] rows;

            int numBlocks = 0;
            int blockSize = 0;
            hr = pp.PSoC4_GetFlashInfo(out numBlocks, out blockSize, out m_lastError);
            if (!SUCCEEDED(hr))
            {
                return hr;
            }

            // Block size is fetched again so the protection map's addresses match the device's row
            // size.
            PrintProtectInBuffer(m_baFlashProtection, blockSize, out rows);
            AppendRangeToLog(rows);

            AppendTextWithStyleToLog("", "", false, LogRowType.Regular);
            AppendTextWithStyleToLog("", "    --- Flash Security Data ---", false, LogRowType.Regular);
            AppendTextWithStyleToLog("", "", false, LogRowType.Regular);

            PrintFlashInBuf(m_baFlashImage, m_baFlashProtection, blockSize, out rows);
            AppendRangeToLog(rows);

            AppendTextWithStyleToLog("", "", false, LogRowType.Regular);
            AppendTextWithStyleToLog("", "    --- User's Flash Area ---", false, LogRowType.Regular);
            AppendTextWithStyleToLog("", "", false, LogRowType.Regular);

            PrintChipLevelProtection(m_baChipLevelProtection, out rows);
            AppendRangeToLog(rows);

            AppendTextWithStyleToLog("", "    --- Chip Level Protection ---", false, LogRowType.Regular);
            AppendTextWithStyleToLog("", "", false, LogRowType.Regular);
            return hr;
        }

        /// <summary>
        /// Alternative read output used by ReadToHex: appends the flash image, row protection and
        /// chip protection to the wrapper's HEX buffer at their fixed addresses. A failed append
        /// throws; Read catches it, logs the formatted error and returns failure.
        /// </summary>
        private int HexDumpReadArrays()
        {
            uint address = 0;

            // Flash 
            if (!SUCCEEDED(pp.HEX_AppendData(address, m_baFlashImage, out m_lastError)))
            {
                throw new System.Exception();
            }

            // Flash Protection
            address = PSOC4_FLASH_PROT_ADDR;

            // Row-protection bytes go to PSOC4_FLASH_PROT_ADDR, separate from user flash at 0.
            if (!SUCCEEDED(pp.HEX_AppendData(address, m_baFlashProtection, out m_lastError)))
            {
                throw new System.Exception();
            }

            // Chip level Protection
            address = PSOC4_CHIP_PROT_ADDR;

            // The chip-protection byte goes to PSOC4_CHIP_PROT_ADDR.
            if (!SUCCEEDED(pp.HEX_AppendData(address, m_baChipLevelProtection, out m_lastError)))
            {
                throw new System.Exception();
            }

            return 0;
        }

        /// <summary>
        /// Identifies the chip, refuses to read a PROTECTED chip, loads flash and protection into
        /// the shared fields, and then runs the current output delegate. A protected chip is logged
        /// but reported as success (0).
        /// </summary>
        public override int Read()
        {
            int hr = (int)ERROR_CODES.CY_ERROR;
            string msg = string.Empty;

            try
            {
                int flashSize;
                hr = IdentifyChip(ID_TYPE.SILICON_ID, out flashSize);
                if (!SUCCEEDED(hr))
                {
                    throw new System.Exception();
                }
                // The protection check runs after identification, so flashSize is already known
                // when the read starts.
                hr = PSoC4_IsChipNotProtected();
                if (!SUCCEEDED(hr))
                {
                    AppendTextWithStyleToLog("", "Chip is in PROTECTED mode. Any access to Flash is suppressed.", false, LogRowType.Regular);
                    return 0;
                }
                AppendTextWithStyleToLog("", "Reading " + flashSize + " bytes of FLASH", false, LogRowType.Regular);
                string transferRateMsg;
                hr = ReadFlashArrays(flashSize, out transferRateMsg);
                if (!SUCCEEDED(hr))
                {
                    throw new System.Exception();
                }

                if (!string.IsNullOrEmpty(transferRateMsg))
                {
                    AppendTextWithStyleToLog("", "> " + transferRateMsg, false, LogRowType.Minor);
                }

                // Runs PrintReadArrays or HexDumpReadArrays depending on how ReadToHex set the
                // delegate; its return value is ignored, but exceptions it throws reach the catch
                // below.
                PrintReadFlash_Del();

                return hr;
            }
            catch
            {
                msg = FormatErrorMsg();
                hr = (int)ERROR_CODES.CY_ERROR;
            }

            AppendTextWithStyleToLog("", msg, false, LogRowType.Error);
            return hr;
        }

        /// <summary>
        /// Writes the device's flash to m_sReadToHexFile by reusing Read with the HEX-dump
        /// delegate, optionally adding checksum and metadata, and then saving the wrapper's HEX
        /// buffer. A PROTECTED chip is logged and returns 0 without creating a file.
        /// </summary>
        public override int ReadToHex()
        {
            int hr = (int)(ERROR_CODES.CY_ERROR);
            string Msg = "";
            try
            {
                hr =  PSoC4_IsChipNotProtected();
                if (!SUCCEEDED(hr))
                {
                    AppendTextWithStyleToLog("", "Chip is in PROTECTED mode. Any access to Flash is suppressed.", false, LogRowType.Regular);
                    return 0;
                }

                // Must be set before Read, because Read calls the delegate after loading flash.
                PrintReadFlash_Del = HexDumpReadArrays;
                // Clears the wrapper's HEX buffer so the new file contains only this read.
                pp.HEX_RemoveAll(out m_lastError);

                // Read logs its own errors, so this failure uses ApplicationException, whose catch
                // adds no second message.
                if (!SUCCEEDED(Read()))
                {
                    throw new System.ApplicationException();
                }


                // Checksum and metadata are added only for the GaldeniaCompatible read type; other
                // types write the raw arrays only.
                if (m_eHexReadType == HexReadType.GaldeniaCompatible)
                {
                    if (!SUCCEEDED(GenerateChecksumAndMetadata()))
                    {
                        throw new System.Exception();
                    }
                }

                if (!SUCCEEDED(pp.HEX_WriteNewFile(m_sReadToHexFile, out m_lastError)))
                {
                    throw new System.Exception();
                }
            }

            catch (System.ApplicationException)
            {
                hr = (int)(ERROR_CODES.CY_ERROR);
            }

            catch
            {
                Msg = FormatErrorMsg();
                hr = (int)(ERROR_CODES.CY_ERROR);
                AppendTextWithStyleToLog("", Msg, false, LogRowType.Error);
            }

            finally
            {
                // Restores log output even when an exception escaped the try block, so later Read
                // calls print again.
                PrintReadFlash_Del = PrintReadArrays;
            }

            // Empties the HEX buffer again after the file is written or the operation fails.
            pp.HEX_RemoveAll(out m_lastError);
            return hr;
        }

        /// <summary>
        /// Compares every row up to flashSize with the HEX image and counts matches, failures and
        /// rows whose protection bit is set. A protected row is still compared and also counted as
        /// verified or failed, so protectedBlocks overlaps the other two counts.
        /// </summary>
        private int PSoC4_VerifyInternal(int flashSize, out int protectedBlocks, out int verifiedBlocks,
            out int failedBlocks, out int firstFailedBlock)
        {
            int hr = 0;

            int numBlocks = 0;
            int blockSize = 0;
            // firstFailedBlock stays 0 when nothing fails, so it only means something when
            // failedBlocks > 0.
            protectedBlocks = verifiedBlocks = failedBlocks = firstFailedBlock = 0;

            hr = pp.PSoC4_GetFlashInfo(out numBlocks, out blockSize, out m_lastError);
            if (!SUCCEEDED(hr))
            {
                return hr;
            }

            int blkID = 0;
            int size = 0;

            object protDataVal;
            object chipProtDataVal;

            hr = pp.PSoC4_ReadProtection(out protDataVal, out chipProtDataVal, out m_lastError);
            if (!SUCCEEDED(hr))
            {
                return hr;
            }
            // This is the flash protection array, one bit per row. It is the one that
            // IsBlkProtected expects.
            byte[] flashProt = protDataVal as byte[];

            for (int row = 0; row < numBlocks; row++)
            {
                int res = 0;

                // A wrapper error aborts the loop; a mismatch only comes back as res == 0.
                hr = pp.PSoC4_VerifyRowFromHex(row, out res, out m_lastError);
                if (!SUCCEEDED(hr))
                {
                    return hr;
                }

                if (res == 0) // Fail
                {
                    failedBlocks++;
                    if (failedBlocks == 1)
                    {
                        firstFailedBlock = blkID;
                    }
                }
                else
                {
                    verifiedBlocks++;
                }            

                // Uses the row-protection array, one bit per row; the chip-level array read
                // alongside it is ignored.
                if (IsBlkProtected(flashProt, row))
                {
                    protectedBlocks++;
                }

                blkID++;
                size += blockSize;
                UpdateProgressBar(size, flashSize);

                // For example flashSize 16384 with 128-byte rows stops after 128 rows, even if the
                // device reports more.
                if (size >= flashSize)
                {
                    // we're done
                    break;
                }
            }
            return hr;
        }

        /// <summary>
        /// Verifies the flash and the protection settings against the HEX file and logs a summary.
        /// It succeeds only when no row differs and the protection verification passes. A PROTECTED
        /// chip is logged and returns 0 without comparing.
        /// </summary>
        public override int Verify()
        {
            int hr = (int)ERROR_CODES.CY_ERROR;
            string msg = "";

            try
            {
                // The protection check comes before the HEX file is loaded.
                hr = PSoC4_IsChipNotProtected();
                if (!SUCCEEDED(hr))
                {
                    AppendTextWithStyleToLog("", "Chip is in PROTECTED mode. Any access to Flash is suppressed.", false, LogRowType.Regular);
                    return 0;
                }
                int hexFileSize;
                hr = pp.HEX_ReadFile(m_sHexFile, out hexFileSize, out m_lastError);
                if (!SUCCEEDED(hr))
                {
                    throw new System.Exception();
                }

                int flashSize;
                hr = IdentifyChip(ID_TYPE.SILICON_ID, out flashSize);
                if (!SUCCEEDED(hr))
                {
                    throw new System.Exception();
                }
                bool result = true;
                // `result` false with a success code means incompatible HEX, already logged; it
                // becomes ApplicationException and is reported as "Failed" through the general
                // catch below.
                hr = CheckHexAndDeviceCompatibility(out result);
                if (!SUCCEEDED(hr))
                {
                    throw new System.Exception();
                }

                if (result == false)
                {
                    throw new System.ApplicationException();
                }

                AppendTextWithStyleToLog("", "Verifying " + flashSize + " bytes of FLASH", false, LogRowType.Regular);

                int protected_blocks, verified_blocks, failed_blocks, first_failed;

                hr = PSoC4_VerifyInternal(flashSize, out protected_blocks, out verified_blocks, out failed_blocks,
                    out first_failed);
                if (!SUCCEEDED(hr))
                {
                    throw new System.Exception();
                }

                // Protected rows are not added here because each is already counted as verified or
                // failed.
                int totalBlocks = verified_blocks + failed_blocks;

                // hr now carries the protection verification result, which decides the "not
                // Verified" line and the final outcome below.
                hr = pp.PSoC4_VerifyProtect(out m_lastError);

                AppendTextWithStyleToLog("", " Total           : " + FormatNumber(totalBlocks, 4), false, LogRowType.Regular);
                AppendTextWithStyleToLog("", m_LogHeaderSeparatorSmall, false, LogRowType.Regular);
                AppendTextWithStyleToLog("", " Protected Blocks: " + FormatNumber(protected_blocks, 4), false, LogRowType.Regular);
                string blocksCountString = " Failed Blocks:    " + FormatNumber(failed_blocks, 4);
                if (failed_blocks > 0)
                {
                    blocksCountString += "     First Failed Block: " + first_failed;
                }
                AppendTextWithStyleToLog("", blocksCountString, false, LogRowType.Regular);
                AppendTextWithStyleToLog("", " Verified  Blocks: " + FormatNumber(verified_blocks, 4), false, LogRowType.Regular);
                if (!SUCCEEDED(hr))
                {
                    AppendTextWithStyleToLog("", "Protection Area is not Verified", false, LogRowType.Regular);
                }
                // A row mismatch or a protection mismatch each lead to "Failed".
                if (failed_blocks == 0 && SUCCEEDED(hr))
                {
                    msg = "Succeeded";
                    AppendTextWithStyleToLog("", msg, false, LogRowType.Regular);
                    return hr;
                }

                msg = "Failed";
                hr = (int)ERROR_CODES.CY_ERROR;
            }
            catch
            {
                msg = FormatErrorMsg();
                hr = (int)ERROR_CODES.CY_ERROR;
            }
            AppendTextWithStyleToLog("", msg, false, LogRowType.Error);
            return hr;
        }
        /// <summary>
        /// Initialises the debug access port and then runs the full Program sequence; an
        /// initialisation failure is reported through the progress callback with m_lastError.
        /// </summary>
        public override int PSoC3_Program_Debugger()
        {
            int hr = this.pp.DAP_InitChip(out m_lastError);
            if (!SUCCEEDED(hr))
            {
                UpdateIGenProg(100, m_lastError);
                return hr;
            }

            hr = Program();
            return hr;
        }

        /// <summary>
        /// Rows needed to cover flashSize: flashSize / rowSize, rounded down. A zero row size from
        /// the wrapper would throw DivideByZeroException.
        /// </summary>
        private int PSoC4_GetTotalFlashRowsCount(int flashSize, out int totalRows)
        {
            totalRows = 0;
            int hr, numBlocks, blockSize;
            hr = pp.PSoC4_GetFlashInfo(out numBlocks, out blockSize, out m_lastError);
            if (!SUCCEEDED(hr))
            {
                return hr;
            }
            // For example flashSize 32768 with 128-byte rows gives 256 rows; any remainder smaller
            // than a row is not counted.
            totalRows = flashSize / blockSize;
            return hr;
        }

        /// <summary>
        /// Programs rows 0..blksToProg-1 from the loaded HEX, skipping rows that
        /// IsNeededToProgramRow rejects, and returns a transfer-rate message based only on the rows
        /// actually written. The first failed row stops the loop and its code is returned.
        /// </summary>
        private int PSoC4_ProgramFlash(int flashSize, out string transferRateStr)
        {
            transferRateStr = string.Empty;
            int blksToProg = 0;
            int blkID = 0;
            int rowSize = 0;
            int num = 0;
            int hr = PSoC4_GetTotalFlashRowsCount(flashSize, out blksToProg);
            if (!SUCCEEDED(hr))
            {
                return hr;
            }

            // Only the row size from PSoC4_GetFlashInfo is used here; the row count comes from
            // flashSize.
            int dummy = 0;

            hr = pp.PSoC4_GetFlashInfo(out dummy, out rowSize, out m_lastError);
            if (!SUCCEEDED(hr))
            {
                return hr;
            }

            m_transferRateSw.Reset();
            m_transferRateSw.Start();

            // `i` and blkID advance together, so the same row index selects the HEX address (i *
            // rowSize) and the device row.
            for (int i = 0; i < blksToProg; i++)
            {
                int addr = i * rowSize;
                // With partial programming off, every row is written; with it on, all-zero HEX
                // rows are skipped but still counted for progress.
                if (IsNeededToProgramRow(addr, rowSize))
                {
                    hr = pp.PSoC4_ProgramRowFromHex(blkID, out m_lastError);
                    if (!SUCCEEDED(hr))
                    {
                        break;
                    }
                    num++;
                }

                blkID++;
                UpdateProgressBar(blkID, blksToProg);
                UpdateIGenProg(5, " " + blkID + " of " + blksToProg + " blocks");

                // The loop also ends here on the last row; hr is already success at that point.
                if (blkID >= blksToProg)
                {
                    // we're done
                    hr = 0;
                    break;
                }
            }

            m_transferRateSw.Stop();
            if (SUCCEEDED(hr))
            {
                // `num` counts written rows only, so partial programming reports the rate of the
                // rows actually sent.
                transferRateStr = FormatTransferRateMsg(m_transferRateSw.ElapsedMilliseconds, num, rowSize);
            }

            return hr;
        }

        /// <summary>
        /// Compares each row up to flashSize with the HEX image and fails on the first mismatch,
        /// recording that row in m_lastError; unlike PSoC4_VerifyInternal it does not count or read
        /// protection.
        /// </summary>
        private int PSoC4_VerifyFlash(int flashSize)
        {
            int hr;
            int blksToVerify = 0;
            int blkID = 0;

            hr = PSoC4_GetTotalFlashRowsCount(flashSize, out blksToVerify);
            if (!SUCCEEDED(hr))
            {
                return hr;
            }

            for (int i = 0; i < blksToVerify; i++)
            {
                int verifyStatus = 0;

                hr = pp.PSoC4_VerifyRowFromHex(blkID, out verifyStatus, out m_lastError);
                if (!SUCCEEDED(hr))
                {
                    return hr;
                }

                // Zero status means the row differs from the HEX data; for example a mismatch on
                // row 5 gives "Verification failed on 5 row."
                if (verifyStatus == 0)
                {
                    m_lastError = "Verification failed on " + blkID + " row.";
                    return (int)ERROR_CODES.CY_ERROR;
                }

                blkID++;
                UpdateProgressBar(blkID, blksToVerify);
                UpdateIGenProg(5, " " + blkID + " of " + blksToVerify + " blocks");
            }

            return hr;
        }

        /// <summary>
        /// Decides whether a row at the given HEX address must be programmed: always when partial
        /// programming is off, otherwise only when the HEX data for that row has a non-zero byte.
        /// </summary>
        private bool IsNeededToProgramRow(int address, int rowSize)
        {
            // Partial programming, check if non-zero data
            bool isNeeded = false;
            int ret = (int)ERROR_CODES.CY_ERROR;
            // The default `isNeeded` false applies only in partial mode when every byte is zero.
            if (!m_bPartialProgram)
            {
                isNeeded = true;
            }
            else
            {
                object data;
                ret = pp.HEX_ReadData(address, rowSize, out data, out m_lastError);

                // If the HEX data cannot be read, the row is programmed anyway rather than
                // skipped.
                if (!SUCCEEDED(ret))
                {
                    return true;
                }

                byte[] dataBuf = data as byte[];
                // For example a 128-byte row of all 0x00 is skipped, while a single 0x01 anywhere
                // forces programming.
                foreach (var b in dataBuf)
                {
                    if (b != 0)
                    {
                        isNeeded = true;
                        break;
                    }
                }
            }
            return isNeeded;
        }

        #endregion

        #region Custom methods implementation

        /// <summary>
        /// Full programming sequence: identify the chip, load and match the HEX, check the
        /// protection transition, erase, record the erased checksum, program (and optionally
        /// verify) rows, apply protection, and finally compare the programmed checksum with the HEX
        /// checksum. ApplicationException marks an expected refusal reported with m_lastError;
        /// other exceptions are reported with the formatted error.
        /// </summary>
        public override int Program()
        {
            int hr = 0;
            string msg = "";

            try
            {
                int flashSize;
                int hexFileSize;
                bool isCompatibilityWithHex;

                UpdateIGenProg(2, MSG_DEVICE_ID_CHECK);
                hr = IdentifyChip(ID_TYPE.SILICON_ID, out flashSize);
                if (!SUCCEEDED(hr))
                {
                    throw new System.Exception();
                }

                // Loads the HEX through ReadHexFile; the size it returns later limits how much
                // flash is programmed.
                hr = pp.ReadHexFile(m_sHexFile, out hexFileSize, out m_lastError);
                if (!SUCCEEDED(hr))
                {
                    throw new System.Exception();
                }

                hr = CheckHexAndDeviceCompatibility(out isCompatibilityWithHex);
                if (!SUCCEEDED(hr))
                {
                    throw new System.Exception();
                }
                if (isCompatibilityWithHex == false)
                {
                    throw new System.ApplicationException();
                }

                M0S8_Transition_Mode tMode;
                // Must run after the HEX is loaded, because it reads the requested chip protection
                // from it.
                hr = Get_Transition_Mode(out tMode);
                if (!SUCCEEDED(hr))
                {
                    throw new System.Exception();
                }
                if (tMode == M0S8_Transition_Mode.WRONG_TRANSITION)
                {
                    AppendTextWithStyleToLog("", m_lastError, false, LogRowType.Error);
                    throw new System.ApplicationException();
                }
                // OPEN→VIRGIN is always refused here, even though Get_Transition_Mode reports it
                // as a valid mode.
                if (tMode == M0S8_Transition_Mode.OPEN_VIRGIN)
                {
                    m_lastError = "Transition from OPEN to VIRGIN is not allowed. It will destroy the chip. Please contact Contoso if you need this specifically.";
                    AppendTextWithStyleToLog("", m_lastError, false, LogRowType.Error);
                    throw new System.ApplicationException();
                }

                UpdateIGenProg(3, "Erasing...");
                // On a PROTECTED chip this step changes protection and re-acquires the device
                // instead of calling the plain erase.
                hr = PSoC4_EraseAll_Internal();
                if (!SUCCEEDED(hr))
                {
                    UpdateIGenProg(13, "Failed to erase the flash");
                    throw new System.Exception();
                }

                AppendTextWithStyleToLog("", "Erase Succeeded", false, LogRowType.Regular);

                int erasedChecksum;
                // Baseline after erase; it is subtracted from the post-programming checksum so
                // that only the programmed content is compared with the HEX checksum.
                hr = pp.PSoC4_CheckSum(CUST_CHECKSUM_READ_CHUNK, out erasedChecksum, out m_lastError);
                if (!SUCCEEDED(hr))
                {
                    throw new System.Exception();
                }

                AppendTextWithStyleToLog("", "Programming of Flash Starting...", false, LogRowType.Regular);
                // Programs no more than the HEX holds; for example a 32768-byte device with a
                // 16384-byte HEX covers 128 rows of 128 bytes.
                flashSize = System.Math.Min(flashSize, hexFileSize);
                string transferRateMsg;
                hr = PSoC4_ProgramFlash(flashSize, out transferRateMsg);
                if (!SUCCEEDED(hr))
                {
                    UpdateIGenProg(14, "Failed to program the chip!");
                    throw new System.Exception();
                }

                if (!string.IsNullOrEmpty(transferRateMsg))
                {
                    AppendTextWithStyleToLog("", "> " + transferRateMsg, false, LogRowType.Minor);
                }

                AppendTextWithStyleToLog("", "Programming of Flash Succeeded", false, LogRowType.Regular);
                // Read-back verification runs only when m_bVerification is set and uses the same
                // reduced flashSize.
                if (this.m_bVerification)
                {
                    AppendTextWithStyleToLog("", "Verifying of Flash Starting...", false, LogRowType.Regular);

                    hr = PSoC4_VerifyFlash(flashSize);
                    if (!SUCCEEDED(hr))
                    {
                        throw new System.Exception();
                    }

                    AppendTextWithStyleToLog("", "Verifying of Flash Succeeded", false, LogRowType.Regular);
                }

                AppendTextWithStyleToLog("", "Doing Protect", false, LogRowType.Regular);

                // With chip lock disabled and a STANDARD transition, the HEX's chip-protection
                // byte is replaced with OPEN before protection is written, so the device ends OPEN
                // whatever the HEX requests.
                if (!m_bChipLockEnabled && tMode == M0S8_Transition_Mode.STANDARD)
                {
                    byte[] chProtection = {CHIP_PROT_OPEN};
                    hr = pp.HEX_WriteChipProtection(chProtection, out m_lastError);
                    if (!SUCCEEDED(hr))
                    {
                        throw new System.Exception();
                    }
                }

                // Writes protection from the wrapper's HEX data, including any OPEN override
                // written just above.
                hr = pp.PSoC4_ProtectAll(out m_lastError);
                if (!SUCCEEDED(hr))
                {
                    throw new System.Exception();
                }

                //// Give VIRGIN-OPEN mode a chance to pass
                if (tMode != M0S8_Transition_Mode.VIRGIN_OPEN)
                {
                    hr = pp.PSoC4_VerifyProtect(out m_lastError);
                    if (!SUCCEEDED(hr))
                    {
                        throw new System.Exception();
                    }
                }

                AppendTextWithStyleToLog("", "Doing Checksum", false, LogRowType.Regular);

                // Checksum Test
                int deviceCs; // accumulates increasing values each time
                int programmedCs = 0;
                // Read with the same argument as the erased baseline so the two values can be
                // subtracted.
                hr = pp.PSoC4_CheckSum(CUST_CHECKSUM_READ_CHUNK, out deviceCs, out m_lastError);
                if (!SUCCEEDED(hr))
                {
                    throw new System.Exception();
                }

                // Checksum Test
                programmedCs = deviceCs - erasedChecksum;

                ushort hexCs;
                hr = pp.ReadHexChecksum(out hexCs, out m_lastError);
                if (!SUCCEEDED(hr))
                {
                    throw new System.Exception();
                }

                // Keeps the low 16 bits of the difference: erased 0x0100 and programmed 0x12445
                // give 0x12345, masked to 0x2345, which must equal the HEX checksum.
                programmedCs &= 0xFFFF;
                if (programmedCs != hexCs)
                {
                    AppendTextWithStyleToLog("", HighlightFailure("Checksum Failed"), false, LogRowType.Error);
                    UpdateIGenProg(16,
                        "Failed at checksum (Expected: " + hexCs.ToString("X4") + " Actual: " +
                        programmedCs.ToString("X4"));
                    throw new System.ApplicationException();
                }

                UpdateIGenProg(7, "Succeeded!");
                msg = "Programming Succeeded";
                AppendTextWithStyleToLog("", msg, false, LogRowType.Regular);

                return hr;
            }
            catch (System.ApplicationException)
            {
                // Expected refusals and checksum mismatches end here; m_lastError carries the
                // reason shown by the progress callback.
                msg = "Programming Terminated";
                UpdateIGenProg(100, m_lastError);
                hr = (int)ERROR_CODES.CY_ERROR;
            }
            catch (System.Exception)
            {
                // Unexpected failures, including wrapper errors turned into exceptions above, are
                // reported with the formatted error.
                msg = FormatErrorMsg();
                UpdateIGenProg(100, msg);
                hr = (int)ERROR_CODES.CY_ERROR;
            }
            AppendTextWithStyleToLog("", msg, false, LogRowType.Error);
            return hr;
        }

        /// <summary>
        /// Clears the device differently depending on protection: an unprotected chip gets the
        /// wrapper's erase-all, while a PROTECTED chip has its chip protection rewritten to OPEN
        /// with an empty row-protection array and is then re-acquired.
        /// </summary>
        private int PSoC4_EraseAll_Internal()
        {
            int hr;
            hr = PSoC4_IsChipNotProtected();
            // PSoC4_IsChipNotProtected also fails when the protection read fails, which takes the
            // protected path too.
            if (SUCCEEDED(hr))
                hr = pp.PSoC4_EraseAll(out m_lastError);
            else
            {
                // Empty row-protection array paired with chip protection OPEN for the protection
                // write.
                byte[] protection = new byte[0];
                byte[] chProtection = {CHIP_PROT_OPEN};
                hr = pp.PSoC4_WriteProtection(protection, chProtection, out m_lastError);
                if (!SUCCEEDED(hr))
                {
                    return hr;
                }
                // The device is re-acquired after the protection write, and that result is
                // returned as the erase result.
                hr = pp.DAP_Acquire(out m_lastError);
            }
                
            return hr;
        }

        /// <summary>
        /// Identifies the chip and clears it through PSoC4_EraseAll_Internal; an erase failure
        /// becomes "EraseAll Failed", while an identification failure or exception is logged with
        /// the formatted error.
        /// </summary>
        public override int EraseAll()
        {
            int hr;
            string msg;

            try
            {
                int flashSize;
                hr = IdentifyChip(ID_TYPE.SILICON_ID, out flashSize);
                if (!SUCCEEDED(hr))
                {
                    throw new System.Exception();
                }

                hr = PSoC4_EraseAll_Internal();
                if (!SUCCEEDED(hr))
                {
                    // m_lastError from the erase is not logged on this path; only "EraseAll
                    // Failed" is.
                    throw new System.ApplicationException();
                }

                msg = "EraseAll Succeeded";
                AppendTextWithStyleToLog("", msg, false, LogRowType.Regular);

                return hr;
            }
            catch (System.ApplicationException)
            {
                msg = "EraseAll Failed";
                hr = (int)ERROR_CODES.CY_ERROR;
            }
            catch (System.Exception)
            {
                msg = FormatErrorMsg();
                hr = (int)ERROR_CODES.CY_ERROR;
            }

            AppendTextWithStyleToLog("", msg, false, LogRowType.Error);
            return hr;
        }

        /// <summary>
        /// Clears a single row by writing zeros and then reading the row back to check every byte
        /// is 0x00. The row must be within the device's row count and the bank must be 0. A
        /// PROTECTED chip is logged and returns 0 without writing.
        /// </summary>
        public override int EraseBlock(int blockId, int bankId)
        {
            int hr;
            string msg;

            try
            {
                int flashSize;
                hr = IdentifyChip(ID_TYPE.SILICON_ID, out flashSize);
                if (!SUCCEEDED(hr))
                {
                    throw new System.Exception();
                }

                hr = PSoC4_IsChipNotProtected();
                if (!SUCCEEDED(hr))
                {
                    AppendTextWithStyleToLog("", "Chip is in PROTECTED mode. Any access to Flash is suppressed.", false, LogRowType.Regular);
                    return 0;
                }

                AppendTextWithStyleToLog("", "Erasing Row: rowID = " + blockId , false, LogRowType.Regular);

                // Checking the values for compatibility
                if (bankId != 0)
                {
                    // Only bank 0 exists, so any other bankId is rejected before the device is
                    // touched.
                    AppendTextWithStyleToLog("", " BankID is out of range. This device has only one Bank", false, LogRowType.Error);
                    throw new System.ApplicationException();
                }

                int totalRows = 0;
                int blockSize = 0;
                hr = pp.PSoC4_GetFlashInfo(out totalRows, out blockSize, out m_lastError);
                if (!SUCCEEDED(hr))
                {
                    return hr;
                }

                // Valid rows are 0..totalRows-1; for example 256 rows allow 0..255. A negative
                // blockId is not rejected here.
                if (blockId >= totalRows)
                {
                    AppendTextWithStyleToLog("",
                        " RowID range for acquired device: [0.." + (totalRows - 1) + "]", false, LogRowType.Error);
                    AppendTextWithStyleToLog("", " RowID is out of range", false, LogRowType.Error);
                    throw new System.ApplicationException();
                }

                byte[] zeroRow = new byte[blockSize];
                for (int i = 0; i < zeroRow.Length; i++)
                    zeroRow[i] = 0;

                // The erase is done as a row write of zeros rather than a separate erase command.
                hr = pp.PSoC4_WriteRow(blockId, zeroRow, out m_lastError);
                if (!SUCCEEDED(hr))
                {
                    throw new System.Exception();
                }

                object buffer;
                // Read-back confirms the write; any non-zero byte counts as an error.
                hr = pp.PSoC4_ReadRow(blockId, out buffer, out m_lastError);
                if (!SUCCEEDED(hr))
                {
                    throw new System.Exception();
                }
                byte[] resultBuf = buffer as byte[];

                int errRecord = 0;
                // Counts every non-zero byte so the message reports how many failed, for example
                // "3 bytes are not 0x00".
                for (int i = resultBuf.GetLowerBound(0); i <= resultBuf.GetUpperBound(0); i++)
                {
                    if (resultBuf[i] != 0)
                    {
                        errRecord++;
                    }
                }

                if (errRecord != 0)
                {
                    string str = " EraseRow test is failed. " + errRecord.ToString() + " byte";
                    if (errRecord > 1)
                        str += "s are not 0x00";
                    else
                        str += " is not 0x00";
                    AppendTextWithStyleToLog("", str, false, LogRowType.Error);
                    throw new System.ApplicationException();
                }

                msg = "EraseRow Succeeded";
                AppendTextWithStyleToLog("", msg, false, LogRowType.Regular);
                return hr;
            }
            catch (System.ApplicationException)
            {
                msg = "EraseRow Failed";
                hr = (int)ERROR_CODES.CY_ERROR;
            }
            catch (System.Exception)
            {
                msg = FormatErrorMsg();
                hr = (int)ERROR_CODES.CY_ERROR;
            }
            AppendTextWithStyleToLog("", msg, false, LogRowType.Error);
            return hr;
        }

        /// <summary>
        /// Rewrites only the unprotected rows whose contents differ from the HEX image, copying
        /// each row's HEX data into the device. It returns counts of protected, matching and
        /// rewritten rows. The HEX address advances by one row per iteration, so row N always uses
        /// HEX data at N * blockSize.
        /// </summary>
        private int PSoC4_PatchInternal(int flashSize, out int protectedBlocks, out int matchedBlocks,
            out int distinctBlocks)
        {
            protectedBlocks = matchedBlocks = distinctBlocks = 0;
            int hr = 0;
            int size = 0;

            int blocks;
            int blockSize;
            hr = pp.PSoC4_GetFlashInfo(out blocks, out blockSize, out m_lastError);
            if (!SUCCEEDED(hr))
            {
                return hr;
            }

            object resProtData, resProtDataChip;
            hr = pp.PSoC4_ReadProtection(out resProtData, out resProtDataChip, out m_lastError);
            if (!SUCCEEDED(hr))
            {
                return hr;
            }
            byte[] protData = resProtData as byte[];

            int addr = 0;
            int blockID;

            for (blockID = 0; blockID < blocks; blockID++)
            {
                // Protected rows are counted and skipped without verification or writing.
                if (!IsBlkProtected(protData, blockID))
                {
                    int res = 0;
                    hr = pp.PSoC4_VerifyRowFromHex(blockID, out res, out m_lastError);
                    if (!SUCCEEDED(hr))
                    {
                        return hr;
                    }

                    if (res == 0) // Fail
                    {
                        distinctBlocks++;

                        object resData;
                        // The HEX data must hold at least blockSize bytes at this address, or the
                        // copy loop below throws.
                        hr = pp.HEX_ReadData(addr, blockSize, out resData, out m_lastError);
                        if (!SUCCEEDED(hr))
                        {
                            return hr;
                        }
                        byte[] data = resData as byte[];
                        byte[] resultData = new byte[blockSize];
                        // Copies exactly one row so the written buffer matches the device row size
                        // even if the HEX read returns more.
                        for (int j = 0; j < blockSize; j++)
                        {
                            resultData[j] = data[j];
                        }

                        hr = pp.PSoC4_WriteRow(blockID, resultData, out m_lastError);
                        if (!SUCCEEDED(hr))
                        {
                            return hr;
                        }
                    }
                    else
                    {
                        matchedBlocks++;
                    }
                }
                else // Protected
                {
                    protectedBlocks++;
                }

                // Address and size advance for protected and unprotected rows alike, keeping addr
                // aligned with blockID.
                addr += blockSize;
                size += blockSize;
                UpdateProgressBar(size, flashSize);
                if (size >= flashSize)
                {
                    break;
                }
            }

            return hr;
        }
        
        /// <summary>
        /// Updates the device to match the HEX file by rewriting only differing unprotected rows,
        /// logs the counts, and then checks that the whole-flash checksum equals the HEX checksum.
        /// A PROTECTED chip is logged and returns 0 without patching.
        /// </summary>
        public override int Patch()
        {
            int hr;
            string msg;

            try
            {
                // Checked before the HEX file or chip identification.
                hr = PSoC4_IsChipNotProtected();
                if (!SUCCEEDED(hr))
                {
                    AppendTextWithStyleToLog("", "Chip is in PROTECTED mode. Any access to Flash is suppressed.", false, LogRowType.Regular);
                    return 0;
                }

                int hexFileSize;
                hr = pp.HEX_ReadFile(m_sHexFile, out hexFileSize, out m_lastError);
                if (!SUCCEEDED(hr))
                {
                    throw new System.Exception();
                }

                int flashSize;
                hr = IdentifyChip(ID_TYPE.SILICON_ID, out flashSize);
                if (!SUCCEEDED(hr))
                {
                    throw new System.Exception();
                }

                bool result = true;
                hr = CheckHexAndDeviceCompatibility(out result);
                if (!SUCCEEDED(hr))
                {
                    throw new System.Exception();
                }

                if (result == false)
                {
                    throw new System.ApplicationException();
                }

                AppendTextWithStyleToLog("", "Patching Starting...", false, LogRowType.Regular);

                int protectedBlocks;
                int matchedBlocks;
                int distinctBlocks;

                // Wrapper errors from verify, read or write abort patching part-way; rows already
                // rewritten stay rewritten.
                hr = PSoC4_PatchInternal(flashSize, out protectedBlocks, out matchedBlocks, out distinctBlocks);
                if (!SUCCEEDED(hr))
                {
                    throw new System.Exception();
                }
                AppendTextWithStyleToLog("", "Patching Succeeded", false, LogRowType.Regular);
                // Each row is counted in exactly one of the three categories, so the sum is the
                // number of rows visited.
                int totalBlocks = protectedBlocks + matchedBlocks + distinctBlocks;

                AppendTextWithStyleToLog("", " Total           : " + FormatNumber(totalBlocks, 4), false, LogRowType.Regular);
                AppendTextWithStyleToLog("", m_LogHeaderSeparatorSmall, false, LogRowType.Regular);
                AppendTextWithStyleToLog("", " Protected Blocks: " + FormatNumber(protectedBlocks, 4), false, LogRowType.Regular);
                AppendTextWithStyleToLog("", " Distinct  Blocks: " + FormatNumber(distinctBlocks, 4), false, LogRowType.Regular);
                AppendTextWithStyleToLog("", " Matched   Blocks: " + FormatNumber(matchedBlocks, 4), false, LogRowType.Regular);

                AppendTextWithStyleToLog("", "Doing Checksum", false, LogRowType.Regular);
                uint deviceCheckSum;
                short fileCheckSumVal;
                ushort fileCheckSum;
                // Summed over flashSize / rowSize rows, so a row-size remainder is excluded, and
                // compared in 16 bits as in CheckSum.
                hr = PSoC4_CheckSum_Internal(flashSize, out deviceCheckSum);
                deviceCheckSum &= 0xFFFF;
                if (!SUCCEEDED(hr))
                {
                    throw new System.Exception();
                }

                hr = pp.HEX_ReadChecksum(out fileCheckSumVal, out m_lastError);
                if (!SUCCEEDED(hr))
                {
                    throw new System.Exception();
                }

                fileCheckSum = (ushort)fileCheckSumVal;
                // A mismatch after patching, for example from protected rows that were left
                // different, fails the whole operation.
                if (deviceCheckSum != fileCheckSum)
                {
                    AppendTextWithStyleToLog("", "Checksum Failed", false, LogRowType.Error);
                    throw new System.ApplicationException();
                }

                msg = "Patch Succeeded";
                AppendTextWithStyleToLog("", msg, false, LogRowType.Regular);

                return hr;
            }
            catch (System.ApplicationException)
            {
                msg = "Patch Failed";
                hr = (int)ERROR_CODES.CY_ERROR;
            }
            catch (System.Exception)
            {
                msg = FormatErrorMsg();
                hr = (int)ERROR_CODES.CY_ERROR;
            }

            AppendTextWithStyleToLog("", msg, false, LogRowType.Error);
            return hr;
        }

        /// <summary>
        /// Reports the device memory as a single flash region starting at 0 and flashSize bytes
        /// long, or an empty list when the chip cannot be identified.
        /// </summary>
        public override int ScanMemListFromDevice(out List<MemDescriptors.CyMemBase> memTypesList)
        {
            memTypesList = new List<MemDescriptors.CyMemBase>();
            int hr;
            string msg;
            try
            {
                int flashSize;
                hr = IdentifyChip(ID_TYPE.SILICON_ID, out flashSize);
                if (!SUCCEEDED(hr))
                {
                    return (int)ERROR_CODES.CY_ERROR;
                }
                // Added only after successful identification; on failure the list stays empty.
                memTypesList.Add(new MemDescriptors.CyMemFlash(0, flashSize));
            }
            catch
            {
                hr = (int)ERROR_CODES.CY_ERROR;
                msg = FormatErrorMsg();
                AppendTextWithStyleToLog("", msg, false, LogRowType.Error);
            }
            return hr;
        }

        /// <summary>
        /// Auto-detects the device by silicon ID, storing it in m_ActiveDevice, which
        /// CheckHexAndDeviceCompatibility later reads, and returns its family, name and flash size.
        /// Any failure returns "Not Detected" names and size 0.
        /// </summary>
        public override int GetSocketChip(out string familyName, out string deviceName, out int flashSize)
        {
            int hr;
            try
            {
                // Detection overwrites m_ActiveDevice, even if it was set earlier.
                hr = AutoChipDetection_by_SiliconID(out m_ActiveDevice);
                if (!SUCCEEDED(hr))
                {
                    throw new System.Exception();
                }
                familyName = m_ActiveDevice.familyName;
                deviceName = m_ActiveDevice.deviceName;
                flashSize = m_ActiveDevice.flashSize;
            }
            catch
            {
                familyName = "Not Detected";
                deviceName = "Not Detected";
                flashSize = 0;
                hr = (int)ERROR_CODES.CY_ERROR;
            }
            return hr;
        }

        /// <summary>
        /// Returns the raw chip ID bytes; revisionId is always 0, and siliconId is null only when
        /// GetChipID throws.
        /// </summary>
        public override int GetSiliconId(out byte[] siliconId, out int revisionId)
        {
            int hr = (int)ERROR_CODES.CY_SUCCESS;
            try
            {
                siliconId = GetChipID();
                revisionId = 0; // M0S8 family doesn't know Rev ID number;
            }
            catch
            {

                siliconId = null;
                revisionId = 0;
                hr = (int)ERROR_CODES.CY_ERROR;
            }

            return hr;
        }
        #endregion
    }
}
