/*
 * Carries out each PSoC1 programming operation (checksum, read, read to hex, verify, program,
 * erase, patch) through the pp calls, one flash block at a time. Each operation first calls
 * IdentifyAndGetBlocks, which fills the block size, bank count and blocks-per-bank fields that
 * every later helper divides by. Block addressing then goes through SelectBank, which splits a
 * global block number into a bank and an index within it. Helper failures are thrown as plain
 * Exceptions and logged through FormatErrorMsg by each operation's catch-all. Failures the
 * operation has already reported use ApplicationException.
 */
using System;
using System.Collections.Generic;
using PP_COM_Wrapper;

namespace ProgrammerLibrary
{
    /// <summary>
    /// PSoC1 (ISSP) operations on the programmer's generic calls: the flash is split into banks of
    /// blocks, and each block has a 2-bit protection code.
    /// </summary>
    class PSoC1Ops : PSoCxOps
    {
        /// <summary>
        /// Hex address at which HexDumpReadArrays writes the protection bytes, apart from the flash
        /// image written at PSOC_DEFAULT_FLASH_ADDR.
        /// </summary>
        public const uint PSOC1_FLASH_PROT_ADDR = 0x90400000;

        /// <summary>
        /// Filled by Read with blocks * m_blockSize bytes, with block n starting at offset n *
        /// m_blockSize; the PrintReadFlash_Del target then prints or dumps it.
        /// </summary>
        public byte[] m_baFlashImage;
        /// <summary>
        /// Two bits per block, four blocks to a byte, rebuilt by ReadProtection; CompareWithHex
        /// reads it when skipping protected blocks, so it must be refreshed for the current device
        /// first.
        /// </summary>
        public byte[] m_baFlashProtection;

        /// <summary>
        /// Called at the end of Read to output the arrays just read; it is PrintReadArrays except
        /// while ReadToHex runs.
        /// </summary>
        protected DelegateIntNoParam PrintReadFlash_Del;

        /// <summary>
        /// Set by GetFlashCharacteristics inside IdentifyAndGetBlocks; SelectBank, ReadHexBlock and
        /// ReadProtection all divide or multiply by them, so they hold the previous device's values
        /// until that call runs.
        /// </summary>
        int m_blockSize, m_banks, m_blocksPerBank;

        public PSoC1Ops()
        {
            // Sets the default output so that a plain Read logs the arrays rather than adding them
            // to hex data.
            PrintReadFlash_Del = PrintReadArrays;
        }

        #region Helpers

        protected override int GetSiliconIdMsg(out string idMsg, out string errMsg, bool doShortMsg = false)
        {
            // Built only from GetChipID; this override always returns S_OK with an empty error
            // message.
            idMsg = "Silicon ID: " + ConvertSiliconID_2_String(GetChipID());
            errMsg = string.Empty;
            return S_OK;
        }

        void ThrowIfFailed(int hr)
        {
            // Turns a failing result into a plain Exception, which skips any ApplicationException
            // handler and reaches the catch-all that logs FormatErrorMsg, so the message comes
            // from m_lastError as last set by the failing call.
            if (!SUCCEEDED(hr)) throw new Exception();
        }

        /// <summary>
        /// Identifies the chip and reads its flash geometry; returns the number of blocks
        /// </summary>
        int IdentifyAndGetBlocks(out int flashSize)
        {
            // The silicon ID check must pass before the geometry is read, and it also gives the
            // flash size in bytes.
            ThrowIfFailed(IdentifyChip(ID_TYPE.SILICON_ID, out flashSize));
            ThrowIfFailed(pp.GetFlashCharacteristics(out m_blockSize, out m_banks, out m_blocksPerBank, out m_lastError));
            // Takes the smaller of two block counts. For example, a 16384-byte flash with 64-byte
            // blocks gives 256; with 2 banks of 128 blocks the geometry also gives 256, so 256
            // blocks are used.
            return Math.Min(flashSize / m_blockSize, m_banks * m_blocksPerBank);
        }

        /// <summary>
        /// Selects the bank of a block; returns the block's index within that bank
        /// </summary>
        int SelectBank(int block)
        {
            // Global block numbers run across banks. For example, block 300 with 128 blocks per
            // bank selects bank 2 and returns index 44, which is the index the block calls take.
            ThrowIfFailed(pp.SetBank(block / m_blocksPerBank, out m_lastError));
            return block % m_blocksPerBank;
        }

