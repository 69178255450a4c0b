// Stand-in for the outside script generator component's contract (ScriptGenerator.IScriptGenerator),
// which 007 HEXtoSVF drives. It holds only the members MainForm calls.
using System;

namespace ScriptGenerator
{
    /// <summary>
    /// Every int result follows the HRESULT convention: zero or positive is success, negative is
    /// failure, and GetLastError then tells why.
    /// </summary>
    public interface IScriptGenerator : IDisposable
    {
        int SetFrequency(int frequency);
        int SetChainConfiguration(int hir, int tir, int hdr, int tdr);
        int SetTemperature(uint isNegative, uint absTemperature);
        int LoadHexFile(string hexFilePath);
        int DoHexConvertion(string hexFilePath, string scriptFilePath);
        string GetLastError();
    }
}
