/*
 * Specializes the PSoC5ops flow for one device variant. Most public operations run the base
 * operation and then call Allow_Reset_Hard, a single register write whose status is ignored, so
 * each operation leaves hard reset allowed; Program makes that call first instead. The hex
 * compatibility check compares the hex JTAG ID with the chip ID and warns on revision 0. NVL
 * programming is reimplemented here. Custom checksum switches the probe to SoftReset acquire over
 * SWD and afterwards restores the earlier acquire mode.
 */
using System;
using System.Threading;
using PP_COM_Wrapper;

namespace ProgrammerLibrary
{
    class PSoC5ES2ops : PSoC5ops
    {
        protected override int CheckHexAndDeviceCompatibility(out bool result)
        {
            int retCode;
            object InFileData;
            int revIDfromHEX = 0;
            result = false;

            // Strict level 0 turns the check off and reports a match.
            if (m_iStrict == 0)
            {
                result = true;
                return 0;
            }

            /* Read siliconID embedded into hex file */
            var localID = GetChipID();
            retCode = pp.HEX_ReadJtagID(out InFileData, out m_lastError);
            if (!SUCCEEDED(retCode))
            {
                return retCode;
            }
            var hexID = InFileData as byte[];

            // Only the first four ID bytes are compared; any differing byte sets result to false.
            result = true;
            /* Compare Silicon ID */
            for (byte id = 0; id < 4; id++)
            {
                if (hexID[id] != localID[id])
                {
                    result = false;
                    break;
                }
            }
            if (!result)
            {
                m_lastError = "The hex file does not match with the acquired device, please check the device";
                AppendTextWithStyleToLog("ERROR! --->", m_lastError, false, LogRowType.Error);
                // A mismatch still returns status 0, so callers must check result rather than the
                // return code.
                return 0;
            }

            /* Hex file is compatible with device */
            /* Check if this device is old revision */
            retCode = GetRevisionID(out revIDfromHEX);
            // revIDfromHEX is filled by GetRevisionID, whose PSoC5ops override reads the revision
            // from a device register, not from the hex.
            if (!SUCCEEDED(retCode))
            {
                return retCode;
            }
            // Revision 0 only produces a warning, in the log and through the ID_CHECK status, and
            // the method still reports a match.
            if (revIDfromHEX == 0)
            {
                string warningMessage = "You are attempting to program an old version of the device, which is no longer " +
                    "supported. Contact Contoso technical support at the following web page to obtain a replacement part: " +
                    "www.contoso.example/go/support";
                
                AppendTextWithStyleToLog("WARNING!", warningMessage, false, LogRowType.Warning);
                UpdateIGenProg(CyProgrammingStatus.ID_CHECK, "Warning: " + warningMessage);
            }
            return 0;
        }
        /// <summary>
        /// This is a no-op, so for this variant only the conditional base.Fix48PinPackage call in
        /// ProgramNvlArrays changes the package I/O setup.
        /// </summary>
        protected override int Fix48PinPackage()
        {
            return 0;
        }

