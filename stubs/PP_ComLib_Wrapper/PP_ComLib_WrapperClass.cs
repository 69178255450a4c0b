// Stand-in for the outside PP_ComLib_Wrapper library, a typed wrapper over the programmer's COM
// server that 014 (I2C bootloader host) and 015 (SFlash updater) use. It holds only the members
// they call, and hands every call on to PP_COM_Wrapper.PSoCProgrammerCOM_ObjectClass (on Mono the
// COM stand-in in stubs/PSoCProgrammerCOM/), with typed arrays in place of VARIANTs.
using System;
using System.Collections;
using System.Linq;
using PP_COM_Wrapper;

namespace PP_ComLib_Wrapper
{
    /// <summary>Same values as PP_COM_Wrapper.enumInterfaces.</summary>
    public enum enumInterfaces
    {
        enumI2C = 0x00000004,
        enumSWD = 0x00000008,
    }

    /// <summary>Same values as PP_COM_Wrapper.enumI2Cspeed.</summary>
    public enum enumI2Cspeed
    {
        e100kHz = 0x00000001,
    }

    public class PP_ComLib_WrapperClass
    {
        public delegate void DelegateOneStringParam(string param);

        public event DelegateOneStringParam OnConnect;
        public event DelegateOneStringParam OnDisconnect;

        const int S_OK = 0;
        const int E_FAIL = -1;

        // Made by w_ConnectToNotLess, so that a throwaway wrapper costs nothing.
        PSoCProgrammerCOM_ObjectClass m_pp;
        string m_sLastError = "";

        /// <summary>
        /// Connects to the COM server and fails when its version is below major.minor.
        /// </summary>
        public int w_ConnectToNotLess(int major, int minor)
        {
            try
            {
                m_pp = new PSoCProgrammerCOM_ObjectClass();
            }
            catch (Exception e)
            {
                m_sLastError = "Cannot connect to the programmer's COM server: " + e.Message;
                return E_FAIL;
            }
            m_pp.Connected += delegate(string name) { if (OnConnect != null) OnConnect(name); };
            m_pp.Disconnected += delegate(string name) { if (OnDisconnect != null) OnDisconnect(name); };

            string version = m_pp.Version();
            int[] parts = version.Split('.').Select(p => int.Parse(p)).ToArray();
            if (parts[0] < major || (parts[0] == major && parts.Length > 1 && parts[1] < minor))
            {
                m_sLastError = String.Format("COM server version {0} is older than {1}.{2}", version, major, minor);
                return E_FAIL;
            }
            return S_OK;
        }

        public string w_GetLastError()
        {
            return m_sLastError;
        }

        static T[] ToArray<T>(object data)
        {
            if (data == null) return new T[0];
            return ((IEnumerable)data).Cast<object>().Select(x => (T)Convert.ChangeType(x, typeof(T))).ToArray();
        }

        public int GetPorts(out string[] ports, out string strError)
        {
            object data;
            int hr = m_pp.GetPorts(out data, out strError);
            ports = ToArray<string>(data);
            return hr;
        }

        public int GetProgrammerCapsByName(string portName, out byte[] caps, out string strError)
        {
            object data;
            int hr = m_pp.GetProgrammerCapsByName(portName, out data, out strError);
            caps = ToArray<byte>(data);
            return hr;
        }

        public int OpenPort(string port, out string strError)
        {
            return m_pp.OpenPort(port, out strError);
        }

        public int ClosePort(out string strError)
        {
            return m_pp.ClosePort(out strError);
        }

        public int IsPortOpen(out int isOpen, out string strError)
        {
            return m_pp.IsPortOpen(out isOpen, out strError);
        }

        public int GetPower(out int power, out string strError)
        {
            return m_pp.GetPower(out power, out strError);
        }

        public int SetPowerVoltage(string voltage, out string strError)
        {
            return m_pp.SetPowerVoltage(voltage, out strError);
        }

        public int PowerOn(out string strError)
        {
            return m_pp.PowerOn(out strError);
        }

        public int SetProtocol(enumInterfaces protocol, out string strError)
        {
            return m_pp.SetProtocol((PP_COM_Wrapper.enumInterfaces)protocol, out strError);
        }

        public int SetProtocolConnector(int connector, out string strError)
        {
            return m_pp.SetProtocolConnector(connector, out strError);
        }

        public int I2C_SetSpeed(enumI2Cspeed speed, out string strError)
        {
            return m_pp.I2C_SetSpeed((PP_COM_Wrapper.enumI2Cspeed)speed, out strError);
        }

        public int I2C_ResetBus(out string strError)
        {
            return m_pp.I2C_ResetBus(out strError);
        }

        public int I2C_GetDeviceList(out byte[] deviceList, out string strError)
        {
            object data;
            int hr = m_pp.I2C_GetDeviceList(out data, out strError);
            deviceList = ToArray<byte>(data);
            return hr;
        }

        public int I2C_DataTransfer(int deviceAddr, int mode, int readLen, byte[] dataIN, out byte[] dataOUT, out string strError)
        {
            object data;
            int hr = m_pp.I2C_DataTransfer(deviceAddr, mode, readLen, dataIN, out data, out strError);
            dataOUT = ToArray<byte>(data);
            return hr;
        }

        public int DAP_Acquire(out string strError)
        {
            return m_pp.DAP_Acquire(out strError);
        }

        public int DAP_ReleaseChip(out string strError)
        {
            return m_pp.DAP_ReleaseChip(out strError);
        }

        public int DAP_WriteIO(int baseAddr, int data, out string strError)
        {
            return m_pp.DAP_WriteIO(baseAddr, data, out strError);
        }

        public int DAP_ReadIO(int baseAddr, out int data, out string strError)
        {
            return m_pp.DAP_ReadIO(baseAddr, out data, out strError);
        }

        public int PSoC6_ReadProtection(out byte chipProtect, out string strError)
        {
            return m_pp.PSoC6_ReadProtection(out chipProtect, out strError);
        }

        public int PSoC6_GetSiliconID(out object siliconID, out int familyIdHi, out int familyIdLo, out int revisionIdMaj, out int revisionIdMin, out int siliconIdHi, out int siliconIdLo, out int sromFmVersionMaj, out int sromFmVersionMin, out int protectState, out int lifeCycleStage, out string strError)
        {
            return m_pp.PSoC6_GetSiliconID(out siliconID, out familyIdHi, out familyIdLo, out revisionIdMaj, out revisionIdMin, out siliconIdHi, out siliconIdLo, out sromFmVersionMaj, out sromFmVersionMin, out protectState, out lifeCycleStage, out strError);
        }
    }
}
