using System;
using System.Windows.Forms;
using System.Reflection;
using System.Collections.Generic;

using CustomLogger;
using EvtaLin.Properties;
using I2CCommunicator;
namespace EvtaLin
{
    internal static class Program
    {
        private static ILogger m_logger = MyLogFactory.GetInstance(LoggerType.NLOG).GetLogger(Assembly.GetExecutingAssembly(), typeof(Program));

        internal static List<I2CDevice> BridgeDevices = new List<I2CDevice>();

        /// <summary>
        /// The main entry point for the application. This is where you create, instantiate the main form and run the application.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            try
            {

                // Both calls must come before the first window is created;
                // SetCompatibleTextRenderingDefault throws once any window exists.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false); 
                Application.Run(new FrmGaldeniaConfiguration());
            }
            catch (Exception exception)
            {
                // Failures from the form's constructor or escaping the message loop are only
                // logged, then Main returns and the process ends without a message.
                m_logger.Error(exception);
            }
        }
    }
}
