namespace RemoteTester_CP_GUI
{
    /// <summary>
    /// The contract a remote test station calls over IPC: the public methods of
    /// Clock_Programmer.RemoteTester. Results are 0 on success, negative on failure.
    /// </summary>
    public interface IRemoteTester
    {
        int OpenPort(string port);
        int DisconnectPort();
        int ConnectToDUT();
        int DisconnectFromDUT();
        int LoadJedecFile(string jedPath);
        int SaveJedecFile(string jedPath);
        int ProgramAll();
        int CheckSum();
        int Read();
        int Verify();
        int SetActiveDevice(string device);
        int SetI2cAddress(byte address);
        int Exit();
        string GetLastError();
        void GetBuildNo(out int Major, out int Minor, out int Patch, out int Build);
    }
}
