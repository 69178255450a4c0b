/*
 * Starts the application: it opens the IPC server that remote test stations call, then builds the
 * document with its three layouts and runs the main window on it.
 */
using System;
using System.Windows.Forms;

using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Channels;
using System.Collections;

namespace Clock_Programmer
{
    public static class Program
    {
        public static FormMain frmMain;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // The channel is registered before the window exists, so remote calls can be served
            // once the application runs.
            InitIPC();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            frmMain = new FormMain(CreateDocument());
            Application.Run(frmMain);

        } //-- Main

        /// <summary>
        /// The document with one view for each layout.
        /// </summary>
        public static Document CreateDocument()
        {
            Document doc = new Document();
            doc.AddView(new FormViewLayout(enumViews.CLASSIC));
            doc.AddView(new FormViewLayout(enumViews.MODERN));
            doc.AddView(new FormViewLayout(enumViews.SIMPLE));
            return doc;
        }

        static void InitIPC()
        {
            IDictionary properties = new Hashtable();
            properties["portName"] = "IPCTester_CP_GUI";
            properties["exclusiveAddressUse"] = false;

            IpcChannel channel_IpcDotNet = new IpcChannel(properties, null, null);
            ChannelServices.RegisterChannel(channel_IpcDotNet, false);

            // SingleCall creates a new RemoteTester for every incoming call, so nothing is kept in
            // that object between calls. Clients reach it as RemoteTesterObject_CP_GUI on the
            // IPCTester_CP_GUI port.
            RemotingConfiguration.RegisterWellKnownServiceType(typeof(Clock_Programmer.RemoteTester),
                                                                       "RemoteTesterObject_CP_GUI",
                                                                        WellKnownObjectMode.SingleCall);
        }
    }
}