        byte[] ReadHexBlock(int block)
        {
            object data;
            // The hex data is addressed linearly, not by bank. For example, block 3 with 64-byte
            // blocks is read from offset 192 for 64 bytes.
            ThrowIfFailed(pp.ReadHexData(block * m_blockSize, m_blockSize, out data, out m_lastError));
            return data as byte[];
        }

        int DeviceChecksum(int blocks)
        {
            int cs = 0;
            for (int block = 0; block < blocks; block++)
            {
                ushort blockCs;
                // Each block's checksum is asked for after its bank is selected, using the in-bank
                // index from SelectBank.
                ThrowIfFailed(pp.checksum(SelectBank(block), out blockCs, out m_lastError));
                cs += blockCs;
            }
            // The sum of the 16-bit block checksums is kept to 16 bits so that it compares with
            // the hex checksum. For example, 0xFFF0 + 0x0020 gives 0x10010, which is kept as
            // 0x0010.
            return cs & 0xFFFF;
        }

        int HexChecksum()
        {
            ushort cs;
            ThrowIfFailed(pp.ReadHexChecksum(out cs, out m_lastError));
            return cs;
        }

        void ReadProtection(int blocks)
        {
            // Four blocks share a byte, so the size rounds up. For example, 257 blocks need 65
            // bytes.
            m_baFlashProtection = new byte[(blocks + 3) / 4];
            // Reads one bank per pass until the banks cover all requested blocks, so a partly used
            // last bank is still read.
            for (int bank = 0; bank * m_blocksPerBank < blocks; bank++)
            {
                object data;
                int sscResult;
                ThrowIfFailed(pp.ReadProtection(bank, out data, out sscResult, out m_lastError));
                byte[] prot = data as byte[];
                // Bank b's bytes start at b * m_blocksPerBank / 4. For example, with 128 blocks
                // per bank, bank 1 starts at byte 32. The length is capped so that a bank reply
                // never writes past the array.
                Array.Copy(prot, 0, m_baFlashProtection, bank * m_blocksPerBank / 4,
                    Math.Min(prot.Length, m_baFlashProtection.Length - bank * m_blocksPerBank / 4));
            }
        }

        /// <summary>
        /// Returns how many blocks differ from the hex; with program set, rewrites them
        /// </summary>
        int CompareWithHex(int blocks, bool program, bool skipProtected, out int protectedBlocks, out int firstFailed)
        {
            int failed = 0;
            protectedBlocks = 0;
            firstFailed = 0;
            for (int block = 0; block < blocks; block++)
            {
                // Requires ReadProtection to have run for at least these blocks; protected blocks
                // are counted and skipped without moving the progress bar.
                if (skipProtected && IsBlockProtected(m_baFlashProtection, block))
                {
                    protectedBlocks++;
                    continue;
                }
                byte[] data = ReadHexBlock(block);
                int verResult, sscResult;
                // SelectBank here also leaves the bank selected for the WriteBlock below, which is
                // why that call can pass block % m_blocksPerBank directly.
                ThrowIfFailed(pp.VerifyBlock(SelectBank(block), data, out verResult, out m_lastError));
                if (verResult == 0)
                {
                    // A verResult of 0 counts as a mismatch; only the first mismatch sets
                    // firstFailed. firstFailed stays 0 when nothing fails, so callers check the
                    // returned count first.
                    if (failed++ == 0) firstFailed = block;
                    if (program) ThrowIfFailed(pp.WriteBlock(block % m_blocksPerBank, data, out sscResult, out m_lastError));
                }
                UpdateProgressBar(block + 1, blocks);
            }
            return failed;
        }

        /// <summary>
        /// Logs the protection rows and then the flash rows, each followed by its heading line; the
        /// flash rows also get m_baFlashProtection so that they can reflect each block's
        /// protection.
        /// </summary>
        private int PrintReadArrays()
        {
            string[][] rows;
            PrintProtectionInBuffer(m_baFlashProtection, m_blockSize, out rows);
            AppendRangeToLog(rows);
            AppendTextWithStyleToLog("", "    --- Flash Security Data ---", false, LogRowType.Regular);

            PrintFlashInBuffer(m_baFlashImage, m_baFlashProtection, m_blockSize, out rows);
            AppendRangeToLog(rows);
            AppendTextWithStyleToLog("", "    --- User's Flash Area ---", false, LogRowType.Regular);
            return S_OK;
        }

