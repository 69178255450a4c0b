/*
 * Starts the application. If the first argument is /regtool or /unregtool, it only adds or removes
 * this build's entry under HKEY_LOCAL_MACHINE and exits with a status code. Otherwise it registers
 * an IPC remoting endpoint and runs the main form.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using USBtoI2C;
using System.Globalization;
using System.Threading;
using Microsoft.Win32;
using System.Reflection;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting;

namespace USBtoI2C
{
    static class Program
    {
		/// <summary>
		/// Assigned only after the MainForm constructor returns, so code running inside that
		/// constructor still sees null here.
		/// </summary>
		public static MainForm frmMain;
		
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Fixes formatting and parsing on this thread to en-US, whatever the Windows regional
            // settings are.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");

            // args[0] is the executable path, so the switch is read from args[1]. Any other value
            // falls through to normal startup.
            string[] args = System.Environment.GetCommandLineArgs();

            if (args.Length >= 2)
            {
                string controlPanelUUID = "2FF8B5C5-7DFA-45EF-9600-2CCE73A29EE5";
                string version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                string registryRootPath = (IntPtr.Size == 8) ? @"Software\Wow6432Node" : @"Software";	// to support 32-bit application using on 64bit OS

                string registrySubKeyName = registryRootPath + @"\Galdenia\InstalledTools\{" + controlPanelUUID + "}";
                string registerOfThisTool = registrySubKeyName + @"\" + version;
                switch (args[1].ToLower())
                {
                    case "/regtool":	//enusre based on 32bit OS
                        try
                        {
                            // Writing under HKEY_LOCAL_MACHINE needs administrative rights.
                            // Success exits with 0 and any failure with -1; the GUI does not start
                            // in either case.
                            RegistryKey key = Registry.LocalMachine.CreateSubKey(registerOfThisTool,
                                        RegistryKeyPermissionCheck.ReadWriteSubTree);
                            key.SetValue("name", "Bridge Control Panel GUI");
                            key.SetValue("exepath", System.Reflection.Assembly.GetExecutingAssembly().Location);
                            key.Close();
                            Environment.Exit(0);
                        }
                        catch
                        {
                            Environment.Exit(-1);
                        }
                        break;

                    case "/unregtool":
                        try
                        {
                            // SubKeyCount is read again after this version's subkey is deleted, so
                            // removing the last version also removes the parent key. Failures exit
                            // with -2.
                            RegistryKey registrySubKey = Registry.LocalMachine.OpenSubKey(registrySubKeyName);
                            if (registrySubKey.SubKeyCount == 0)  // if no version is left, remove the entire key
                            {
                                Registry.LocalMachine.DeleteSubKey(registrySubKeyName);
                            }
                            else
                            {
                                Registry.LocalMachine.DeleteSubKey(registerOfThisTool);
                                if (registrySubKey.SubKeyCount == 0)
                                    Registry.LocalMachine.DeleteSubKey(registrySubKeyName); // remove BCP only with the same version
                            }
                            registrySubKey.Close();
                            Environment.Exit(0);
                        }
                        catch (Exception)
                        {

                            Environment.Exit(-2);
                        }
                        break;
                }
            }

            InitIPC();

			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			frmMain = new MainForm();
			Application.Run(frmMain);
		}

        /// <summary>
        /// Exposes RemoteTester at RemoteTesterObj over an IPC channel named IPC_Tester. SingleCall
        /// creates a new server object for each incoming call. Any exception is swallowed, so the
        /// GUI still starts without the endpoint.
        /// </summary>
        private static void InitIPC()
        {
            try
            {
                IDictionary channelProperties = new Hashtable();
                channelProperties["portName"] = "IPC_Tester";
                channelProperties["exclusiveAddressUse"] = false;
                IpcChannel channel = new IpcChannel(channelProperties, null, null);
                ChannelServices.RegisterChannel(channel, false);

                RemotingConfiguration.RegisterWellKnownServiceType(
                        typeof(RemoteTester),
                        "RemoteTesterObj",
                        WellKnownObjectMode.SingleCall
                    );     // Create well know service type(Single call) for remoting.
            }
            catch
            {

            }
        }
    }
}
