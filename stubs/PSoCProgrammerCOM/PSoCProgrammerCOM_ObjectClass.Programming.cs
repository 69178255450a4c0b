// Stand-in for the programmer COM server's programming members: the device database
// (DeviceTable.cs), the programmer firmware upgrade, and the acquire, ID, read, write, erase,
// verify, checksum and protection calls on the simulated chip (SimulatedTarget.cs, chosen by
// PP_SIMULATED_TARGET): the generic ISSP calls of PSoC 1, and the chip lookup and acquire
// (GetTarget/AcquireTarget) that the DAP_* and PSoC4_* members of
// PSoCProgrammerCOM_ObjectClass.Dap.cs share.
using System;
using System.Collections.Generic;

namespace PP_COM_Wrapper
{
    public partial class PSoCProgrammerCOM_ObjectClass
    {
        private int m_Bank;

        /// <summary>Firmware upgrades in progress, by probe: the blocks written and verified so far.</summary>
        private static readonly Dictionary<SimulatedProbe, int[]> m_Upgrades = new Dictionary<SimulatedProbe, int[]>();
        private const int FIRMWARE_BLOCKS = 8, FIRMWARE_BLOCK_SIZE = 64;
        private const string FIRMWARE_VERSION = "2.9";
        /// <summary>The firmware memory of each probe, as the upgrade leaves it.</summary>
        private static readonly Dictionary<SimulatedProbe, byte[]> m_ProbeFirmware = new Dictionary<SimulatedProbe, byte[]>();

        // ---- Device database ----

        public int GetFamilyList(out object familyList, out string strError)
        {
            List<string> families = new List<string>();
            foreach (SimulatedDevice d in SimulatedDevice.All)
                if (!families.Contains(d.m_Family))
                    families.Add(d.m_Family);
            familyList = Row(families);
            strError = "";
            return S_OK;
        }

        public int GetDeviceList(string family, out object deviceList, out string strError)
        {
            List<string> devices = SimulatedDevice.All.FindAll(d => d.m_Family == family).ConvertAll(d => d.m_Name);
            deviceList = Row(devices);
            strError = devices.Count == 0 ? "Family '" + family + "' is not in the database." : "";
            return devices.Count == 0 ? E_FAIL : S_OK;
        }

        /// <summary>Lists come back as one-row 2-D arrays.</summary>
        private static string[,] Row(List<string> items)
        {
            string[,] row = new string[1, items.Count];
            for (int i = 0; i < items.Count; i++)
                row[0, i] = items[i];
            return row;
        }

        public int GetDeviceInfo(string devNameDisp, out string family, out int familyCode, out int pins, out int flashSize, out int acquireModes, out object siliconIDs, out string strError)
        {
            SimulatedDevice device = SimulatedDevice.Find(devNameDisp);
            family = "";
            familyCode = pins = flashSize = acquireModes = 0;
            siliconIDs = new string[0];
            strError = "";
            if (device == null)
            {
                strError = "Device '" + devNameDisp + "' is not in the database.";
                return E_FAIL;
            }
            family = device.m_Family;
            familyCode = device.m_FamilyCode;
            pins = device.m_Pins;
            flashSize = device.m_FlashSize;
            acquireModes = SimulatedDevice.ACQUIRE_MODES;
            siliconIDs = device.SiliconIds();
            return S_OK;
        }

        private static int DevicesWith(Predicate<SimulatedDevice> match, out object deviceList, out string strError)
        {
            string[] names = SimulatedDevice.All.FindAll(match).ConvertAll(d => d.m_Name).ToArray();
            deviceList = names;
            strError = names.Length == 0 ? "No device in the database has this ID." : "";
            return names.Length == 0 ? E_FAIL : S_OK;
        }

        /// <summary>Devices whose silicon ID matches; the revision byte is not compared.</summary>
        public int GetDeviceListBySiliconID(object siliconID, byte ignoreRevisionID, out object deviceList, out string strError)
        {
            byte[] id = ToBytes(siliconID);
            // The ignoreRevisionID flag is not used. The revision byte is never compared in this
            // stub, whatever the flag says, while the server compares it unless the flag is set.
            return DevicesWith(d => d.Matches(id), out deviceList, out strError);
        }

