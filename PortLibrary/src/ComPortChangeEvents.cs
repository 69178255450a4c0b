/*
 * Watches the registry key HKLM\HARDWARE\DEVICEMAP\SERIALCOMM and raises events naming serial
 * ports that appear or disappear. GetPortNames reads every value under that key and keeps the
 * string data that starts with "COM". Start launches a background thread that takes the native
 * handle from an opened RegistryKey, snapshots the port list, then blocks in
 * RegNotifyChangeKeyValue. On each change it compares a fresh list with the snapshot, fires
 * DeviceArrived or DeviceRemoved, and replaces the snapshot. Stop and Dispose abort that thread
 * and close the shared key under a lock on the instance.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Threading;
using Microsoft.Win32;

namespace PortLibrary {
    public class ComPortChangeEvents : IDisposable {
        /// <summary>
        /// Access mask passed to RegOpenKeyEx for the native read handle.
        /// </summary>
        private const int KEY_READ = 0x20019;

        [Flags]
        public enum REG_NOTIFY_CHANGE : uint {
            NAME = 0x1,
            ATTRIBUTES = 0x2,
            LAST_SET = 0x4,
            SECURITY = 0x8,
        }

        /// <summary>
        /// Finalizer path: stops the monitor thread without suppressing finalization.
        /// </summary>
        ~ComPortChangeEvents() {
            Dispose(false);
        }

        /// <summary>
        /// Both paths end in Stop; the disposing path also suppresses the finalizer because Stop is
        /// about to run.
        /// </summary>
        private void Dispose(bool disposing) {
            if (disposing) {
                GC.SuppressFinalize(this);
            }
            Stop();
        }

        public void Dispose() {
            Dispose(true);
        }

        public ComPortChangeEvents() {
            this.m_filter = REG_NOTIFY_CHANGE.LAST_SET;
        }

        #region DLL导入

        [DllImport("Advapi32.dll")]
        private static extern int RegNotifyChangeKeyValue(IntPtr hKey, bool watchSubtree, REG_NOTIFY_CHANGE notifyFilter, IntPtr hEvent, bool asynchronous);
        [DllImport("advapi32.dll", CharSet = CharSet.Auto)]
        private static extern int RegOpenKeyEx(UIntPtr hKey, string subKey, int ulOptions, int samDesired, out UIntPtr hkResult);
        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern int RegCloseKey(UIntPtr hKey);
        [DllImport("advapi32.dll", EntryPoint = "RegQueryValueExW", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern int RegQueryValueEx(UIntPtr hKey, string lpValueName, int lpReserved, out uint lpType, System.Text.StringBuilder lpData, ref uint lpcbData);

        #endregion

        /// <summary>
        /// Opens the key twice: the managed RegistryKey supplies the value names, and the native
        /// handle from RegOpenKeyEx reads each value's data. If either open fails, the result is an
        /// empty array; any exception is swallowed and the ports collected so far are returned.
        /// </summary>
        public static string[] GetPortNames() {
            List<string> ports = new List<string>();
            Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(m_ComPortsRegistryPath);
            if (rk == null) {
                return ports.ToArray();
            }
            try {
                UIntPtr hKey;
                var ret = RegOpenKeyEx(ComPortChangeEvents.HKEY_LOCAL_MACHINE, m_ComPortsRegistryPath, 0, KEY_READ, out hKey);

                if (ret != 0) {
                    return ports.ToArray();
                }
                var keyNames = rk.GetValueNames();
                for (var i = 0; i < keyNames.Length; i++) {
                    // Buffer size in bytes, updated by RegQueryValueEx with the bytes written; the
                    // same number is used as the StringBuilder capacity in characters.
                    uint lpcbData = 1024;

                    string strPortName = null;
                    System.Text.StringBuilder sb = new System.Text.StringBuilder((int)lpcbData);

                    uint type;
                    if (RegQueryValueEx(hKey, keyNames[i], 0, out type, sb, ref lpcbData) == 0) {
                        strPortName = sb.ToString();
                    }

                    // Only data beginning with "COM" counts, so "COM3" is kept and other names are
                    // skipped.
                    if (strPortName != null && strPortName.StartsWith("COM")) {
                        ports.Add(strPortName);
                    }
                }
                RegCloseKey(hKey);

            } catch {
            } finally {
                if (rk != null) {
                    rk.Close();
                }
            }
            return ports.ToArray();
        }

        /// <summary>
        /// Creates a thread when there is none or the previous one has stopped, and starts it only
        /// if it is not already running, so repeated calls don't create a second monitor.
        /// </summary>
        public void Start() {
            lock (this) {
                if (this.m_monitorThread == null || (this.m_monitorThread.ThreadState & ThreadState.Stopped) != 0) {
                    ThreadStart ts = new ThreadStart(MonitorThread);
                    this.m_monitorThread = new Thread(ts);
                    this.m_monitorThread.IsBackground = true;
                }

                if (m_monitorThread.IsAlive == false) {
                    this.m_monitorThread.Start();
                }
            }
        }

        /// <summary>
        /// Aborts the monitor thread, which may be blocked in the native wait, and waits up to one
        /// second for it. Clearing the field also ends the loop through its null check, and the key
        /// is closed last.
        /// </summary>
        public void Stop() {
            lock (this) {
                if (this.m_monitorThread != null) {
                    this.m_monitorThread.Abort();
                    this.m_monitorThread.Join(1000);
                    this.m_monitorThread = null;
                }

                if (this.m_monitorKey != null) {
                    this.m_monitorKey.Close();
                    this.m_monitorKey = null;
                }
            }
        }

        /// <summary>
        /// Gets the raw handle by reading the private hkey field of RegistryKey and then the handle
        /// field of SafeHandle through reflection. If the key is absent or reflection fails, the
        /// thread exits without monitoring.
        /// </summary>
        private void MonitorThread() {
            IntPtr hKey = IntPtr.Zero;
            try {
                lock (this) {
                    this.m_monitorKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(m_ComPortsRegistryPath);
                    if (this.m_monitorKey != null) {
                        object backingKey = typeof(Microsoft.Win32.RegistryKey).InvokeMember("hkey",
                            BindingFlags.GetField | BindingFlags.Instance | BindingFlags.NonPublic, null,
                            this.m_monitorKey, null);
                        hKey = (System.IntPtr)typeof(System.Runtime.InteropServices.SafeHandle).
                            InvokeMember("handle",
                            BindingFlags.GetField | BindingFlags.Instance | BindingFlags.NonPublic, null, backingKey,
                            null);
                    }
                }
            } catch {
                hKey = IntPtr.Zero;
            }

            if (hKey == IntPtr.Zero) {
                return;
            }

            // The snapshot is taken before the first wait, so the first change has a baseline.
            this.m_ports_prev = GetPortNames();

            // Each pass checks the fields that Stop clears, so Stop ends the loop between waits.
            while (true) {
                if (this.m_monitorThread == null) {
                    break;
                }
                if (this.m_monitorKey == null) {
                    return;
                }

                // A synchronous call with no event handle blocks until something under the key or
                // its subtree changes; a nonzero return skips the comparison and loops again.
                int ret = RegNotifyChangeKeyValue(hKey, true, this.m_filter, IntPtr.Zero, false);
                if (ret == 0) {
                    //有变化
                    string[] ports = GetPortNames();

                    // Ports in the new list but not in the snapshot count as arrived; for example,
                    // snapshot {COM1} and new list {COM1, COM4} raises DeviceArrived("COM4").
                    for (var i = 0; i < ports.Length; i++) {
                        //增加了端口
                        bool already_exists = false;
                        for (var j = 0; j < this.m_ports_prev.Length; j++) {
                            if (this.m_ports_prev[j] == ports[i]) {
                                already_exists = true;
                                break;
                            }
                        }
                        if (!already_exists) {
                            if (this.DeviceArrived != null) {
                                this.DeviceArrived(ports[i]);
                            }
                        }
                    }
                    // Reverse check: snapshot entries missing from the new list are reported as
                    // removed. Handlers run on the monitor thread.
                    for (var i = 0; i < this.m_ports_prev.Length; i++) {
                        //减少了端口
                        bool still_present = false;
                        for (var j = 0; j < ports.Length; j++) {
                            if (ports[j] == this.m_ports_prev[i]) {
                                still_present = true;
                                break;
                            }
                        }
                        if (!still_present) {
                            if (this.DeviceRemoved != null) {
                                this.DeviceRemoved(this.m_ports_prev[i]);
                            }
                        }
                    }

                    // The new list becomes the baseline for the next notification.
                    this.m_ports_prev = ports;
                }
            }//end while
        }

        public event DeviceChangedHandler DeviceArrived;
        public event DeviceChangedHandler DeviceRemoved;
        /// <summary>
        /// True only while a thread exists and is alive, so it turns false after Stop or when the
        /// thread exits early.
        /// </summary>
        public bool Monitoring {
            get {
                return this.m_monitorThread != null && this.m_monitorThread.IsAlive;
            }
        }

        private static string m_ComPortsRegistryPath = @"HARDWARE\DEVICEMAP\SERIALCOMM";
        /// <summary>
        /// Predefined root handle for HKEY_LOCAL_MACHINE, passed to RegOpenKeyEx.
        /// </summary>
        private static UIntPtr HKEY_LOCAL_MACHINE = new UIntPtr(0x80000002u);
        private static UIntPtr HKEY_CURRENT_USER = new UIntPtr(0x80000001u);

        private REG_NOTIFY_CHANGE m_filter;
        /// <summary>
        /// Shared by callers and the monitor thread; the loop reads it without taking the lock.
        /// </summary>
        private Thread m_monitorThread;
        private RegistryKey m_monitorKey;
        //端口集
        private string[] m_ports_prev;
    }
}
