/*
 * Adapts the PSoC3Ops flow by reimplementing register-level steps as DAP register reads and writes
 * at fixed addresses. NVL programming applies the 48-pin fix first. It then walks the device's NVL
 * arrays, compares each with the hex data and writes only the changed ones, after a supply voltage
 * check and with a read-back after every write. SPC status polling, EEPROM setup, byte reads, size
 * lookup and revision reads are replaced by register accesses. PSoC3_Program_Debugger configures
 * the debug port and then runs Program.
 */
using System;
using PP_COM_Wrapper;

namespace ProgrammerLibrary
{
    class PSoC5ops : PSoC3Ops
    {
        protected override int GetRevisionID(out int revIDfromChip)
        {
            int returnCode = 0;
            revIDfromChip = 0;

            try
            {
                // Only the low byte is kept, so 0x1234 gives 0x34; if the read throws, the
                // revision becomes 0 and the status stays 0.
                returnCode = pp.DAP_ReadIO(0x400046EC, out revIDfromChip, out m_lastError);
                revIDfromChip &= 0xff;
            }
            catch
            {
                revIDfromChip = 0;
            }
            return returnCode;
        }

        protected override int Fix48PinPackage()
        {
            int returnCode = 0;
            int regData;

            /* Fully enable 48-pin packages I/Os */
            pp.DAP_ReadIO(0x4000500A, out regData, out m_lastError);
            // This is a read-modify-write: bits 23..20 are kept, the rest are cleared, and
            // 0x050000 is set, so 0x00A12345 becomes 0x00A50000. Read and write statuses are
            // ignored and 0 is returned.
            regData = (regData & 0xf00000) | 0x050000;
            pp.DAP_WriteIO(0x4000500A, regData, out m_lastError);

            return returnCode;
        }

        protected override int ProgramNvlArrays(enumSonosArrays nvlArrayType, out bool f_NvlProgrammed)
        {
            f_NvlProgrammed = false;

            // Runs on every call; the PSoC5ES2ops subclass overrides this whole method and applies
            // the fix only conditionally.
            Fix48PinPackage();

            int returnCode;
            object devArraysInfo;

            returnCode = pp.PSoC3_GetSonosArrays(nvlArrayType, out devArraysInfo, out m_lastError);
            if (!SUCCEEDED(returnCode))
            {
                return returnCode;
            }
            // Row 0 of the two-dimensional array info holds NVL addresses and row 1 their lengths;
            // the hex offset grows by each length.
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
                currNvlOffset += nvlLength;
                bool isDataEqual;
                returnCode = CompareNVLvsHEX(nvlAddr, data, out isDataEqual);
                if (!SUCCEEDED(returnCode))
                {
                    return returnCode;
                }

                if (!isDataEqual)
                {
                    /* Program NVL Arrays */
                    bool allowNvlProgram;
                    // The status of the voltage query is ignored; a failed query leaves
                    // allowNvlProgram false, which stops programming just as an out-of-range
                    // voltage does.
                    IsNvlUpdatePhysicallyPossible(out allowNvlProgram);
                    if (!allowNvlProgram)
                    {
                        string nvlType = (nvlArrayType == enumSonosArrays.enumSonosArrays_USER ? "User NVLs" : "WO NVLs");
                        m_lastError = nvlType + " update failed. This operation can be completed in voltage range 1.8 - 3.3 V only.";
                        returnCode = -1;
                        // break leaves returnCode at -1 with m_lastError set and skips the
                        // remaining arrays.
                        break;
                    }

                    f_NvlProgrammed = true;
                    returnCode = pp.PSoC3_WriteNvlArray(nvlAddr, data, out m_lastError);
                    if (!SUCCEEDED(returnCode))
                    {
                        return returnCode;
                    }

                    /* Verify that data written */
                    returnCode = CompareNVLvsHEX(nvlAddr, data, out isDataEqual);
                    if (!SUCCEEDED(returnCode))
                    {
                        return returnCode;
                    }
                    if (!isDataEqual)
                    {
                        string nvlType = nvlArrayType == enumSonosArrays.enumSonosArrays_USER ? "User NVLs" : "WO NVLs";
                        m_lastError = "Failed to program " + nvlType;
                        returnCode = -1;
                        break;
                    }
                }
            }