        private int HexDumpReadArrays()
        {
            // Used by ReadToHex instead of logging: the image and the protection bytes go into the
            // pending hex data at their two addresses, and HexAppedDataAndThrow throws when that
            // fails.
            HexDumpFlashInBuffer(PSOC_DEFAULT_FLASH_ADDR, m_baFlashImage, m_baFlashProtection, m_blockSize);
            HexAppedDataAndThrow(PSOC1_FLASH_PROT_ADDR, m_baFlashProtection, out m_lastError);
            return S_OK;
        }

        #endregion

        #region Operations

        public override int CheckSum()
        {
            string msg;
            try
            {
                int flashSize;
                // Only the geometry is needed here; no protection is read, because checksums cover
                // every block whatever its protection.
                int blocks = IdentifyAndGetBlocks(out flashSize);
                AppendTextWithStyleToLog("", "Attempt Checksum for " + flashSize + " bytes device", false, LogRowType.Regular);
                // The device checksum is taken before the hex file is read and is stored in
                // m_usChecksum, so the field holds the device value even when the comparison
                // fails.
                m_usChecksum = (ushort)DeviceChecksum(blocks);

                int imageSize;
                // The file is loaded here so that HexChecksum can report its checksum; imageSize
                // is not used in this operation.
                ThrowIfFailed(pp.ReadHexFile(m_sHexFile, out imageSize, out m_lastError));
                int fileCs = HexChecksum();
                AppendTextWithStyleToLog("", "Checksum of HEX File is 0x" + fileCs.ToString("X04"), false, LogRowType.Regular);
                AppendTextWithStyleToLog("", "Checksum of PSoC Flash is 0x" + m_usChecksum.ToString("X04"), false, LogRowType.Regular);
                if (fileCs == m_usChecksum)
                {
                    AppendTextWithStyleToLog("", "Matches HEX file", false, LogRowType.Regular);
                    return S_OK;
                }
                msg = "Mismatches with HEX file";
            }
            catch
            {
                // Covers both the identification and the pp failures thrown by the helpers; either
                // way E_FAIL is returned after the error is logged.
                msg = FormatErrorMsg();
            }
            AppendTextWithStyleToLog("", msg, false, LogRowType.Error);
            return E_FAIL;
        }

        public override int Read()
        {
            try
            {
                int flashSize;
                int blocks = IdentifyAndGetBlocks(out flashSize);
                AppendTextWithStyleToLog("", "Reading " + flashSize + " bytes of FLASH", false, LogRowType.Regular);
                // Protection is read first because the delegate called at the end prints or dumps
                // it together with the image.
                ReadProtection(blocks);
                // The buffer holds exactly the block count from IdentifyAndGetBlocks, so a flash
                // size that is not a multiple of the block size loses its tail.
                m_baFlashImage = new byte[blocks * m_blockSize];
                for (int block = 0; block < blocks; block++)
                {
                    object data;
                    int sscResult;
                    ThrowIfFailed(pp.ReadBlock(SelectBank(block), out data, out sscResult, out m_lastError));
                    // Copies exactly m_blockSize bytes of each block reply into its slot in the
                    // image.
                    Array.Copy(data as byte[], 0, m_baFlashImage, block * m_blockSize, m_blockSize);
                    UpdateProgressBar(block + 1, blocks);
                }
                // The delegate's result becomes Read's result, so a failing hex dump in ReadToHex
                // fails Read as well.
                return PrintReadFlash_Del();
            }
            catch
            {
                AppendTextWithStyleToLog("", FormatErrorMsg(), false, LogRowType.Error);
                return E_FAIL;
            }
        }

        public override int ReadToHex()
        {
            int hr = E_FAIL;
            try
            {
                // Swapping the delegate makes the Read below put its arrays into hex data instead
                // of the log; the finally block puts it back even when Read throws.
                PrintReadFlash_Del = HexDumpReadArrays;
                // The hex data is cleared before the read so that the new file holds only this
                // device's data.
                pp.HEX_RemoveAll(out m_lastError);
                // Read has already logged its own error, so ApplicationException is thrown to
                // reach the handler that only sets E_FAIL.
                if (!SUCCEEDED(Read()))
                    throw new ApplicationException();
                // Only the GaldeniaCompatible read type adds the checksum and metadata before the
                // file is written.
                if (m_eHexReadType == HexReadType.GaldeniaCompatible)
                    ThrowIfFailed(GenerateChecksumAndMetadata());
                hr = pp.HEX_WriteNewFile(m_sReadToHexFile, out m_lastError);
                ThrowIfFailed(hr);
            }
            catch (ApplicationException)
            {
                hr = E_FAIL;
            }
            catch
            {
                hr = E_FAIL;
                AppendTextWithStyleToLog("", FormatErrorMsg(), false, LogRowType.Error);
            }
            finally
            {
                PrintReadFlash_Del = PrintReadArrays;
            }
            // Runs on success and on failure alike, so no hex data is left for the next operation.
            pp.HEX_RemoveAll(out m_lastError);
            return hr;
        }

