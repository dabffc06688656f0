/*
 * xUnit tests that encrypt one fixed connection string, then check that decrypting restores it and
 * that CheckString accepts only the exact original against its encrypted form.
 */
using Xunit;

namespace SetConnString
{
    public class GetSet3DESTests
    {
        private const string ConnString = "Server=db;Database=Shop";

        [Fact]
        public void EncryptsToOtherTextAndDecryptsBack()
        {
            string encrypted = GetSet3DES.GetEncryptString(ConnString);
            Assert.NotEqual(ConnString, encrypted);
            Assert.Equal(ConnString, GetSet3DES.GetDecryptString(encrypted));
        }

        [Fact]
        public void CheckStringMatchesOnlyItsOwnValue()
        {
            string encrypted = GetSet3DES.GetEncryptString(ConnString);
            Assert.True(GetSet3DES.CheckString(ConnString, encrypted));
            Assert.False(GetSet3DES.CheckString(ConnString + "2", encrypted));
            // Giving the plain value in place of its encrypted form must also be rejected.
            Assert.False(GetSet3DES.CheckString(ConnString, ConnString));
        }
    }
}