        /// <summary>Devices whose listed ID equals the JTAG ID.</summary>
        public int GetDeviceMatchedList(object siliconID, out object deviceList, out string strError)
        {
            byte[] id = ToBytes(siliconID);
            string text = id != null && id.Length >= 4 ? SimulatedDevice.Format(id) : "";
            return DevicesWith(d => Array.IndexOf(d.SiliconIds(), text) >= 0, out deviceList, out strError);
        }

        public int SetChipType(int familyID, out string strError)
        {
            SimulatedProbe probe;
            // familyID is ignored. The call succeeds for any value once a probe is open, whereas
            // the server uses it to set the chip family it programs.
            return GetOpenedProbe(0, out probe, out strError) ? S_OK : E_FAIL;
        }

        /// <summary>status: the KitProg3/MiniProg4 status LED (0 off, 1 busy, 2 success, 3 error).</summary>
        public int SetProgrammerStatus(int status, out string strError)
        {
            SimulatedProbe probe;
            if (!GetOpenedProbe(0, out probe, out strError))
                return E_FAIL;
            probe.m_Leds[0] = status;
            return S_OK;
        }

        // ---- Programmer firmware upgrade ----

        /// <summary>The firmware the server carries for a probe type, in blocks.</summary>
        private static byte[] FirmwareImage(SimulatedProbe probe)
        {
            byte[] image = new byte[FIRMWARE_BLOCKS * FIRMWARE_BLOCK_SIZE];
            string seed = probe.m_Type + " " + FIRMWARE_VERSION;
            for (int i = 0; i < image.Length; i++)
                image[i] = (byte)(seed[i % seed.Length] + i);
            return image;
        }

        /// <summary>
        /// INITIALIZE gives the block count in blockNo; each UPGRADE_BLOCK writes the next block and
        /// each VERIFY_BLOCK checks the next one (blockNo: its index); FINALIZE ends the session and,
        /// once every block was written and verified, the probe runs the new firmware.
        /// </summary>
        public int UpdateProgrammer1(int cmd, string arguments, out int blockNo, out string strError)
        {
            SimulatedProbe probe;
            blockNo = 0;
            if (!GetOpenedProbe(0, out probe, out strError))
                return E_FAIL;
            lock (m_Upgrades)
            {
                int[] session;
                m_Upgrades.TryGetValue(probe, out session);
                if (cmd == (int)enumUpgradeFirmware.INITIALIZE)
                {
                    m_Upgrades[probe] = new int[2];
                    blockNo = FIRMWARE_BLOCKS;
                    return S_OK;
                }
                if (session == null)
                {
                    strError = "The firmware upgrade is not initialized.";
                    return E_FAIL;
                }
                byte[] image = FirmwareImage(probe);
                byte[] memory;
                if (!m_ProbeFirmware.TryGetValue(probe, out memory))
                    m_ProbeFirmware[probe] = memory = new byte[image.Length];
                switch ((enumUpgradeFirmware)cmd)
                {
                    case enumUpgradeFirmware.UPGRADE_BLOCK:
                        if (session[0] == FIRMWARE_BLOCKS)
                            break;
                        blockNo = session[0]++;
                        Array.Copy(image, blockNo * FIRMWARE_BLOCK_SIZE, memory, blockNo * FIRMWARE_BLOCK_SIZE, FIRMWARE_BLOCK_SIZE);
                        return S_OK;
                    case enumUpgradeFirmware.VERIFY_BLOCK:
                        if (session[1] == session[0])
                            break;
                        blockNo = session[1]++;
                        for (int i = blockNo * FIRMWARE_BLOCK_SIZE; i < (blockNo + 1) * FIRMWARE_BLOCK_SIZE; i++)
                            if (memory[i] != image[i])
                            {
                                strError = "Firmware block " + blockNo + " does not verify.";
                                return E_FAIL;
                            }
                        return S_OK;
                    case enumUpgradeFirmware.FINALIZE:
                        m_Upgrades.Remove(probe);
                        if (session[1] != FIRMWARE_BLOCKS)
                        {
                            strError = "The firmware upgrade is incomplete.";
                            return E_FAIL;
                        }
                        probe.m_Version = probe.m_Type + " Firmware " + FIRMWARE_VERSION;
                        return S_OK;
                }
                strError = "Firmware upgrade step " + cmd + " is out of order.";
                return E_FAIL;
            }
        }