        public override int Verify()
        {
            string msg;
            try
            {
                int imageSize, flashSize, protectedBlocks, firstFailed;
                ThrowIfFailed(pp.ReadHexFile(m_sHexFile, out imageSize, out m_lastError));
                // Verifies only whole blocks present in the hex. For example, an 8192-byte image
                // with 64-byte blocks compares 128 blocks even on a 256-block device, and an image
                // of 100 bytes compares 1 block.
                int blocks = Math.Min(IdentifyAndGetBlocks(out flashSize), imageSize / m_blockSize);
                AppendTextWithStyleToLog("", "Verifying " + blocks * m_blockSize + " bytes of FLASH", false, LogRowType.Regular);
                ReadProtection(blocks);
                // Compares without writing and skips protected blocks, which is why the protection
                // is read just above.
                int failed = CompareWithHex(blocks, false, true, out protectedBlocks, out firstFailed);

                AppendTextWithStyleToLog("", " Protected Blocks: " + FormatNumber(protectedBlocks, 4), false, LogRowType.Regular);
                string blocksCountString = " Failed Blocks:    " + FormatNumber(failed, 4);
                if (failed > 0)
                    blocksCountString += "     First Failed Block: " + firstFailed;
                AppendTextWithStyleToLog("", blocksCountString, false, LogRowType.Regular);
                if (failed == 0)
                {
                    AppendTextWithStyleToLog("", "Succeeded", false, LogRowType.Regular);
                    return S_OK;
                }
                msg = "Failed";
            }
            catch
            {
                msg = FormatErrorMsg();
            }
            AppendTextWithStyleToLog("", msg, false, LogRowType.Error);
            return E_FAIL;
        }

        public override int PSoC3_Program_Debugger()
        {
            return Program();
        }