        /// <summary>
        /// Same NVL flow as the base PSoC5ops, but with no voltage check and no read-back verify;
        /// the 48-pin fix runs only when the hex and device user NVL call for it, and hard reset is
        /// re-allowed after the final acquire.
        /// </summary>
        protected override int ProgramNvlArrays(enumSonosArrays nvlArrayType, out bool f_NvlProgrammed)
        {
            f_NvlProgrammed = false;
            int returnCode;

            /* Setup reset hard bit only when NVL User section are going to be programmed */
            bool needUpdate = true;
            bool need48PinFix = false;
            if (nvlArrayType == PP_COM_Wrapper.enumSonosArrays.enumSonosArrays_USER)
            {
                object memBuffer;
                returnCode = pp.PSoC3_ReadNvlArray(128, out memBuffer, out m_lastError);
                if (!SUCCEEDED(returnCode))
                {
                    return returnCode;
                }
                var InvTrimData = memBuffer as byte[];

                object InFileData;
                returnCode = pp.HEX_ReadNvlCustom(0, InvTrimData.Length, out InFileData, out m_lastError);
                if (!SUCCEEDED(returnCode))
                {
                    return returnCode;
                }
                var NvlHexData = InFileData as byte[];

                if (NvlHexData.Length >= 4)
                {
                    // A hex byte 3 of 0x08 against device 0x00 sets needUpdate. The fix runs only
                    // when hex byte 2 has bit 7 set and device byte 0 bits 3..2 are not 10b. With
                    // fewer than four hex bytes, needUpdate stays true.
                    needUpdate = (((NvlHexData[3] ^ InvTrimData[3]) & 0x08) == 0x08);
                    need48PinFix = ((NvlHexData[2] & 0x80) == 0x80) && ((InvTrimData[0] & 0x0C) != 0x08);
                    if (need48PinFix)
                    {
                        base.Fix48PinPackage();
                    }
                }
            }

            object devArraysInfo;
            returnCode = pp.PSoC3_GetSonosArrays(nvlArrayType, out devArraysInfo, out m_lastError);
            if (!SUCCEEDED(returnCode))
            {
                return returnCode;
            }
            // The array info is two-dimensional: row 0 holds each NVL address and row 1 its
            // length, one column per array.
            var arr = devArraysInfo as System.Array;
            int currNvlOffset = 0;

            for (int i = arr.GetLowerBound(1); i <= arr.GetUpperBound(1); i++)
            {
                int nvlAddr = (int)arr.GetValue(0, i);
                int nvlLength = (int)arr.GetValue(1, i);
                object dataFromHex;
                /* Read data with appropriate command */
                if (nvlArrayType == enumSonosArrays.enumSonosArrays_USER)
                {
                    returnCode = pp.HEX_ReadNvlCustom(currNvlOffset, nvlLength, out dataFromHex, out m_lastError);
                }
                else
                {
                    returnCode = pp.HEX_ReadNvlWo(currNvlOffset, nvlLength, out dataFromHex, out m_lastError);
                }
                if (!SUCCEEDED(returnCode))
                {
                    return returnCode;
                }
                var data = dataFromHex as byte[];
                // Hex offsets accumulate across arrays: lengths of 4 then 16 read the hex at
                // offsets 0 and 4.
                currNvlOffset += nvlLength;
                bool isDataEqual;
                returnCode = CompareNVLvsHEX(nvlAddr, data, out isDataEqual);
                if (!SUCCEEDED(returnCode))
                {
                    return returnCode;
                }
                // An array is written only when its device contents differ from the hex, and
                // f_NvlProgrammed reports whether any write happened.
                if (!isDataEqual)
                {
                    /* Program NVL Arrays */
                    f_NvlProgrammed = true;
                    returnCode = pp.PSoC3_WriteNvlArray(nvlAddr, data, out m_lastError);
                    if (!SUCCEEDED(returnCode))
                    {
                        return returnCode;
                    }
                }
            }

            if (nvlArrayType == enumSonosArrays.enumSonosArrays_USER)
            {
                if (needUpdate)
                {
                    // The acquire status becomes the result; the status of the following
                    // Allow_Reset_Hard call is ignored.
                    returnCode = pp.DAP_Acquire(out m_lastError);
                    Allow_Reset_Hard();
                }
            }

            return returnCode;
        }

        /// <summary>
        /// Writes 0x40 to the register at 0x400046E8. The error text goes to a local, so
        /// m_lastError from the surrounding operation is not overwritten.
        /// </summary>
        int Allow_Reset_Hard()
        {
            string err;
            return pp.DAP_WriteIO(0x400046E8, 0x40, out err);
        }

        public override int CheckSum()
        {
            int returnCode = base.CheckSum();
            Allow_Reset_Hard();
            return returnCode;
        }

