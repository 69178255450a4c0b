/*
 * Adapts the PSoC3Ops programming flow for one device variant by overriding three steps. The
 * 48-pin package fix is a no-op here; the base version runs only when the hex file and the device
 * user NVL call for it. User NVL programming tests a few bits of the hex and device data,
 * delegates to the base flow, and reacquires the device when bit 3 of byte 3 differs. A row erase
 * is checked by reading the row back, plus its ECC bytes when ECC applies, and counting nonzero
 * bytes.
 */
using System;
using System.Windows.Forms;
using PP_COM_Wrapper;

namespace ProgrammerLibrary
{
    class PSoC3ES3ops : PSoC3Ops
    {
        protected override int Fix48PinPackage()
        {
            return 0;
        }
        protected override int ProgramNvlArrays(enumSonosArrays nvlArrayType, out bool f_NvlProgrammed)
        {
            int returnCode;
            bool needUpdate = true;
            bool need48PinFix = false;
            f_NvlProgrammed = false;

            // Only the user NVL array gets the bit tests; for other arrays needUpdate stays true
            // but plays no part after the base call.
            if (nvlArrayType == enumSonosArrays.enumSonosArrays_USER)
            {
                object deviceNvlObj;
                returnCode = pp.PSoC3_ReadNvlArray(128, out deviceNvlObj, out m_lastError);
                if (!SUCCEEDED(returnCode))
                {
                    return returnCode;
                }
                var deviceNvl = deviceNvlObj as byte[];

                object InFileData;
                // Reads as many bytes of the hex file's custom NVL data as the device returned, so
                // both buffers index alike.
                returnCode = pp.HEX_ReadNvlCustom(0, deviceNvl.Length, out InFileData, out m_lastError);
                if (!SUCCEEDED(returnCode))
                {
                    return returnCode;
                }
                var NvlHexData = InFileData as byte[];

                if (NvlHexData.Length >= 4)
                {
                    // needUpdate is set when bit 3 of byte 3 differs: hex 0x08 against device 0x00
                    // gives 0x08 and a reacquire later. need48PinFix requires bit 7 of hex byte 2
                    // to be set and device byte 0 bits 3..2 to differ from 10b, so a device byte 0
                    // of 0x08 skips the fix. With fewer than four hex bytes, neither test runs and
                    // needUpdate keeps its default of true.
                    needUpdate = (((NvlHexData[3] ^ deviceNvl[3]) & 0x08) == 0x08);
                    need48PinFix = ((NvlHexData[2] & 0x80) == 0x80) && ((deviceNvl[0] & 0x0C) != 0x08);
                    if (need48PinFix)
                    {
                        base.Fix48PinPackage();
                    }
                }
            }
            returnCode = base.ProgramNvlArrays(nvlArrayType, out f_NvlProgrammed);
            if (!SUCCEEDED(returnCode))
            {
                return returnCode;
            }

            if (nvlArrayType == enumSonosArrays.enumSonosArrays_USER)
            {
                if (needUpdate)
                {
                    // The status of this acquire replaces the base call's status as the method's
                    // result.
                    returnCode = pp.DAP_Acquire(out m_lastError);
                }
            }
            return returnCode;
        }

        
        public override int EraseBlock(int blockId, int bankId)
        {
            int returnCode = -1;
            string result = "";
            try
            {
                AppendTextWithStyleToLog("", String.Format("Erasing Row: ArrayID = {0}, rowID = {1}", bankId, blockId), false, LogRowType.Regular);

                Fix48PinPackage();

                int flashSize;
                int ArrayCnt;
                int ArrayRows;
                returnCode = pp.PSoC3_GetFlashArrayInfo(bankId, out flashSize, out ArrayCnt, out ArrayRows, out m_lastError);
                if (!SUCCEEDED(returnCode))
                {
                    return returnCode;
                }

                // Only the upper bound is checked: with an array count of 64, a row ID of 64 fails
                // and 63 passes. The ApplicationException leads to the short EraseRow Failed
                // message.
                if (blockId >= ArrayCnt)
                {
                    AppendTextWithStyleToLog("", String.Format(" RowID range for acquired device: [0..{0}]", ArrayCnt - 1), false, LogRowType.Error);
                    AppendTextWithStyleToLog("", " RowID is out of range", false, LogRowType.Error);
                    throw new ApplicationException();
                }

                int eccStatus;
                returnCode = pp.PSoC3_GetEccStatus(out eccStatus, out m_lastError);
                if (!SUCCEEDED(returnCode))
                {
                    throw new Exception();
                }

                // ECC bytes are read only when the third array-info value is nonzero and the ECC
                // status reads 0.
                bool chkEcc = (ArrayRows != 0) && (eccStatus == 0);

                /* Erase block by its address */
                returnCode = pp.PSoC3_EraseRow(bankId, blockId, out m_lastError);

                object dataFromChip;
                // Here the third argument is 0; the ECC read below passes 1. Any nonzero byte in
                // either read counts as an erase failure.
                returnCode = pp.PSoC3_ReadRow(bankId, blockId, 0, out dataFromChip, out m_lastError);
                if (!SUCCEEDED(returnCode))
                {
                    throw new Exception();
                }
                var buffer = dataFromChip as byte[];
                int ErrorCount = 0;
                for (int i = buffer.GetLowerBound(0); i <= buffer.GetUpperBound(0); i++)
                {
                    if (buffer[i] != 0)
                    {
                        ErrorCount++;
                    }
                }

                if (chkEcc)
                {
                    /* Read Flash ECC and compare */
                    returnCode = pp.PSoC3_ReadRow(bankId, blockId, 1, out dataFromChip, out m_lastError);
                    if (!SUCCEEDED(returnCode))
                    {
                        throw new Exception();
                    }

                    buffer = dataFromChip as byte[];
                    for (int i = buffer.GetLowerBound(0); i <= buffer.GetUpperBound(0); i++)
                    {
                        if (buffer[i] != 0)
                        {
                            ErrorCount++;
                        }
                    }
                }

                if (ErrorCount != 0)
                {
                    var failureMsg = String.Format(" EraseRow test is failed. {0} byte", ErrorCount);
                    // Picks singular or plural: a count of 1 gives "1 byte is not 0x00", and 3
                    // gives "3 bytes are not 0x00".
                    if (ErrorCount > 1)
                    {
                        failureMsg = String.Format("{0}s are not 0x00", failureMsg);
                    }
                    else
                    {
                        failureMsg = String.Format("{0} is not 0x00", failureMsg);
                    }
                    AppendTextWithStyleToLog("", failureMsg, false, LogRowType.Error);
                    throw new ApplicationException();
                }
                result = "EraseRow Succeeded";
                AppendTextWithStyleToLog("", result, false, LogRowType.Regular);
                return returnCode;
            }
            catch (ApplicationException)
            {
                // This exception is raised for out-of-range rows and nonzero bytes, whose details
                // were already logged. Other exceptions come from failed device calls and log
                // FormatErrorMsg instead.
                result = "EraseRow Failed";
                returnCode = -1;
            }
            catch (Exception)
            {
                result = FormatErrorMsg();
                returnCode = -1;
            }
            AppendTextWithStyleToLog("", result, false, LogRowType.Error);
            return returnCode;
        }
    }
}
