/*
 * xUnit creates a new instance for each test, so the constructor backs up and deletes the licence
 * data file, and Dispose writes it back or deletes it if there was none. The tests check serial
 * validation and formatting, how Active and DeActivate end when their dialogs are answered through
 * Clicker, and that LicenseStore keeps what it is given across new instances.
 */
using System;
using System.IO;
using global::ixreLor;
using Xunit;

namespace Tests.ixreLor
{
    /// <summary>
    /// The jobs against the licence-server stand-in, which refuses everything. Each test starts
    /// without a data file; the machine's own file is put back afterwards.
    /// </summary>
    public class SoftLicenseTests : IDisposable
    {
        const string ProductKey = "TESTPROD";
        // Only the shape check: its first 8 characters are the test's product key
        const string WellFormedSerial = "TESTPROD000000000000";

        readonly string dataFile = LicenseStore.GetDataFilePath();
        readonly string saved;

        public SoftLicenseTests()
        {
            // saved stays null when the machine had no file, and Dispose uses that to tell the two
            // cases apart.
            saved = File.Exists(dataFile) ? File.ReadAllText(dataFile) : null;
            File.Delete(dataFile);
        }

        public void Dispose()
        {
            if (saved == null) File.Delete(dataFile);
            else File.WriteAllText(dataFile, saved);
        }

        static SoftLicense NewLicense()
        {
            var license = new SoftLicense("Tests", ProductKey);
            license.AllowTrial = true;
            return license;
        }

        [Fact]
        public void SerialIsCheckedAndFormatted()
        {
            var license = NewLicense();
            Assert.Equal("", license.SerialNumber);
            Assert.False(license.IsSerialValid("OTHERKEY000000000000"));
            Assert.False(license.IsSerialValid("TESTPROD0000"));

            // Lower case and dashes are accepted: the 20 characters are upper-cased and regrouped
            // in fives, giving TESTP-ROD00-00000-00000.
            license.SerialNumber = "testprod-00000-00000-00";
            Assert.Equal("TESTP-ROD00-00000-00000", license.SerialNumber);
            // An invalid serial is not stored, and the previous serial stays.
            license.SerialNumber = "OTHERKEY000000000000";
            Assert.Equal("TESTP-ROD00-00000-00000", license.SerialNumber);
        }

        [Theory]
        [InlineData("retryButton", SoftLicense.ActivationLevels.Trial)]
        [InlineData("cancelButton", SoftLicense.ActivationLevels.None)]
        public void ActiveWithoutLicenceFollowsTheAnswer(string button, SoftLicense.ActivationLevels expected)
        {
            var license = NewLicense();
            // The buttons are clicked in the given order on whichever form is in front; disposing
            // the timer stops it once Active returns.
            using (Clicker.Answer(button))
                Assert.Equal(expected, license.Active());
        }

        [Fact]
        public void RefusedOnlineActivationStoresNothing()
        {
            var license = NewLicense();
            license.SerialNumber = WellFormedSerial;
            license.OwnerName = "Test";
            license.OwnerEMail = "test@localhost.test";
            Assert.NotEqual("", license.MachineUID);
            // The constructor deleted the file, so this read only succeeds if the setters above
            // have written it.
            string before = File.ReadAllText(dataFile);

            using (Clicker.Answer("activateButton", "OK", "cancelButton"))
                Assert.Equal(SoftLicense.ActivationLevels.None, license.Active());
            // The file text must be unchanged after the refused activation.
            Assert.Equal(before, File.ReadAllText(dataFile));
        }

        [Fact]
        public void RefusedDeactivationKeepsTheStore()
        {
            var license = NewLicense();
            license.SerialNumber = WellFormedSerial;
            Assert.NotEqual("", license.SoftwareKey);
            string before = File.ReadAllText(dataFile);

            using (Clicker.Answer("btnOK", "OK", "btnCancel"))
                Assert.False(license.DeActivate());
            Assert.Equal(before, File.ReadAllText(dataFile));
        }

        [Fact]
        public void StoreKeepsSerialOwnerAndLicences()
        {
            var store = new LicenseStore();
            store.SetSerialNumber(ProductKey, "TESTP-ROD00-00000-00000");
            store.SetOwner("Owner", "Company", "owner@localhost.test");
            store.AddLicense("stored-entry");

            var license = NewLicense();
            Assert.Equal("TESTP-ROD00-00000-00000", license.SerialNumber);
            Assert.Equal("Company", license.OwnerCompany);
            store = new LicenseStore();
            // A new store reads from the file, and a lookup in upper case still finds the entry
            // that was stored in lower case.
            Assert.True(store.ContainsLicense("STORED-ENTRY"));
            store.RemoveLicense("stored-entry");
            Assert.False(new LicenseStore().ContainsLicense("STORED-ENTRY"));
        }
    }
}