        public override int CustomChecksum()
        {
            int returnCode;
            string oldAcquireMode = AcquireModeStr.Reset;

            try
            {
                // Only SWD is accepted; any other protocol fails through the catch block with
                // status -1.
                if (m_protocol != enumInterfaces.SWD)
                {
                    m_lastError += string.Format("FAILED! Custom checksum operation is not supported for PSoC 5LP devices via {0} protocol",
                                m_protocol);
                    throw new Exception();
                }
                // The mode read here, or re-read below before switching, is what the finally block
                // restores; a failed read assumes Reset.
                returnCode = pp.GetAcquireMode(out oldAcquireMode, out m_lastError);

                if (!SUCCEEDED(returnCode))
                {
                    oldAcquireMode = AcquireModeStr.Reset;
                }

                // Already in SoftReset: the base checksum runs on the current acquisition without
                // releasing the chip.
                if (oldAcquireMode == AcquireModeStr.SoftReset)
                {
                    returnCode = base.CustomChecksum();
                }
                else
                {
                    Allow_Reset_Hard();

                    // The chip is released before being reacquired in SoftReset mode below; the
                    // release status is not checked.
                    pp.DAP_ReleaseChip(out m_lastError);

                    returnCode = pp.GetAcquireMode(out oldAcquireMode, out m_lastError);
                    // In Power acquire mode the code waits 100 ms. If power status bit 0x02 is
                    // clear, it turns power on and waits another 50 ms, so the target is powered
                    // for the SoftReset acquire.
                    if (SUCCEEDED(returnCode) && oldAcquireMode == AcquireModeStr.Power)
                    {
                        Thread.Sleep(100);
                        int powerStatus;
                        returnCode = pp.GetPower(out powerStatus, out m_lastError);
                        if (SUCCEEDED(returnCode) && (powerStatus & 0x02) == 0)
                        {
                            pp.PowerOn(out m_lastError);
                            Thread.Sleep(50);
                        }
                    }

                    returnCode = pp.SetAcquireMode(AcquireModeStr.SoftReset, out m_lastError);

                    if (SUCCEEDED(returnCode))
                    {
                        // Each step runs only if the previous one succeeded, so the first
                        // failure's status reaches the acquire check below.
                        returnCode = pp.SetProtocol(m_protocol, out m_lastError);
                    }

                    /* Acquire device in SoftReset acquire mode without power cycle */
                    if (SUCCEEDED(returnCode))
                    {
                        // AcquireTarget.PSoC5_ES2 is 3 and is passed as the single parameter byte.
                        byte[] parameters = { (byte)AcquireTarget.PSoC5_ES2 };
                        returnCode = pp.DAP_AcquireChip1(parameters, out m_lastError);
                    }

                    if (SUCCEEDED(returnCode))
                    {
                        returnCode = base.CustomChecksum();
                    }
                    else
                    {
                        // Builds the message from the prior error, or FormatErrorMsg if there is
                        // none, ends it with a period and adds the GPIO note before throwing to
                        // the catch block.
                        m_lastError = string.IsNullOrEmpty(m_lastError) ? FormatErrorMsg() : m_lastError;
                        if (!m_lastError.EndsWith("."))
                        {
                            m_lastError += ".";
                        }

                        m_lastError = m_lastError + "\nAlso note that custom checksum operation is not "
                                                +   "supported for PSoC 5LP devices configured to use the debug pins as GPIO.";

                        throw new Exception();
                    }
                }
            }
            catch 
            {
                m_lastError = string.IsNullOrEmpty(m_lastError) ? FormatErrorMsg() : m_lastError;
                AppendTextWithStyleToLog(string.Empty, m_lastError, false, LogRowType.Error);
                returnCode = -1;
            }
            finally
            {
                // Runs on every path, including success and the SWD rejection, to put back the
                // mode that was read earlier.
                Allow_Reset_Hard();
                pp.SetAcquireMode(oldAcquireMode, out m_lastError);
            }

            return returnCode;
        }

        public override int Read()
        {
            int returnCode = base.Read();
            Allow_Reset_Hard();
            return returnCode;
        }

        public override int Verify()
        {
            int returnCode;
            returnCode = base.Verify();
            Allow_Reset_Hard();
            return returnCode;
        }

        /// <summary>
        /// Unlike the other wrappers, the register write runs before the base operation, and
        /// Program's status is returned directly.
        /// </summary>
        public override int Program()
        {
            Allow_Reset_Hard();
            return base.Program();
        }

        public override int EraseAll()
        {
            int returnCode = base.EraseAll();
            Allow_Reset_Hard();
            return returnCode;
        }

        public override int EraseBlock(int blockId, int bankId)
        {
            int returnCode = base.EraseBlock(blockId, bankId);
            Allow_Reset_Hard();
            return returnCode;
        }

        public override int Patch()
        {
            int returnCode = base.Patch();
            Allow_Reset_Hard();
            return returnCode;
        }
    }
}
