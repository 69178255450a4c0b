/*
 * Starts the programmer GUI. It first registers an IPC remoting channel that exposes RemoteTester
 * to other processes, then runs MainForm on the STA thread until the form closes. Because the IPC
 * setup comes first, the service can be reached before the window appears.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Channels;
using System.Collections;

namespace PRoC_UI_Programmer
{
    static class Program
    {
        public static MainForm frmMain;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            InitIPC();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            frmMain = new MainForm();            
            Application.Run(frmMain);


        } //-- Main

        static void InitIPC()
        {
            IDictionary properties = new Hashtable();
            properties["portName"] = "IPCTester_PRoC_GUI";
            // exclusiveAddressUse false lets the named port be shared instead of being held
            // exclusively.
            properties["exclusiveAddressUse"] = false;

            IpcChannel channel_IpcDotNet = new IpcChannel(properties, null, null);
            ChannelServices.RegisterChannel(channel_IpcDotNet, false);

            // SingleCall creates a new RemoteTester for each remote call, so no instance state
            // lasts between calls.
            RemotingConfiguration.RegisterWellKnownServiceType(typeof(PRoC_UI_Programmer.RemoteTester),
                                                                       "RemoteTesterObject_PRoC_GUI",
                                                                        WellKnownObjectMode.SingleCall);
        }
    }
}
