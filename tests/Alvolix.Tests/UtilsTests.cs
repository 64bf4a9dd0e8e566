/*
 * Checks two helpers the rest of the program relies on: password encoding through
 * NgUtils.EnDeCode, and writing, reading and deleting registry values through NgRegUtils.
 */
using Alvolix.Utils;
using Microsoft.Win32;
using Xunit;

namespace Alvolix.Tests
{
    public class UtilsTests
    {
        // The password is kept encoded (MainProcess stores EnDeCode of what was typed) and the
        // same call turns it back.
        [Fact]
        public void StoredPasswordReadsBack()
        {
            string stored = NgUtils.EnDeCode("s3cret pw");
            Assert.NotEqual("s3cret pw", stored);
            Assert.Equal("s3cret pw", NgUtils.EnDeCode(stored));
        }

        [Fact]
        public void RegistryValueIsWrittenReadAndDeleted()
        {
            const string key = "Software\\ELVONIA\\AlvolixTests";
            // Uses its own key under the current user, so no program setting is touched.
            Assert.True(NgRegUtils.writeRegValue(Registry.CurrentUser, key, "Server", 3));
            Assert.Equal(3, (int)NgRegUtils.readRegValue(Registry.CurrentUser, key, "Server", 1));
            // Once the value is deleted, a read falls back to the default passed in, 1.
            NgRegUtils.deleteRegValue(Registry.CurrentUser, key, "Server");
            Assert.False(NgRegUtils.existsRegValue(Registry.CurrentUser, key, "Server"));
            Assert.Equal(1, (int)NgRegUtils.readRegValue(Registry.CurrentUser, key, "Server", 1));
        }
    }
}
