/*
 * Writes a minimal project file with a chosen solution name to a temporary path and checks how
 * ProjectTypeChecker.GetProjectType maps that name to a device type, and that a path which does
 * not exist throws FileNotFoundException.
 */
using System;
using System.IO;
using BaseProjectUiLib;
using BaseProjectUiLib.Model;
using Xunit;

namespace Tests
{
    public class BaseProjectUiLibTests
    {
        /// <summary>
        /// Wraps the solution name in a CSCTPrj root with a fixed fileFormatVersion, so only the
        /// CPSolution text differs between cases; the temporary file is left on disk.
        /// </summary>
        static string WriteProject(string solution)
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "<CSCTPrj><fileFormatVersion>1.0</fileFormatVersion><CPSolution>" + solution + "</CPSolution></CSCTPrj>");
            return path;
        }

        /// <summary>
        /// The lowercase row shows the name is matched case-sensitively: "matrix" gives INVALID
        /// where "MATRIX" gives CY8CMBR2116.
        /// </summary>
        [Theory]
        [InlineData("SPIRIT", enuDeviceType.CY8CMBR2110)]
        [InlineData("MATRIX", enuDeviceType.CY8CMBR2116)]
        [InlineData("matrix", enuDeviceType.INVALID)]
        public void GetProjectType_MapsTheSolutionName(string solution, enuDeviceType expected)
        {
            Assert.Equal(expected, ProjectTypeChecker.GetProjectType(WriteProject(solution)));
        }

        [Fact]
        public void GetProjectType_MissingFileThrows()
        {
            Assert.Throws<FileNotFoundException>(() => ProjectTypeChecker.GetProjectType(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".cprj")));
        }
    }
}
