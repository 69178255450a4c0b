/*
 * Declares the contracts for a device programming library: ILibrary joins the device operations of
 * IPSoCxOperations with the settings of IParameters and adds a firmware upgrade. Operations return
 * an int status code and leave a message for GetLastError. Log text, progress, power state, the
 * detected chip and programming status are pushed to listeners through events. Settings such as
 * hex file, protocol, clock and acquire mode are set through IParameters before an operation runs.
 * IPSoCxParameters is a separate, smaller settings set that ILibrary does not inherit.
 */
using System.Collections.Generic;

using PP_COM_Wrapper;
using ProgrammerLibrary.MemDescriptors;

namespace ProgrammerLibrary
{
    interface ILibrary : IPSoCxOperations, IParameters
    {
        int UpgradeFirmware();
    }
    interface IPSoCxOperations
    {
        int CheckSum();
        int Read();
        int ReadToHex();
        int Verify();
        int PSoC3_Program_Debugger();
        int Program();
        int EraseAll();
        /// <summary>
        /// Argument order is block first, then bank; the PSoC3ES3ops implementation logs them as
        /// row ID and array ID.
        /// </summary>
        int EraseBlock(int blockId, int bankId);
        int CustomChecksum();
        int Patch();
        int GetSocketChip(out string familyName, out string deviceName, out int flashSize);
        int GetSiliconId(out byte[] siliconId, out int revisionId);
        int ScanMemListFromDevice(out List<CyMemBase> memTypesList);
        string GetLastError();
        event ProgrammerOperations.SetLogDelegate Event_AppendTextToLog;
        event ProgrammerOperations.SetLogWithStyleDelegate Event_AppendTextWithStyleToLog;
        event ProgrammerOperations.SetLogRangeDelegate Event_AppendRangeToLog;
        event ProgrammerOperations.SetProgressBarDelegate Event_UpdateProgressBar;
        event ProgrammerOperations.SetPowerStatus Event_UpdatePowerStatus;
        event ProgrammerOperations.SetDetectedChipName Event_UpdateChipName;
        event ProgrammerOperations.SetAutoChipDetectionDelegate Event_UpdateAutoChipDetection;
        event ProgrammerOperations.SetPSoC3ProgStatus Event_IGenProg;
    }
    interface IPSoCxParameters
    {
        void SetPPCOM(PP_COM_Wrapper.PSoCProgrammerCOM_ObjectClass pp);
        void SetChipID(byte[] chipID);
        void SetHexFile(string hexFile);
        void SetActiveDevice(ActiveDevice activeDevice);
        void SetVerification(bool verification);
        void SetAutoChipDetection(bool state);
        void SetStrict(int strict);
        void SetPartialProgram(bool PartialProgram);
        void SetClearEEPROM(bool ClearEEPROM);
        void SetChipLock(bool chipLock);
    }
    interface IParameters
    {
        void SetPPCOM(PP_COM_Wrapper.PSoCProgrammerCOM_ObjectClass pp);
        void SetHexFile(string hexFile);
        void SetFamily(string family);
        void SetDevice(string device);
        void SetAcquireMode(string mode);
        void SetVerification(bool verification);
        void SetAutoChipDetection(bool state);
        void SetProtocol(enumInterfaces protocol);
        void SetProtocolClock(enumFrequencies clock);
        enumFrequencies GetProtocolClock();
        void SetProtocolConnector(int connector);
        void SetStrict(int strict);
        void SetAutoReset(int mode);
        void SetPartialProgram(bool PartialProgram);
        void SetClearEEPROM(bool ClearEEPROM);
        void SetChipLock(bool chipLock);
        /// <summary>
        /// IrDr holds per-device IR and DR lengths in the same shape as the JtagChain struct, and
        /// selectedDevice picks one device in the chain.
        /// </summary>
        void SetJtagChainConfig(int selectedDevice, ushort[][] IrDr);
        void SetReadHexFile(string fileName);
        void SetReadHexFileType(HexReadType fileType);
        bool GetCustomChecksumIsIncludeRanges();
        /// <summary>
        /// Unlike the void setters, the custom checksum setters return an int status.
        /// </summary>
        int SetCustomChecksumIsIncludeRanges(bool isIncludeRanges);
        uint GetCustomChecksumMask();
        int SetCustomChecksumMask(uint mask);
        List<uint[]> GetCustomChecksumAddressRanges();
        int SetCustomChecksumAddressRanges(List<uint[]> addressRanges);
        int GetOpenedPort(out string port);
    }

}
