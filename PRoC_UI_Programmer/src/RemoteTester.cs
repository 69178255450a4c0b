/*
 * Lets another process drive the programmer's main form through the remoting interface it
 * implements. Each public command forwards to an action on the form. When the call comes from a
 * thread that does not own the form, it is moved onto the form's UI thread with Control.Invoke,
 * which blocks until the matching Synced_ method returns its int status. ProgramAll also pumps
 * messages until the form stops reporting busy, so the caller gets the finished operation's result
 * rather than a start acknowledgement. TogglePower and GetLastError call the form directly on the
 * caller's thread, and GetBuildNo reads this assembly's version.
 */
using RemoteTester_PRoC_UI;
using System;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Channels;
using System.Reflection;

namespace PRoC_UI_Programmer
{
    /// <summary>
    /// Deriving from MarshalByRefObject makes remote clients hold a proxy, so every interface call
    /// executes here in the programmer's process against the live form.
    /// </summary>
    public class RemoteTester : MarshalByRefObject, RemoteTester_PRoC_UI.IRemoteTester
    {
        /// <summary>
        /// Signatures matching the Synced_ methods so they can be wrapped for Control.Invoke; the
        /// int they return comes back boxed as object.
        /// </summary>
        delegate int DelegateOutStrArr(out string[] data);
        delegate int DelegateNoParam();
        delegate int DelegateOneBoolParam(bool state);
        delegate int DelegateOneIntParam(int value);
        delegate int DelegateOneStringParam(string str);
        delegate int DelegateOneVoltageParam(RemoteTester_PRoC_UI.enumVoltages source);

        /// <summary>
        /// The form every action is routed to; all state such as the active port, device and busy
        /// flag lives there.
        /// </summary>
        private MainForm formMain;

        //*************************************************************************************

        public RemoteTester()
        {
            // The form is read once from Program.frmMain, so it must be assigned before the first
            // instance is created, and a later replacement of that field is not seen here.
            formMain = Program.frmMain;

        } //-- RemoteTester

        //*************************************************************************************

        bool IsBusy()
        {
            return formMain.IsBusy();
        } //-- IsBusy

        //*************************************************************************************

        void WaitWhileBusy()
        {
            // This runs on the UI thread, inside Synced_Program. DoEvents keeps the message queue
            // moving so the form's running job can progress and clear its busy flag, and the 10 ms
            // sleep keeps the loop from spinning a core. The loop has no timeout and returns only
            // once IsBusy reports false.
            while (IsBusy())
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }

        } //-- WaitWhileBusy

        //*************************************************************************************

        public int TogglePower()
        {
            // No Invoke here, so actTogglePower runs on whatever thread delivered the remote call.
            return formMain.actTogglePower();

        } //-- TogglePower

        //*************************************************************************************

        public int OpenPort(string port)
        {
            object o;

            // InvokeRequired is true when the caller's thread is not the one that created the
            // form. In that case Invoke runs the delegate on the UI thread and waits for it.
            // Otherwise the method is called straight away, which gives the same result on the
            // same thread.
            if (formMain.InvokeRequired)
            {
                DelegateOneStringParam del = new DelegateOneStringParam(Synced_OpenPort);
                o = formMain.Invoke(del, new object[] { port });                
            }
            else
            {
                o = Synced_OpenPort(port);
            }

            // Unboxes the int the Synced_ method returned; both branches yield a boxed int, so the
            // cast holds.
            return (int)o;

        } //-- OpenPort

        //*************************************************************************************

        int Synced_OpenPort(string port)
        {
            // The status comes straight from actSetActivePort, unlike most Synced_ methods, which
            // return a constant.
            return formMain.actSetActivePort(port);

        } //-- Synced_OpenPort

        //*************************************************************************************