        /// <summary>
        /// Programs in a fixed order: the hex file and ID check, erase, block writes, optional
        /// verify, protect, then a checksum compare. An ApplicationException ends it as
        /// "Programming Terminated" with m_lastError sent to UpdateIGenProg, and any other failure
        /// sends the formatted error instead.
        /// </summary>
        public override int Program()
        {
            string msg;
            try
            {
                int imageSize, flashSize, protectedBlocks, firstFailed, sscResult;
                UpdateIGenProg(2, MSG_DEVICE_ID_CHECK);
                ThrowIfFailed(pp.ReadHexFile(m_sHexFile, out imageSize, out m_lastError));
                int blocks = IdentifyAndGetBlocks(out flashSize);
                // An image larger than the flash is rejected only when m_iStrict is non-zero;
                // otherwise the block count below cuts it to what fits.
                if (imageSize > flashSize && m_iStrict != 0)
                {
                    m_lastError = "The hex file is larger than the flash of the acquired device";
                    throw new ApplicationException();
                }
                // Whole image blocks only, never more than the device holds; the verify and the
                // checksum later use the same count.
                blocks = Math.Min(blocks, imageSize / m_blockSize);

                UpdateIGenProg(3, "Erasing...");
                // The whole flash is erased before writing, so blocks skipped below keep their
                // erased state.
                if (!SUCCEEDED(pp.EraseAll(out m_lastError)))
                {
                    UpdateIGenProg(13, "Failed to erase the flash");
                    throw new Exception();
                }
                AppendTextWithStyleToLog("", "Erase Succeeded", false, LogRowType.Regular);

                AppendTextWithStyleToLog("", "Programming of Flash Starting...", false, LogRowType.Regular);
                for (int block = 0; block < blocks; block++)
                {
                    byte[] data = ReadHexBlock(block);
                    // With m_bPartialProgram set, blocks that are all 0x00 are not written.
                    // EraseBlock checks an erased block for all 0x00 bytes, so such blocks already
                    // match after the erase.
                    if (!m_bPartialProgram || Array.Exists(data, b => b != 0))
                    {
                        if (!SUCCEEDED(pp.WriteBlock(SelectBank(block), data, out sscResult, out m_lastError)))
                        {
                            UpdateIGenProg(14, "Failed to program the chip!");
                            throw new Exception();
                        }
                    }
                    UpdateProgressBar(block + 1, blocks);
                    UpdateIGenProg(5, " " + (block + 1) + " of " + blocks + " blocks");
                }
                AppendTextWithStyleToLog("", "Programming of Flash Succeeded", false, LogRowType.Regular);

                if (m_bVerification)
                {
                    AppendTextWithStyleToLog("", "Verifying of Flash Starting...", false, LogRowType.Regular);
                    // Passes false for skipProtected, so no protection read is needed; any
                    // differing block fails, and firstFailed names the first one.
                    if (CompareWithHex(blocks, false, false, out protectedBlocks, out firstFailed) > 0)
                    {
                        m_lastError = "Verification failed on " + firstFailed + " block.";
                        throw new Exception();
                    }
                    AppendTextWithStyleToLog("", "Verifying of Flash Succeeded", false, LogRowType.Regular);
                }

                AppendTextWithStyleToLog("", "Doing Protect", false, LogRowType.Regular);
                // Protection is applied only after the writes and the verify, then checked by the
                // following call; either failure goes to the catch-all.
                ThrowIfFailed(pp.ProtectAll(out m_lastError));
                ThrowIfFailed(pp.VerifyProtect(out m_lastError));

                AppendTextWithStyleToLog("", "Doing Checksum", false, LogRowType.Regular);
                // Both checksums cover only the programmed block count, so flash beyond the image
                // is not part of the comparison.
                int deviceCs = DeviceChecksum(blocks);
                int fileCs = HexChecksum();
                if (deviceCs != fileCs)
                {
                    AppendTextWithStyleToLog("", HighlightFailure("Checksum Failed"), false, LogRowType.Error);
                    UpdateIGenProg(16, "Failed at checksum (Expected: " + fileCs.ToString("X4") + " Actual: " + deviceCs.ToString("X4"));
                    throw new ApplicationException();
                }

                UpdateIGenProg(7, "Succeeded!");
                AppendTextWithStyleToLog("", "Programming Succeeded", false, LogRowType.Regular);
                return S_OK;
            }
            catch (ApplicationException)
            {
                // m_lastError was set before each ApplicationException here, or earlier by a pp
                // call, and is what gets passed to UpdateIGenProg.
                msg = "Programming Terminated";
                UpdateIGenProg(100, m_lastError);
            }
            catch
            {
                msg = FormatErrorMsg();
                UpdateIGenProg(100, msg);
            }
            AppendTextWithStyleToLog("", msg, false, LogRowType.Error);
            return E_FAIL;
        }

        public override int EraseAll()
        {
            try
            {
                int flashSize;
                // Called only to identify the chip before erasing; the returned block count is not
                // needed.
                IdentifyAndGetBlocks(out flashSize);
                ThrowIfFailed(pp.EraseAll(out m_lastError));
                AppendTextWithStyleToLog("", "EraseAll Succeeded", false, LogRowType.Regular);
                return S_OK;
            }
            catch
            {
                AppendTextWithStyleToLog("", FormatErrorMsg(), false, LogRowType.Error);
                return E_FAIL;
            }
        }

        public override int EraseBlock(int blockId, int bankId)
        {
            string msg;
            try
            {
                int flashSize, sscResult;
                IdentifyAndGetBlocks(out flashSize);
                AppendTextWithStyleToLog("", "Erasing Block: blockID = " + blockId + ", bankID = " + bankId, false, LogRowType.Regular);
                // The geometry read above gives the valid ranges. For example, 2 banks of 128
                // blocks allow bankId 0..1 and blockId 0..127; anything else is logged with those
                // ranges and fails.
                if (bankId < 0 || bankId >= m_banks || blockId < 0 || blockId >= m_blocksPerBank)
                {
                    AppendTextWithStyleToLog("", " BlockID range for acquired device: [0.." + (m_blocksPerBank - 1) +
                        "], BankID range: [0.." + (m_banks - 1) + "]", false, LogRowType.Error);
                    throw new ApplicationException();
                }
                // The bank must be selected before the erase and the read-back, because both take
                // only the in-bank block index.
                ThrowIfFailed(pp.SetBank(bankId, out m_lastError));
                ThrowIfFailed(pp.EraseBlock(blockId, out sscResult, out m_lastError));

                object data;
                ThrowIfFailed(pp.ReadBlock(blockId, out data, out sscResult, out m_lastError));
                // Counts the bytes of the read-back block that are not 0x00; a single such byte
                // fails the erase test, and the count is logged.
                int errRecord = Array.FindAll(data as byte[], b => b != 0).Length;
                if (errRecord != 0)
                {
                    AppendTextWithStyleToLog("", " EraseBlock test is failed. " + errRecord + " byte(s) are not 0x00", false, LogRowType.Error);
                    throw new ApplicationException();
                }
                AppendTextWithStyleToLog("", "EraseBlock Succeeded", false, LogRowType.Regular);
                return S_OK;
            }
            catch (ApplicationException)
            {
                msg = "EraseBlock Failed";
            }
            catch
            {
                msg = FormatErrorMsg();
            }
            AppendTextWithStyleToLog("", msg, false, LogRowType.Error);
            return E_FAIL;
        }