        // ---- The chip on the probe ----

        /// <summary>
        /// The simulated chip on the open probe (for a Gen4 back-to-back part, the die the connector
        /// selects); with acquired set it must be acquired.
        /// </summary>
        private bool GetTarget(bool acquired, out SimulatedTarget target, out string strError)
        {
            SimulatedProbe probe;
            target = null;
            if (!GetOpenedProbe(0, out probe, out strError))
                return false;
            target = SimulatedTarget.Current;
            if (target == null)
            {
                strError = "No device '" + Environment.GetEnvironmentVariable(SimulatedTarget.SETTING) + "' in the device table (" + SimulatedTarget.SETTING + ").";
                return false;
            }
            if (target.m_Slave != null && probe.m_Connector == 1)
                target = target.m_Slave;
            if (acquired && !target.m_Acquired)
            {
                strError = "The target is not acquired.";
                return false;
            }
            return true;
        }

        /// <summary>Acquires through the probe's protocol: ISSP reaches PSoC 1 only, SWD and JTAG the others.</summary>
        private int AcquireTarget(bool issp, out string strError)
        {
            SimulatedTarget target;
            if (!GetTarget(false, out target, out strError))
                return E_FAIL;
            enumInterfaces protocol = m_Probe.m_Protocol;
            bool reached = issp ? protocol == enumInterfaces.ISSP && target.m_Device.IsPSoC1
                : (protocol == enumInterfaces.SWD || protocol == enumInterfaces.JTAG) && !target.m_Device.IsPSoC1;
            target.m_Acquired = reached;
            if (!reached)
                strError = "Failed to acquire the target: no response over " + protocol + ".";
            return reached ? S_OK : E_FAIL;
        }

        private int ReleaseTarget(out string strError)
        {
            SimulatedTarget target;
            if (!GetTarget(true, out target, out strError))
                return E_FAIL;
            target.m_Acquired = false;
            return S_OK;
        }

        private static bool SameBytes(byte[] a, byte[] b)
        {
            if (a == null || b == null || a.Length != b.Length)
                return false;
            for (int i = 0; i < a.Length; i++)
                if (a[i] != b[i])
                    return false;
            return true;
        }

        // ---- PSoC 1 (ISSP): banks of blocks ----

        public int Acquire(out string strError)
        {
            m_Bank = 0;
            return AcquireTarget(true, out strError);
        }

        public int ReleaseChip(out string strError)
        {
            return ReleaseTarget(out strError);
        }

        public int GetSiliconId(out object siliconID, out string strError)
        {
            SimulatedTarget target;
            siliconID = null;
            if (!GetTarget(true, out target, out strError))
                return E_FAIL;
            siliconID = target.SiliconId;
            return S_OK;
        }

        public int GetFlashCharacteristics(out int blockSize, out int banks, out int blocksPerBank, out string strError)
        {
            SimulatedTarget target;
            blockSize = banks = blocksPerBank = 0;
            if (!GetTarget(true, out target, out strError))
                return E_FAIL;
            blockSize = target.RowSize;
            blocksPerBank = Math.Min(target.Rows, 128);
            banks = target.Rows / blocksPerBank;
            return S_OK;
        }

        public int SetBank(int bank, out string strError)
        {
            SimulatedTarget target;
            if (!GetTarget(true, out target, out strError))
                return E_FAIL;
            if (bank < 0 || bank * 128 >= target.Rows)
            {
                strError = "Bank " + bank + " is out of range.";
                return E_FAIL;
            }
            m_Bank = bank;
            return S_OK;
        }

