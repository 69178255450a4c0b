/*
 * Checks that ConnectToSpecified on a new, empty temporary folder reports failure: IsNotOk is set,
 * the error code is -1 and the out manager is null.
 */
using System;
using System.IO;
using PP_Accessor;
using Xunit;

namespace Tests
{
    public class PPAccessorTests
    {
        [Fact]
        public void ConnectToSpecified_FolderWithoutPortManagerFails()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            IPortManager_v1 manager;
            CyErrorCode err = PP_Accessor.PP_Accessor.ConnectToSpecified(dir, out manager);
            Assert.True(err.IsNotOk);
            Assert.Equal(-1, err.Error);
            Assert.Null(manager);
        }
    }
}
