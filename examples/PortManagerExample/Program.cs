// Example of the port manager (011 PP_Accessor loading 012 PP_PC_Wrapper): registers its folder and
// connects to it, lists the probe types
// and the probes, programs a hex file through a MiniProg3 over SWD and reads its start back with SWD
// packets, reads the port status, and sends I2C packets through a KitProg2.
// Usage: PortManagerExample.exe <hex file>
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;
using PP_Accessor;

namespace PortManagerExample
{
    class Program
    {
        static void Check(CyErrorCode err, string what)
        {
            Console.WriteLine(what + ": " + (err.IsOk ? "OK" : "failed, " + err.Message));
            if (err.IsNotOk)
                Environment.Exit(1);
        }

        static int Main(string[] args)
        {
            IPortManager_v1 manager;
            // Register this build folder as the programmer software's, the way its installer does,
            // and connect to the latest one registered.
            string folder = Path.GetDirectoryName(typeof(Program).Assembly.Location);
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Classes\TypeLib\{97FF1B53-6477-4BD1-8A29-ADDB58E862E5}\1.0\0\Win32"))
                key.SetValue("", Path.Combine(folder, "PP_COM_Wrapper.dll"));
            Check(PP_Accessor.PP_Accessor.ConnectToLatest(out manager), "ConnectToLatest (" + folder + ")");

            string[] types, ports;
            Check(manager.GetPortTypes((CyTransferProtocol)0xFF, out types), "GetPortTypes");
            foreach (string type in types)
            {
                CyTransferProtocol protocols;
                manager.GetProtocols(type, out protocols);
                Console.WriteLine("  " + type + ": " + protocols);
            }
            Check(manager.GetPorts((CyTransferProtocol)0xFF, out ports), "GetPorts");
            Console.WriteLine("  " + string.Join(", ", ports));

            // Program the hex file through the MiniProg3, over SWD.
            IPort_v1 mp3;
            Check(manager.OpenPort(Array.Find(ports, p => p.StartsWith(CyPortTypes.MP3)), out mp3), "OpenPort MiniProg3");
            Check(mp3.ApplySettings(CyTransferProtocol.SWD), "ApplySettings SWD");
            CyProgrammingStatus last = CyProgrammingStatus.ERROR_UNKNOWN;
            mp3.OnProgrammingStatusChanged += (step, msg) => { last = step; Console.WriteLine("  " + step + ": " + msg); };
            Check(mp3.Program(args[0], 0, null), "Program " + args[0]);
            while (mp3.IsProgramming())
            {
                // IsProgramming waits up to 2 s for the programming thread.
            }
            Console.WriteLine("  last status: " + last);

            // Read the first 8 bytes of flash back over SWD: MEM-AP TAR = 0, then DRW twice.
            byte[] result;
            Check(mp3.SendSwdPacket(new byte[] { 0x8B, 0, 0, 0, 0 }, out result), "SendSwdPacket write TAR 0");
            Check(mp3.SendSwdPacket(new byte[] { 0x9F }, out result), "SendSwdPacket read DRW");
            string flash = BitConverter.ToString(result, 1);
            Check(mp3.SendSwdPacket(new byte[] { 0x9F }, out result), "SendSwdPacket read DRW");
            Console.WriteLine("  flash: " + flash + "-" + BitConverter.ToString(result, 1));

            Dictionary<string, object> status;
            Check(mp3.GetPortStatus(out status), "GetPortStatus");
            foreach (KeyValuePair<string, object> item in status)
                Console.WriteLine("  " + item.Key + " = " + item.Value);

            // Write two bytes to register 0x10 of the I2C device at 0x50, then read them back.
            IPort_v1 kitProg2;
            Check(manager.OpenPort(Array.Find(ports, p => p.StartsWith(CyPortTypes.KITPROG2)), out kitProg2), "OpenPort KitProg2");
            Check(kitProg2.ApplySettings(CyTransferProtocol.I2C), "ApplySettings I2C");
            Check(kitProg2.SendI2CPacket(new byte[] { 0x50 << 1, 0x10, 0xCA, 0xFE }, 0, out result), "SendI2CPacket write 0x10: CA-FE");
            Check(kitProg2.SendI2CPacket(new byte[] { 0x50 << 1, 0x10, 0x50 << 1 | 1, 0, 0 }, 2, out result), "SendI2CPacket read 0x10");
            Console.WriteLine("  read back: " + BitConverter.ToString(result));

            Check(manager.ClosePort(kitProg2), "ClosePort KitProg2");
            Check(manager.ClosePort(mp3), "ClosePort MiniProg3");
            Check(PP_Accessor.PP_Accessor.Disconnect(manager), "Disconnect");
            return last == CyProgrammingStatus.FINISHED ? 0 : 1;
        }
    }
}