        /// <summary>The block of the selected bank, as a row of the whole flash; -1 if out of range.</summary>
        private int BankBlock(int blockID, out SimulatedTarget target, out string strError)
        {
            if (!GetTarget(true, out target, out strError))
                return -1;
            int row = m_Bank * Math.Min(target.Rows, 128) + blockID;
            if (blockID < 0 || blockID >= 128 || !target.ValidRow(row))
            {
                strError = "Block " + blockID + " is out of range.";
                return -1;
            }
            return row;
        }

        public int checksum(int blockID, out ushort checksum, out string strError)
        {
            SimulatedTarget target;
            checksum = 0;
            int row = BankBlock(blockID, out target, out strError);
            if (row < 0)
                return E_FAIL;
            checksum = (ushort)SimulatedTarget.Sum(target.m_Flash, row * target.RowSize, target.RowSize);
            return S_OK;
        }

        public int ReadBlock(int blockID, out object data, out int sscResult, out string strError)
        {
            SimulatedTarget target;
            data = null;
            sscResult = 0;
            int row = BankBlock(blockID, out target, out strError);
            if (row < 0)
                return E_FAIL;
            data = target.ReadRow(row);
            return S_OK;
        }

        public int WriteBlock(int blockID, object block, out int sscResult, out string strError)
        {
            SimulatedTarget target;
            sscResult = 0;
            int row = BankBlock(blockID, out target, out strError);
            if (row < 0)
                return E_FAIL;
            if (target.m_RowProtection[row] != 0)
            {
                strError = "Block " + blockID + " is protected.";
                return E_FAIL;
            }
            target.WriteRow(row, ToBytes(block));
            return S_OK;
        }

        public int VerifyBlock(int blockID, object block, out int verResult, out string strError)
        {
            SimulatedTarget target;
            verResult = 0;
            int row = BankBlock(blockID, out target, out strError);
            if (row < 0)
                return E_FAIL;
            verResult = SameBytes(ToBytes(block), target.ReadRow(row)) ? 1 : 0;
            return S_OK;
        }

        public int EraseBlock(int blockID, out int sscResult, out string strError)
        {
            SimulatedTarget target;
            sscResult = 0;
            int row = BankBlock(blockID, out target, out strError);
            if (row < 0)
                return E_FAIL;
            target.WriteRow(row, new byte[target.RowSize]);
            target.m_RowProtection[row] = 0;
            return S_OK;
        }

        public int EraseAll(out string strError)
        {
            SimulatedTarget target;
            if (!GetTarget(true, out target, out strError))
                return E_FAIL;
            target.EraseAll();
            return S_OK;
        }

        /// <summary>block: the 2-bit protection codes of the bank's blocks, four per byte.</summary>
        public int ReadProtection(int bank, out object block, out int sscResult, out string strError)
        {
            SimulatedTarget target;
            block = null;
            sscResult = 0;
            if (!GetTarget(true, out target, out strError))
                return E_FAIL;
            int perBank = Math.Min(target.Rows, 128);
            block = target.ProtectionCodes(bank * perBank, perBank);
            return S_OK;
        }

        /// <summary>Sets every block's 2-bit protection code from the loaded hex's protection data.</summary>
        private void ProtectFromHex(SimulatedTarget target)
        {
            byte[] codes = m_Hex.Read(HexImage.PROTECTION, (target.Rows + 3) / 4);
            for (int row = 0; row < target.Rows; row++)
                target.m_RowProtection[row] = (byte)((codes[row / 4] >> (2 * (row % 4))) & 3);
        }

        private bool ProtectionMatchesHex(SimulatedTarget target, out string strError)
        {
            strError = "";
            if (SameBytes(target.ProtectionCodes(0, target.Rows), m_Hex.Read(HexImage.PROTECTION, (target.Rows + 3) / 4)))
                return true;
            strError = "Protection data does not match the hex file.";
            return false;
        }

        public int ProtectAll(out string strError)
        {
            SimulatedTarget target;
            if (!GetTarget(true, out target, out strError))
                return E_FAIL;
            ProtectFromHex(target);
            return S_OK;
        }

        public int VerifyProtect(out string strError)
        {
            SimulatedTarget target;
            if (!GetTarget(true, out target, out strError))
                return E_FAIL;
            return ProtectionMatchesHex(target, out strError) ? S_OK : E_FAIL;
        }
    }
}