        /// <summary>
        /// disconnect current using port
        /// </summary>
        /// <returns>0 for pass; -1 for fail</returns>
        public int DisconnectPort()
        {
            object o;

            if (formMain.InvokeRequired)
            {
                DelegateNoParam del = new DelegateNoParam(Synced_DisconnectPort);
                o = formMain.Invoke(del);
            }
            else
            {
                o = Synced_DisconnectPort();
            }

            return (int)o;

        } //--- DisconnectPort

        //*************************************************************************************

        int Synced_DisconnectPort()
        {
            formMain.actClosePort();
            // The status is fixed at 0 whatever actClosePort did. Details of a failure can only
            // come from the form, for example through GetLastError.
            return 0;

        } //-- Synced_DisconnectPort

        //*************************************************************************************

        /// <summary>
        /// Run Program
        /// </summary>
        /// <returns>0 for pass; -1 for fail</returns>
        public int ProgramAll()
        {
            object o;

            if (formMain.InvokeRequired)
            {
                DelegateNoParam del = new DelegateNoParam(Synced_Program);
                o = formMain.Invoke(del);
            }
            else
            {
                o = Synced_Program();
            }

            return (int)o;

        } //--- ProgramAll

        //*************************************************************************************

        int Synced_Program()
        {
            formMain.actProgram();
            // actProgram only starts the job. Waiting here keeps the remote caller blocked inside
            // Invoke until programming ends, so the result read next belongs to this run. Removing
            // the wait would return the result of an earlier operation.
            WaitWhileBusy();

            // The result is whatever status the form recorded for the operation that just
            // finished.
            return formMain.actGetLastOpResult();

        } //-- Synced_Program

        //*************************************************************************************

        /// <summary>
        /// Abort a Program
        /// </summary>
        public int Abort()
        {
            object o;

            if (formMain.InvokeRequired)
            {
                DelegateNoParam del = new DelegateNoParam(Synced_Abort);
                o = formMain.Invoke(del);
            }
            else
            {
                o = Synced_Abort();
            }

            return (int)o;

        }  //--- Abort

        //*************************************************************************************

        int Synced_Abort()
        {
            // While Synced_Program sits in WaitWhileBusy, the DoEvents calls there can process an
            // Invoke posted by another thread, so an Abort arriving mid-program can run before
            // ProgramAll returns.
            formMain.actAbort();
            return 0;

        } //-- Synced_Abort

        //*************************************************************************************

        public int Help()
        {
            object o;

            if (formMain.InvokeRequired)
            {
                DelegateNoParam del = new DelegateNoParam(Synced_Help);
                o = formMain.Invoke(del);
            }
            else
            {
                o = Synced_Help();
            }

            return (int)o;

        }  //--- Help

        //*************************************************************************************

        int Synced_Help()
        {
            // Help reports 0 regardless of what actHelp shows or does.
            formMain.actHelp();
            return 0;

        } //-- Synced_Help

        //*************************************************************************************

        public int SetHexFile(string hexFile)
        {
            object o;

            if (formMain.InvokeRequired)
            {
                DelegateOneStringParam del = new DelegateOneStringParam(Synced_SetHexFile);
                o = formMain.Invoke(del, new object[] { hexFile });
            }
            else
            {
                o = Synced_SetHexFile(hexFile);
            }

            return (int)o;
        } //-- SetHexFile

        //*************************************************************************************

        int Synced_SetHexFile(string hexFile)
        {
            // The path is handed to the form unchanged, and 0 is returned whatever the form makes
            // of it. The same holds for the family, device, acquire mode, verification and voltage
            // setters below.
            formMain.actSetHexFile(hexFile);
            return 0;

        } //-- Synced_SetHexFile

        //*************************************************************************************

        public int SetActiveFamily(string family)
        {
            object o;

            if (formMain.InvokeRequired)
            {
                DelegateOneStringParam del = new DelegateOneStringParam(Synced_SetActiveFamily);
                o = formMain.Invoke(del, new object[] { family });
            }
            else
            {
                o = Synced_SetActiveFamily(family);
            }

            return (int)o;

        } //-- SetActiveFamily