            return returnCode;
        }

        int IsNvlUpdatePhysicallyPossible(out bool state)
        {
            int returnCode;
            int newVDDA;
            int newVDDD;

            returnCode = pp.GetPower1(out newVDDA, out newVDDD, out m_lastError);
            if(!SUCCEEDED(returnCode))
            {
                state = false;
                return returnCode;
            }

            // Only VDDD is judged here: values above 3700, in the units GetPower1 reports, refuse
            // the update.
            if (newVDDD > 3700)
            {
                state = false;
            }
            else
            {
                state = true;
            }

            return returnCode;
        }
        

        /// <summary>
        /// Polls the SPC status at 0x40004722 until bits 23..16 equal expectedData; a read of
        /// 0x00020000 matches 2. The timeout, counted in GetTickCount units, is tested at the top
        /// of the next pass, so a matching read made after the deadline still succeeds. A timeout
        /// returns -1 with the last status byte in the message.
        /// </summary>
        protected override long PSoC3_PollSpcStatusReg(int expectedData, int timeOut)
        {
            long returnCode = 0;
            bool isTimeOut = false;
            /* Status register offset */
            int addr = 0x40004722;
            int data = 0;
            int firstTicks = 0;
            int currentTicks = 0;

            /* First read ticks */
            firstTicks = GetTickCount();

            do
            {
                if (isTimeOut)
                {
                    string error = "Timeout of SPC polling. Lost communication with chip (Status = 0x" + data.ToString("X2") + ")";
                    m_lastError = error;
                    return -1;
                }

                returnCode = pp.DAP_ReadIO(addr, out data, out m_lastError);
                if (!SUCCEEDED(returnCode))
                {
                    return returnCode;
                }

                /* Last read ticks */
                currentTicks = GetTickCount();
                /* Check if time out elapsed */
                isTimeOut = (currentTicks - firstTicks) >= timeOut;

                data = (data >> 16) & 0xFF;
            }
            while (data != expectedData);

            return returnCode;
        }

        public override int PSoC3_Program_Debugger()
        {
            pp.PSoC3_DebugPortConfig(0, out m_lastError);
            // The statuses of the three setup calls are ignored; Program is virtual, so an
            // override such as the one in PSoC5ES2ops runs its own steps.
            pp.DAP_WriteIO(0x400043A0, 0xBF, out m_lastError);
            pp.DAP_WriteIO(0x40004200, 0x02, out m_lastError);
            return Program();
        }

        protected override int InitEEPROM()
        {
            int eeprom_addr = 0x43AC | 0x40000000;
            // The value is shifted into the byte lane chosen by the address's low two bits; for
            // 0x400043AC those bits are 0, so 17 is written unshifted.
            int eeprom_val = 17 << ((eeprom_addr & 0x3) * 8);
            return pp.PSoC3_WriteIO(eeprom_addr, eeprom_val, out m_lastError);
        }

        protected override int ReadEEPROMByte(int address, out byte data)
        {
            address |= 0x40000000;
            int tempRead;
            int retCode = pp.PSoC3_ReadIO(address, out tempRead, out m_lastError);

            // Extracts the byte lane named by the low two address bits: address 0x4001 gives a
            // shift of 8, returning bits 15..8 of the read word.
            tempRead = (tempRead >> (((address & 0x3) << 3) & 0xff) & 0xff);
            data = (byte)tempRead;
            return retCode;
        }

        
        protected override int PSoC3_GetEEPROMSize(out int size)
        {
            int chipData = 0;
            int retCode = 0;
            int[] eep = { 2 * 1024, 2 * 1024, 8 * 1024, 4 * 1024, 2 * 1024, 1024, 512, 256 };

            size = 0;

            retCode = pp.DAP_ReadIO(0x400046E1, out chipData, out m_lastError);
            
            if (!SUCCEEDED(retCode))
            {
                return retCode;
            }

            // Bits 10..8 index the size table, so 0x0300 gives index 3 and 4096 bytes; the method
            // returns 0 once the read succeeds.
            chipData = (chipData >> 8) & 0x7;

            if (chipData < eep.Length)
            {
                size = eep[chipData];
            }
            else
            {
                size = eep[0];
            }

            return 0;
        }
    }
}
