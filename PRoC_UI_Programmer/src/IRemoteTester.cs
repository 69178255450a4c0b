using System;

namespace RemoteTester_PRoC_UI
{
    /// <summary>
    /// What a test station calls on the running programmer over .NET Remoting: the IpcChannel
    /// "IPCTester_PRoC_GUI", object "RemoteTesterObject_PRoC_GUI"
    /// (ipc://IPCTester_PRoC_GUI/RemoteTesterObject_PRoC_GUI). A client references the program's
    /// assembly (PRoC_UI_Programmer.exe) and asks Activator.GetObject for this interface.
    /// </summary>
    public interface IRemoteTester
    {
        int TogglePower();
        int OpenPort(string port);
        int DisconnectPort();
        int ProgramAll();
        int Abort();
        int Help();
        int SetHexFile(string hexFile);
        int SetActiveFamily(string family);
        int SetActiveDevice(string device);
        int SetAcquireMode(string mode);
        int SetVerificationOption(bool state);
        int SetVoltageSource(enumVoltages source);
        int Exit();
        string GetLastError();
        void GetBuildNo(out int Major, out int Minor, out int Patch, out int Build);

    } //-- IRemoteTester

    /// <summary>
    /// The target supply, one bit each, as the programmer's COM server numbers them.
    /// </summary>
    public enum enumVoltages
    {
        VOLT_50V = 0x00000001,
        VOLT_33V = 0x00000002,
        VOLT_25V = 0x00000004,
        VOLT_18V = 0x00000008,
    }
} //-- RemoteTester_PRoC_UI
