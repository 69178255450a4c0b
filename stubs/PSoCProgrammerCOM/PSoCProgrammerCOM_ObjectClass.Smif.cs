// Stand-in for the programmer COM server's flash-loader members that the PSoC 6 SMIF path calls
// (FL_LoadElf, FL_SetRamForAlgorithms, FL_PrepareTarget, FL_ReleaseTarget, FL_IsApiExists,
// FL_ExecAPI and the CMSIS FL_ExecCmsisApi* calls), on the simulated chip of SimulatedTarget.cs.
// The stand-in runs no loader code: the loader file must exist, and its calls act on the external
// (SMIF) memory mapped at 0x18000000, which erases to 0xFF. Besides the CMSIS calls the loader
// offers two: CyEraseSector (address, size) and CyChecksum (address, size: the byte sum).
using System;
using System.IO;

namespace PP_COM_Wrapper
{
    public partial class PSoCProgrammerCOM_ObjectClass
    {
        private const uint SMIF_START = 0x18000000, SMIF_END = 0x1FFFFFFF;
        private const int SMIF_SECTOR = 0x1000;
        private const string API_ERASE_SECTOR = "CyEraseSector", API_CHECKSUM = "CyChecksum";

        /// <summary>0 none, 1 loader loaded, 2 RAM set, 3 target prepared (the loader runs).</summary>
        private int m_SmifLoaderState;

        private bool GetSmifLoader(int state, out SimulatedTarget target, out string strError)
        {
            if (!GetPSoC6(out target, out strError))
                return false;
            if (m_SmifLoaderState < state)
            {
                strError = state == 1 ? "No flash loader is loaded." : "The target is not prepared for the flash loader.";
                return false;
            }
            return true;
        }

        private static bool InSmif(int address, int size)
        {
            return (uint)address >= SMIF_START && size >= 0 && (uint)address + (uint)size - 1 <= SMIF_END;
        }

        private static void FillMemory(SimulatedTarget target, int address, int size, byte value)
        {
            for (int i = 0; i < size; i++)
                target.m_OtherMemory[(uint)address + (uint)i] = value;
        }

        public int FL_LoadElf(string path, out string strError)
        {
            SimulatedTarget target;
            if (!GetPSoC6(out target, out strError))
                return E_FAIL;
            if (!File.Exists(path))
            {
                strError = "Flash loader '" + path + "' is not found.";
                return E_FAIL;
            }
            m_SmifLoaderState = 1;
            return S_OK;
        }

        public int FL_SetRamForAlgorithms(int baseAddr, int maxSize, out string strError)
        {
            SimulatedTarget target;
            if (!GetSmifLoader(1, out target, out strError))
                return E_FAIL;
            // baseAddr is never used and only a positive maxSize is checked, while the server
            // places the loader's algorithms in target RAM at baseAddr.
            if (maxSize <= 0)
            {
                strError = "No RAM for the flash loader.";
                return E_FAIL;
            }
            m_SmifLoaderState = 2;
            return S_OK;
        }

        public int FL_PrepareTarget(bool cacheRAM, out string strError)
        {
            SimulatedTarget target;
            if (!GetSmifLoader(2, out target, out strError))
                return E_FAIL;
            // cacheRAM here, like restoreRAM in FL_ReleaseTarget, has no effect: target RAM is
            // neither saved nor restored, which the server does when these flags are set.
            m_SmifLoaderState = 3;
            return S_OK;
        }

        public int FL_ReleaseTarget(bool restoreRAM, out string strError)
        {
            SimulatedTarget target;
            if (!GetSmifLoader(1, out target, out strError))
                return E_FAIL;
            m_SmifLoaderState = Math.Min(m_SmifLoaderState, 2);
            return S_OK;
        }

        public int FL_IsApiExists(string apiName, out bool exists, out string strError)
        {
            SimulatedTarget target;
            exists = false;
            if (!GetSmifLoader(1, out target, out strError))
                return E_FAIL;
            exists = apiName == API_ERASE_SECTOR || apiName == API_CHECKSUM;
            return S_OK;
        }