        public override int Patch()
        {
            string msg;
            try
            {
                int imageSize, flashSize, protectedBlocks, firstFailed;
                ThrowIfFailed(pp.ReadHexFile(m_sHexFile, out imageSize, out m_lastError));
                // As in Verify, the count is limited to whole image blocks on the device.
                int blocks = Math.Min(IdentifyAndGetBlocks(out flashSize), imageSize / m_blockSize);
                AppendTextWithStyleToLog("", "Patching Starting...", false, LogRowType.Regular);
                ReadProtection(blocks);
                // With program set, each unprotected block that differs from the hex is rewritten,
                // and the count of differing blocks is returned.
                int distinct = CompareWithHex(blocks, true, true, out protectedBlocks, out firstFailed);
                AppendTextWithStyleToLog("", "Patching Succeeded", false, LogRowType.Regular);
                AppendTextWithStyleToLog("", " Protected Blocks: " + FormatNumber(protectedBlocks, 4), false, LogRowType.Regular);
                AppendTextWithStyleToLog("", " Distinct  Blocks: " + FormatNumber(distinct, 4), false, LogRowType.Regular);
                // Every compared block is protected, distinct or matched. For example, 128 blocks
                // with 4 protected and 10 distinct gives 114 matched.
                AppendTextWithStyleToLog("", " Matched   Blocks: " + FormatNumber(blocks - protectedBlocks - distinct, 4), false, LogRowType.Regular);

                AppendTextWithStyleToLog("", "Doing Checksum", false, LogRowType.Regular);
                // The checksum covers protected blocks as well, so a protected block that differs
                // from the hex makes the patch fail even after the rewrite.
                if (DeviceChecksum(blocks) == HexChecksum())
                {
                    AppendTextWithStyleToLog("", "Patch Succeeded", false, LogRowType.Regular);
                    return S_OK;
                }
                msg = "Patch Failed";
            }
            catch
            {
                msg = FormatErrorMsg();
            }
            AppendTextWithStyleToLog("", msg, false, LogRowType.Error);
            return E_FAIL;
        }

        public override int ScanMemListFromDevice(out List<MemDescriptors.CyMemBase> memTypesList)
        {
            memTypesList = new List<MemDescriptors.CyMemBase>();
            try
            {
                int flashSize;
                ThrowIfFailed(IdentifyChip(ID_TYPE.SILICON_ID, out flashSize));
                // Reports a single flash region from address 0 of the identified size; the
                // geometry is not read here.
                memTypesList.Add(new MemDescriptors.CyMemFlash(0, flashSize));
                return S_OK;
            }
            catch
            {
                AppendTextWithStyleToLog("", FormatErrorMsg(), false, LogRowType.Error);
                return E_FAIL;
            }
        }

        public override int GetSocketChip(out string familyName, out string deviceName, out int flashSize)
        {
            ActiveDevice detected;
            int hr = AutoChipDetection_by_SiliconID(out detected);
            // Detection counts only when it succeeds and names a device; only then is
            // m_ActiveDevice replaced.
            if (SUCCEEDED(hr) && detected.deviceName != null)
            {
                m_ActiveDevice = detected;
                familyName = m_ActiveDevice.familyName;
                deviceName = m_ActiveDevice.deviceName;
                flashSize = m_ActiveDevice.flashSize;
                return hr;
            }
            // When nothing is detected, the outputs are filled with placeholder text and a flash
            // size of 0 instead of being left unset.
            familyName = "Not Detected";
            deviceName = "Not Detected";
            flashSize = 0;
            return E_FAIL;
        }

        public override int GetSiliconId(out byte[] siliconId, out int revisionId)
        {
            siliconId = GetChipID();
            // This family has no revision in its ID, so revisionId is always 0 and the call always
            // returns S_OK.
            revisionId = 0;
            return S_OK;
        }

        #endregion
    }
}
