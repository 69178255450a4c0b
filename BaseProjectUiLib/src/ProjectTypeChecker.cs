/*
 * Reads a project XML file and maps its CSCTPrj/CPSolution text to a device type, logging and
 * rethrowing any load or parse failure.
 */
using System;
using System.Reflection;
using System.Xml;

using CustomLogger;
namespace BaseProjectUiLib
{
    public static class ProjectTypeChecker
    {
        static ILogger m_logger = MyLogFactory.GetInstance(LoggerType.File).GetLogger(Assembly.GetExecutingAssembly(), typeof(ProjectTypeChecker));
        public static BaseProjectUiLib.Model.enuDeviceType  GetProjectType(string filePath)
        {
            try
            {
                XmlDataDocument doc = new XmlDataDocument();
                doc.Load(filePath);
                XmlNode node = doc.SelectSingleNode("CSCTPrj/fileFormatVersion");
                // If either element is missing, SelectSingleNode returns null and reading
                // InnerText throws, reaching the catch below.
                string version = node.InnerText;
                XmlNode node2 = doc.SelectSingleNode("CSCTPrj/CPSolution");
                string deviceType = node2.InnerText;
                // Exact, case-sensitive match: SPIRIT gives CY8CMBR2110, MATRIX gives CY8CMBR2116,
                // any other text gives INVALID.
                if (deviceType== "SPIRIT")
                {
                    return Model.enuDeviceType.CY8CMBR2110 ;
                }
                else if (deviceType == "MATRIX")
                {
                    return Model.enuDeviceType.CY8CMBR2116 ; 
                }
                return Model.enuDeviceType.INVALID  ; 
            }
            catch (Exception e)
            {
                m_logger.Error(filePath,e);
                // Bare throw keeps the original stack trace for the caller.
                throw;
            }
        }
    }
}
