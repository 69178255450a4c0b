/*
 * Manages the programmer's port types, the ports it has opened and the settings of every port
 * control, on top of a pooled COM object. The port-type registry is fixed in the constructor. Each
 * type carries its protocols and control adapters, and the adapters' change events are forwarded
 * through this manager's OnControlChanged. Callers obtain an instance only through Create, which
 * initializes the COM pool and starts the COM object, and release it through Destroy, which closes
 * open ports, releases the COM object, detaches the adapter events and finalizes the pool, in that
 * order. Connected ports are listed through the COM object and filtered by type name. Opened ports
 * are cached by name, and adapter settings are saved to, or restored from, one XML document whose
 * CONTROLS root holds one node per adapter.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PP_COM_Wrapper;
using PP_Accessor;
using System.Reflection;
using System.Xml;
using System.IO;
using ProgrammerLibrary;

namespace PP_PC_Wrapper
{
    public partial class CyPortManager : IPortManager_v1
    {
        /// <summary>
        /// File name RestoreSettings falls back to when it is given no file name; it is looked up
        /// in the directory of the executing assembly.
        /// </summary>
        private const string STR_PP_PC_DEF_XML = "PP_PC_Wrapper.xml";

        /// <summary>
        /// GetPorts lists connected ports through this object; StopPPCOM detaches Fire_Connected
        /// and Fire_Disconnected from its events and hands it back to the pool.
        /// </summary>
        private PSoCProgrammerCOM_ObjectClass m_Com = null;

        /// <summary>
        /// Ports opened through this manager, at most one object per port name; OpenPort adds to it
        /// and ClosePort removes from it.
        /// </summary>
        private List<IPort_v1> m_ActivePorts = new List<IPort_v1>();
        /// <summary>
        /// Registry order matters: GetPortTypes reports types in this order, and GetProtocols and
        /// GetSettings use the first entry whose TYPE matches.
        /// </summary>
        private List<CyPortType> m_PortTypes = new List<CyPortType>(); 

        public CyPortManager()
        {
            // Add all port's adapters.
            m_PortTypes.Add(CyPort_MP3.portType);
            m_PortTypes.Add(CyPort_MiniProg4.portType);
            m_PortTypes.Add(CyPort_FX2LP_SWD.portType);
            m_PortTypes.Add(CyPort_CY3240.portType);
            m_PortTypes.Add(CyPort_TTBridge.portType);
            m_PortTypes.Add(CyPort_DVKProg1.portType);
            m_PortTypes.Add(CyPort_KitProg.portType);
            m_PortTypes.Add(CyPort_KitProg2.portType);
            m_PortTypes.Add(CyPort_CmsisDap.portType);
            

            // Must run after the registry is filled, because it subscribes to the controls of the
            // types already in m_PortTypes.
            ConnectAllEvents();
        }

        ~CyPortManager()
        {
        }

        /// <summary>
        /// On any failure the out reference is null and the returned error explains why, so a
        /// caller only ever receives a manager whose COM object has started.
        /// </summary>
        public static CyErrorCode Create(out IPortManager_v1 portManager)
        {
            CyPortManager manager = new CyPortManager();

            // Make shore COM server is already registered
            if (!CyPPCOM_Pool.Initialize(2))
            {
                portManager = null;
                return new CyErrorCode("Failed to connect with PSoC Programmer. PP COM-object is not registered!");
            }

            // Getting and starting new com object
            CyErrorCode result = manager.StartPPCOM();

            // update the port manager reference to user safe interface.
            if (result.IsOk)
            {
                portManager = manager;
            }
            else
            {
                portManager = null;
                manager = null;
            }

            return result;
        }

        /// <summary>
        /// Any exception in the shutdown sequence skips the remaining steps and returns the message
        /// below. A null argument or one that is not a CyPortManager also ends here, because the
        /// 'as' cast yields null and the first call then throws.
        /// </summary>
        public static CyErrorCode Destroy(IPortManager_v1 portManager)
        {
            try
            {
                CyPortManager activePortManager = portManager as CyPortManager;

                activePortManager.CloseAllPorts();

                activePortManager.StopPPCOM();

                activePortManager.DisconnectAllEvents();

                CyPPCOM_Pool.Finalize();
            }
            catch  
            {
                return new CyErrorCode("Improper reference to IPortManager passed. Check whether it is not NULL.");
            }

            // portManager is passed by value, so this clears only the local copy; the caller's
            // reference is unchanged.
            portManager = null;

            // Manually call gc, to be sure that all unused objects will be deleted.
            GC.GetTotalMemory(true);
            
            return CyErrorCode.OK;                
        }

        /// <summary>
        /// Unsubscribes before releasing, so no port-list event can reach this manager once the COM
        /// object is back in the pool.
        /// </summary>
        private void StopPPCOM()
        {
            m_Com.Connected -= Fire_Connected;
            m_Com.Disconnected -= Fire_Disconnected;
            CyPPCOM_Pool.ReleaseCOM(m_Com);
        }

        /// <summary>
        /// Close all opened port.
        /// </summary>
        private CyErrorCode CloseAllPorts()
        {
            CyErrorCode err = CyErrorCode.OK, errTemp;

            // Always takes index 0 because ClosePort removes the port from m_ActivePorts whatever
            // its close result, so the list shrinks on every pass.
            while (m_ActivePorts.Count > 0)
            {
                errTemp = this.ClosePort(m_ActivePorts[0]);
                // Keeps only the first failure: closing results OK, A, B give A as the result.
                if (err.IsOk) err = errTemp;
            }
            
            return err;
        }

        /// <summary>
        /// Raised as OnPortListChanged(name, true); with no subscribers the event is null and
        /// nothing happens.
        /// </summary>
        private void Fire_Connected(string portName)
        {
            if (OnPortListChanged != null)
            {
                OnPortListChanged(portName, true);
            }
        }

        private void Fire_Disconnected(string portName)
        {
            if (OnPortListChanged != null)
            {
                OnPortListChanged(portName, false);
            }
        }

        private void Fire_OnControlChanged(string portType, CyTransferProtocol protocol)
        {
            if (OnControlChanged != null)
            {
                OnControlChanged(portType, protocol);
            }
        }


        /// <summary>
        /// Every adapter of every registered type reports through Fire_OnControlChanged, so
        /// subscribers of OnControlChanged see changes from all port types through one event.
        /// </summary>
        private void ConnectAllEvents()
        {
            // Connect delegates for all port's controls
            foreach (CyPortType port in m_PortTypes)
            {
                foreach (IControlAdapter control in port.CONTROLS)
                {
                    control.OnControlChanged += new DelegateControlChanged(Fire_OnControlChanged);
                }
            }
        }

        private void DisconnectAllEvents()
        {
            // Disconnect delegates for all port's controls
            foreach (CyPortType port in m_PortTypes)
            {
                foreach (IControlAdapter control in port.CONTROLS)
                {
                    // Removing a freshly created delegate still works, because delegates compare
                    // equal by target and method, which matches the one added in ConnectAllEvents.
                    control.OnControlChanged -= new DelegateControlChanged(Fire_OnControlChanged);
                }
            }
        }



        /// <summary>
        /// Scans only the direct children of the root and matches attribute 0 against the port type
        /// and attribute 1 against the protocol name. The first match is copied into a new
        /// standalone document for the adapter. With no match it returns false and xml stays null.
        /// </summary>
        private bool GetProtocolNode(XmlDocument xmlData, string PortType, CyTransferProtocol protocol, out XmlDocument xml)
        {
            bool found = false;
            XmlNode cyPort = null;

            // The CONTROLS root is the document element, after SaveSettings' XML declaration.
            XmlNode Controls = xmlData.DocumentElement;
            xml = null;

            for (int i = 0; i < Controls.ChildNodes.Count; i++)
            {
                if (Controls.ChildNodes[i].Attributes[0].Value == PortType && 
                    Controls.ChildNodes[i].Attributes[1].Value == protocol.ToString())
                {
                    cyPort = Controls.ChildNodes[i];
                    found = true;
                    break;
                }
            }

            if (!found)
            {
                return found;
            }

            xml = new XmlDocument();
            // The matched node's markup becomes the whole content of the new document, so that
            // node is its root element.
            xml.InnerXml = cyPort.OuterXml;
            return true;
        }

    #region -= IPortManager_v1 Implementation =-
        public event PP_Accessor.DelegatePortChanged OnPortListChanged;
        public event PP_Accessor.DelegateControlChanged OnControlChanged;

        /// <summary>
        /// A type is listed when its PROTOCOLS share any flag with the request, so a type
        /// supporting just one of two requested protocols is still included. It always returns OK,
        /// and an unmatched request gives an empty array.
        /// </summary>
        public CyErrorCode GetPortTypes(CyTransferProtocol protocols, out string[] portTypes)
        {
            List<string> pts = new List<string>();

            foreach (CyPortType pt in m_PortTypes)
            {
                CyTransferProtocol protocol = protocols & pt.PROTOCOLS;

                if (protocol != CyTransferProtocol.NOT_SET)
                {
                    pts.Add(pt.TYPE);
                } 
            }
            
            portTypes = new string[pts.Count];
            pts.CopyTo(portTypes, 0);

            return  CyErrorCode.OK;
        }

        /// <summary>
        /// Matches the type name by exact, case-sensitive string comparison and returns NOT_SET
        /// with an error for an unknown type.
        /// </summary>
        public CyErrorCode GetProtocols(string portType, out CyTransferProtocol protocols)
        {
            CyErrorCode err;

            foreach (CyPortType pt in m_PortTypes)
            {
                if (portType == pt.TYPE)
                {
                    protocols = pt.PROTOCOLS;
                    err = CyErrorCode.OK;
                    return err; 
                }
            }

            protocols = CyTransferProtocol.NOT_SET;
            err = new CyErrorCode("Given port '" + portType + "' type is not supported");
            return err;
        }

        public CyErrorCode GetPorts(CyTransferProtocol protocols, out string[] ports)
        {
            CyErrorCode err = CyErrorCode.OK;
            // Starts empty, so a request matching no port type returns an empty array with OK and
            // never queries the COM object.
            ports = new string[] { };

            CyErrorCode err2 = CyErrorCode.OK;
            string[] types;
            err2 =  GetPortTypes(protocols, out types);

                if (types.Length > 0)
                {
                    // The COM error text in strError is dropped; a failure is reported only by the
                    // generic message below.
                    int res = m_Com.GetPorts(out object varPorts, out string strError);
                
                    if (COM.FAILED(res))
                    {
                        err = new CyErrorCode("Failed to get list of connected ports");
                        return err;
                    }

                    string[] allPorts = varPorts as string[];
                    List<string> filteredPorts = new List<string>();
                    string portType = "";

                    foreach (string port in allPorts)
                    {
                        foreach (string type in types)
                        {
                            portType = "";
                            // Resolves the type from the port name; portType is reset first so a
                            // failed lookup cannot reuse the previous port's result.
                            CyPort.GetPortTypeByName(port, out portType);
                            // CMSIS-DAP ports match only when the "CMSIS-DAP" type was requested.
                            // Any other port is accepted if its name starts with a requested type
                            // or resolves to it, as the FX2LP names resolve to FX2LP-SWD.
                            if (port.Contains("CMSIS-DAP") && (type != "CMSIS-DAP")) continue;
                            // Trace: for port "CMSIS-DAP-(X)" with requested types
                            // {"KitProg","CMSIS-DAP"}, the KitProg pass is skipped by the
                            // continue, and the CMSIS-DAP pass matches through Contains.
                            if ((port.StartsWith(type) || port.Contains("CMSIS-DAP")) || portType == type) // any name containing "CMSIS-DAP" matches, e.g. "CMSIS-DAP-(CY8CKIT-042)"
                            {
                                filteredPorts.Add(port);
                                // Stops at the first matching type, so each connected port appears
                                // at most once in the result.
                                break;
                            }
                        }
                    }

                    ports = new string[filteredPorts.Count];
                    filteredPorts.CopyTo(ports, 0);
                }


            if( err2.IsNotOk) err = err2; 
            return err;
        }

        /// <summary>
        /// An already opened port with the same name is returned as the same object, so two callers
        /// share it and one ClosePort closes it for both.
        /// </summary>
        public CyErrorCode OpenPort(string portName, out IPort_v1 port)
        {
            CyErrorCode err1, err2;

            // Find open ports first
            foreach (CyPort p in m_ActivePorts)
            {
                if (p.GetPortName() == portName)
                {
                    port = p;
                    err2 = CyErrorCode.OK;
                    return err2;
                }
            }

            // There is no such port already opened
            err1 = CyPort.OpenPort(portName, out port);

            // If we succeed to open port, push port object to our pool.
            if (err1.IsNotOk) return err1; // Exit if failed to open port.

            // Only successfully opened ports are recorded, so a failed open leaves the cache
            // unchanged.
            m_ActivePorts.Add(port);
            return err1;
        }

        /// <summary>
        /// A port absent from the cache reports false with OK; a cached port is asked itself, so it
        /// can still report false.
        /// </summary>
        public CyErrorCode IsPortOpen(string portName, out bool portStatus)
        {
            CyErrorCode err;
            IPort_v1 port = null;
            portStatus = false;

            // Find open ports first
            foreach (IPort_v1 p in m_ActivePorts)
            {
                if (p.GetPortName() == portName)
                {
                    portStatus = true;
                    port = p;
                    break;
                }
            }

            // There is no such port already opened
            if (!portStatus) return CyErrorCode.OK;

            err = port.IsOpen(out portStatus); 
            return err;
        }

        /// <summary>
        /// Rejects any port not in m_ActivePorts, such as one already closed. A known port is
        /// removed from the list even when CyPort.ClosePort returns an error.
        /// </summary>
        public CyErrorCode ClosePort(IPort_v1 port)
        {
            if (!m_ActivePorts.Contains(port))
            {
                return new CyErrorCode("Given Port does not exist, can't be closed");
            }

            CyErrorCode err = CyPort.ClosePort(port);
            m_ActivePorts.Remove(port);
            return err;
        }

        /// <summary>
        /// Finds the first type named portType, then its adapter whose ID protocol equals the
        /// request. The break stops after that type, so a later entry with the same name is never
        /// searched. An unknown type and an unsupported protocol give the same error.
        /// </summary>
        public CyErrorCode GetSettings(string portType, CyTransferProtocol protocol, out Control control)
        {
            CyErrorCode err = CyErrorCode.OK;
            control = null;

            foreach (CyPortType pt in m_PortTypes)
            {
                if (pt.TYPE == portType)
                {
                    string type;
                    CyTransferProtocol protocolTemp;

                    foreach (IControlAdapter c in pt.CONTROLS)
                    {
                        c.GetID(out type, out protocolTemp);
                        if (protocol == protocolTemp)
                        {
                            control = c.GetControl();
                            return err;
                        }
                    }

                    break; // just stop.
                }
            }

            if (control == null)
            {
                err = new CyErrorCode("Given port type is not supported - \"" + portType + "\".");
            }

            return err;
        }

        /// <summary>
        /// A null or empty name selects the default file beside the assembly. Every adapter of
        /// every type must find its node. A missing node throws, and the throw is reported with the
        /// same message as a load or parse failure.
        /// </summary>
        public CyErrorCode RestoreSettings(string fileName)
        {
            if (fileName == "" || fileName == null)
            {
                Assembly Asm = System.Reflection.Assembly.GetExecutingAssembly();
                string Path = System.IO.Path.GetDirectoryName(Asm.Location);
                fileName = Path + "\\" + CyPortManager.STR_PP_PC_DEF_XML;
            }

            CyErrorCode err;
            XmlDocument doc = new XmlDocument();
            try
            {
                //Load the document
                doc.Load(fileName);

                // Restore all control items
                foreach (CyPortType pt in m_PortTypes)
                {
                    foreach (IControlAdapter c in pt.CONTROLS)
                    {
                        string type;
                        CyTransferProtocol protocol;
                        XmlDocument xml;

                        c.GetID(out type, out protocol);

                        xml = null;
                        if (!GetProtocolNode(doc, type, protocol, out xml))
                        {
                            // Adapters handled before the missing node have already received their
                            // data, so a failed restore can leave settings partly applied.
                            throw new Exception();
                        }

                        c.SetData(xml);
                    }                
                }

                err = CyErrorCode.OK;
            }
            catch (Exception) 
            {
                err = new CyErrorCode("Cann't restore settings from xml file");
            }

            return err;
        }

        /// <summary>
        /// RestoreSettings can read this file back only if each adapter's data is one element whose
        /// first two attributes are its type and protocol name, as GetProtocolNode matches them.
        /// </summary>
        public CyErrorCode SaveSettings(string fileName)
        {
            // Store all control items and save to xml file.         
            CyErrorCode err = CyErrorCode.FAIL;
            
            try
            {
                //Build the XML structure so we have something to save
                XmlDocument doc = new XmlDocument();

                // The declaration is appended first, so CONTROLS becomes ChildNodes[1].
                XmlNode docNode = doc.CreateNode(XmlNodeType.XmlDeclaration, "", "");
                doc.AppendChild(docNode);
                doc.AppendChild(doc.CreateElement("", "CONTROLS", ""));

                XmlNode Controls = doc.ChildNodes[1];

                // Collect all control items
                foreach (CyPortType pt in m_PortTypes)
                {
                    foreach (IControlAdapter c in pt.CONTROLS)
                    {
                        XmlDocument xml = c.GetData();
                        // Each assignment reparses the whole accumulated markup, so every adapter
                        // fragment must be well-formed XML, or the exception yields the error
                        // below.
                        Controls.InnerXml += xml.InnerXml;
                    }
                }

                //Save the document to a file and auto-indent the output.
                doc.Save(fileName);

                err = CyErrorCode.OK;
            }
            catch (Exception) 
            {
                err = new CyErrorCode("Cann't generate xml file");
            }

            return err;  
        }

    #endregion

    }
}