        //*************************************************************************************
        
        int Synced_SetActiveFamily(string family)
        {
            formMain.actSetActiveFamily(family);
            return 0;

        } //-- Synced_SetActiveFamily

        //*************************************************************************************

        public int SetActiveDevice(string device)
        {
            object o;

            if (formMain.InvokeRequired)
            {
                DelegateOneStringParam del = new DelegateOneStringParam(Synced_SetActiveDevice);
                o = formMain.Invoke(del, new object[] { device });               
            }
            else
            {
                o = Synced_SetActiveDevice(device );
            }           
            
            return (int)o;

        } //-- SetActiveDevice

        //*************************************************************************************

        int Synced_SetActiveDevice(string device)
        {
            formMain.actSetActiveDevice(device);
            return 0;

        } //-- Synced_SetActiveDevice

        //*************************************************************************************

        public int SetAcquireMode(string mode)
        {
            object o;

            if (formMain.InvokeRequired)
            {
                DelegateOneStringParam del = new DelegateOneStringParam(Synced_SetAcquireMode);
                o = formMain.Invoke(del, new object[] { mode });
            }
            else
            {
                o = Synced_SetAcquireMode(mode);
            }

            return (int)o;

        } //-- SetAcquireMode

        //*************************************************************************************

        int Synced_SetAcquireMode(string mode)
        {
            formMain.actSetAcquireMode(mode);
            return 0;

        } //-- Synced_SetAcquireMode

        //*************************************************************************************

        public int SetVerificationOption(bool state)
        {
            object o;

            if (formMain.InvokeRequired)
            {
                DelegateOneBoolParam del = new DelegateOneBoolParam(Synced_SetVerificationOption);
                o = formMain.Invoke(del, new object[] { state });
            }
            else
            {
                o = Synced_SetVerificationOption(state);
            }

            return (int)o;

        } //-- SetVerificationOption

        //*************************************************************************************

        int Synced_SetVerificationOption(bool state)
        {
            formMain.actSetVerification(state);
            return 0;

        }  //-- Synced_SetVerificationOption

        //*************************************************************************************

        public int SetVoltageSource(enumVoltages source)
        {
            object o;

            if (formMain.InvokeRequired)
            {
                DelegateOneVoltageParam del = new DelegateOneVoltageParam(Synced_SetVoltageSource);
                o = formMain.Invoke(del, new object[] { source });
            }
            else
            {
                o = Synced_SetVoltageSource(source);
            }

            return (int)o;

        } //-- SetVoltageSource

        //*************************************************************************************

        int Synced_SetVoltageSource(enumVoltages source)
        {
            formMain.actSetVoltageSource(source);
            return 0;

        } //-- Synced_SetVoltageSource

        //*************************************************************************************

        public int Exit()
        {
            object o;

            if (formMain.InvokeRequired)
            {
                DelegateNoParam del = new DelegateNoParam(Synced_Exit);
                o = formMain.Invoke(del);
            }
            else
            {
                o = Synced_Exit();
            }

            return (int)o;
        } //-- Exit

        //*************************************************************************************

        int Synced_Exit()
        {
            // Application.Exit asks every message loop to close and returns, so 0 reaches the
            // remote caller before the process has actually shut down.
            Application.Exit();
            return 0;

        } //-- Synced_Exit

        //*************************************************************************************
        
        public string GetLastError()
        {
            // Read without marshalling, on the caller's thread, so it reflects whatever the form
            // holds at that moment.
            return formMain.actGetLastError();

        }  //--- GetLastError

        //*************************************************************************************

        public void GetBuildNo(out int Major, out int Minor, out int Patch, out int Build)
        {
            // The version of the assembly running this code, meaning the programmer executable,
            // not the remote client.
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            Major = version.Major;
            Minor = version.Minor;
            Patch = version.Build;
            Build = version.Revision;

        } //-- GetBuildNo

        //*************************************************************************************

    }
} //-- PRoC_UI_Programmer
