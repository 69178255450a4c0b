/*
 * Exposes programmer operations to another process as a MarshalByRefObject implementing
 * IRemoteTester, driving the same document the main window uses. Each call either forwards
 * straight to an IDocument action or is marshalled onto the main form's thread through Invoke with
 * a Synced_ helper. Actions that run in the background are followed by WaitWhileBusy, and the
 * outcome is then read from GetLastOpResult, so results come back as integer codes rather than
 * exceptions.
 */
using RemoteTester_CP_GUI;
using System;
using System.Windows.Forms;
using System.Reflection;


namespace Clock_Programmer
{
    public class RemoteTester : MarshalByRefObject, RemoteTester_CP_GUI.IRemoteTester
    {
        private FormMain formMain;
        private IDocument doc;

        public RemoteTester()
        {
            //We would be calling a shared object - so we must obtain the pointers
            this.formMain = Program.frmMain;
            this.doc = formMain.GetDocument();
        }
        
        /// <summary>
        /// Signatures that match the Synced_ helpers so they can be passed to Control.Invoke, which
        /// returns the helper's int boxed as object.
        /// </summary>
        private delegate int DelegateNoParam();        
        private delegate int DelegateOneIntParam(int value);
        private delegate int DelegateOneByteParam(byte value);
        private delegate int DelegateOneStringParam(string str);
        private delegate int DelegateOneBoolParam(bool state);
        private delegate int DelegateOutStrArr(out string[] data);

        private bool IsBusy() {
            // The as cast yields null when the document is not a Document, so this requires the
            // concrete Document type behind doc.
            return (doc as Clock_Programmer.Document).IsBusy();
        }

        private void WaitWhileBusy() {
            // Polls every 10 ms with no time limit. DoEvents pumps the calling thread's messages
            // between checks, so a caller on the UI thread keeps the window responsive while it
            // waits.
            while (IsBusy()) {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        public int OpenPort(string port) {
            object result;
            // InvokeRequired is true off the form's thread. Invoke then blocks until
            // Synced_OpenPort has run on the UI thread, and the boxed int it returns is unboxed
            // below.
            if (formMain.InvokeRequired) {
                DelegateOneStringParam myCall = new DelegateOneStringParam(Synced_OpenPort);
                result = formMain.Invoke(myCall, new object[] { port });
            }
            else {
                result = Synced_OpenPort(port);
            }
            return (int)result;
        }
        
        private int Synced_OpenPort(string port) {
            return doc.actSetActivePort(port);
        }
        
        public int DisconnectPort() {
            object result;
            if (formMain.InvokeRequired) {
                DelegateNoParam myCall = new DelegateNoParam(Synced_DisconnectPort);
                result = formMain.Invoke(myCall);
            }
            else {
                result = Synced_DisconnectPort();
            }
            return (int)result;
        }
        
        private int Synced_DisconnectPort() {
            return doc.actDisconnectPort();
        }
        
        public int ConnectToDUT() {
            // Runs on the calling thread without Invoke. actConnect starts the work, and the
            // result is read only after the busy state clears.
            doc.actConnect();
            WaitWhileBusy();
            return doc.GetLastOpResult();
        }
        
        public int DisconnectFromDUT() {
            doc.actDisconnect();
            WaitWhileBusy();
            return doc.GetLastOpResult();
        }

        public int LoadJedecFile(string jedPath) {
            // Returns the load code directly, without waiting on the busy state.
            return doc.actJedecLoad(jedPath);
        }
        
        public int SaveJedecFile(string jedPath) {
            return doc.actJedecSave(jedPath);
        }
        
        public int ProgramAll() {
            object result;
            if (formMain.InvokeRequired) {
                DelegateNoParam myCall = new DelegateNoParam(Synced_Program);
                result = formMain.Invoke(myCall);
            }
            else {
                result = Synced_Program();
            }
            return (int)result;
        }
        
        private int Synced_Program() {
            // Inside Invoke this wait runs on the UI thread, where DoEvents keeps the form
            // processing messages until programming finishes.
            doc.actProgram();
            WaitWhileBusy();
            return doc.GetLastOpResult();
        }
        
        public int CheckSum() {
            doc.actChecksum();
            WaitWhileBusy();
            return doc.GetLastOpResult();
        }
        
        public int Read() {
            doc.actRead();
            WaitWhileBusy();
            return doc.GetLastOpResult();
        }
        
        public int Verify() {
            doc.actVerify();
            WaitWhileBusy();
            return doc.GetLastOpResult();
        }
        
        public int SetActiveDevice(string device) {
            object result;
            if (formMain.InvokeRequired) {
                DelegateOneStringParam myCall = new DelegateOneStringParam(Synced_SetActiveDevice);
                result = formMain.Invoke(myCall, new object[] { device });
            }
            else {
                result = Synced_SetActiveDevice(device);
            }
            return (int)result;
        }
        
        private int Synced_SetActiveDevice(string device) {
            doc.actSetActiveDevice(device);
            return doc.GetLastOpResult();
        }
        
        public int SetI2cAddress(byte address) {
            object result;
            if (formMain.InvokeRequired) {
                DelegateOneByteParam myCall = new DelegateOneByteParam(Synced_SetI2cAddress);
                result = formMain.Invoke(myCall, new object[] { address });
            }
            else {
                result = Synced_SetI2cAddress(address);
            }
            return (int)result;            
        }
       
        private int Synced_SetI2cAddress(byte address) {
            // actSetI2CAddr reports no result, so this always returns 0.
            doc.actSetI2CAddr(address);
            return 0;            
        }

        public int Exit() {
            object result;
            if (formMain.InvokeRequired) {
                DelegateNoParam myCall = new DelegateNoParam(Synced_Exit);
                result = formMain.Invoke(myCall);
            }
            else {
                result = Synced_Exit();
            }
            return (int)result;
        }
        
        private int Synced_Exit() {
            // Application.Exit asks the message loops to close and then returns, so the remote
            // caller still receives 0.
            Application.Exit();
            return 0;
        }

        public string GetLastError()
        {
            return doc.GetLastError();
        }
        public void GetBuildNo(out int Major, out int Minor, out int Patch, out int Build)
        {
            Version v = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            Major = v.Major;
            Minor = v.Minor;
            Patch = v.Build;
            Build = v.Revision;
        }
    }
}