        /// <summary>r0: address, r1: size. apiResult: 0 after an erase, the byte sum for a checksum.</summary>
        public int FL_ExecAPI(string apiName, int r0, int r1, int r2, int r3, int r4, int r5, int r6, int r7, int dataBufferAddr, int timeOut, object dataBuffer, out int apiResult, out string strError)
        {
            SimulatedTarget target;
            apiResult = -1;
            if (!GetSmifLoader(3, out target, out strError))
                return E_FAIL;
            // Only r0 and r1 reach the two APIs; r2 to r7, dataBufferAddr, dataBuffer and timeOut
            // are ignored, whereas the server loads the registers and runs the named function of
            // the loader.
            if (!InSmif(r0, r1) || (apiName != API_ERASE_SECTOR && apiName != API_CHECKSUM))
            {
                strError = "The loader has no API '" + apiName + "' for 0x" + r0.ToString("X8") + ".";
                return E_FAIL;
            }
            if (apiName == API_ERASE_SECTOR)
            {
                FillMemory(target, r0, r1, 0xFF);
                apiResult = 0;
            }
            else
                apiResult = SimulatedTarget.Sum(ReadMemory(target, (uint)r0, r1), 0, r1);
            return S_OK;
        }

        public int FL_ExecCmsisApiInit(int adr, int clk, int fnc, int timeOut, out int apiResult, out string strError)
        {
            SimulatedTarget target;
            apiResult = -1;
            if (!GetSmifLoader(3, out target, out strError))
                return E_FAIL;
            apiResult = InSmif(adr, 1) ? 0 : 1;
            return S_OK;
        }

        public int FL_ExecCmsisApiUnInit(int fnc, int timeOut, out int apiResult, out string strError)
        {
            SimulatedTarget target;
            apiResult = -1;
            if (!GetSmifLoader(3, out target, out strError))
                return E_FAIL;
            apiResult = 0;
            return S_OK;
        }

        /// <summary>Erases the 4 KB sector that holds adr.</summary>
        public int FL_ExecCmsisApiEraseSector(int adr, int timeOut, out int apiResult, out string strError)
        {
            SimulatedTarget target;
            apiResult = -1;
            if (!GetSmifLoader(3, out target, out strError))
                return E_FAIL;
            apiResult = InSmif(adr, 1) ? 0 : 1;
            if (apiResult == 0)
                FillMemory(target, adr & ~(SMIF_SECTOR - 1), SMIF_SECTOR, 0xFF);
            return S_OK;
        }

        public int FL_ExecCmsisApiProgramPage(int adr, int sz, int timeOut, object dataBuffer, out int apiResult, out string strError)
        {
            SimulatedTarget target;
            apiResult = -1;
            if (!GetSmifLoader(3, out target, out strError))
                return E_FAIL;
            byte[] data = ToBytes(dataBuffer);
            apiResult = InSmif(adr, sz) && data != null && data.Length >= sz ? 0 : 1;
            if (apiResult == 0)
                for (int i = 0; i < sz; i++)
                    target.m_OtherMemory[(uint)adr + (uint)i] = data[i];
            return S_OK;
        }

        /// <summary>apiResult: adr + sz when the memory holds dataBuffer, else the first address that differs.</summary>
        public int FL_ExecCmsisApiVerify(int adr, int sz, int timeOut, object dataBuffer, out int apiResult, out string strError)
        {
            SimulatedTarget target;
            apiResult = adr;
            if (!GetSmifLoader(3, out target, out strError))
                return E_FAIL;
            byte[] data = ToBytes(dataBuffer);
            if (!InSmif(adr, sz) || data == null || data.Length < sz)
            {
                strError = "Incorrect verify request.";
                return E_FAIL;
            }
            byte[] memory = ReadMemory(target, (uint)adr, sz);
            apiResult = adr + sz;
            for (int i = 0; i < sz; i++)
                if (memory[i] != data[i])
                {
                    apiResult = adr + i;
                    break;
                }
            return S_OK;
        }
    }
}
