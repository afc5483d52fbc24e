/*
 * Covers shared library code outside the editor: encrypted line files, I²C command and address
 * files, the I2C wrapper with its config recording and logging, file and zip helpers, enum
 * descriptions, process stream reading, device family checks, the tip dialog and bank property
 * decisions. Device traffic goes through PMBusTransport.PMBus_Transport. The tests read registers
 * back through it to see what was written, so they depend on it keeping written bytes. Each test
 * gets a fresh temp folder, and TearDown moves the current directory back to the test directory
 * before deleting that folder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using CalteZa.Common;
using CalteZa.Gde;
using Common;
using NUnit.Framework;

namespace BiQuad.Tests
{
    [TestFixture]
    public class LibraryTests
    {
        private string folder;

        [SetUp]
        public void MakeFolder()
        {
            folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
        }

        [TearDown]
        public void RemoveFolder()
        {
            Directory.SetCurrentDirectory(TestContext.CurrentContext.TestDirectory);
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// data starts as null and is filled in by ReadIICData through the ref parameter.
        /// </summary>
        private static byte[] ReadDevice(byte devAddr, byte reg, int length)
        {
            byte[] data = null;
            new PMBusTransport.PMBus_Transport().ReadIICData(devAddr, reg, length, ref data);
            return data;
        }

        [Test]
        public void EncryptedFileReadsBack()
        {
            string file = Path.Combine(folder, "secret.txt");
            // Lines between an ".encrypt(...)" marker and ".endencrypt" are not stored as plain
            // text. The markers themselves are read back unchanged, and the reader returns the
            // original lines.
            EncryptedStreamWriter writer = new EncryptedStreamWriter(file);
            writer.WriteLine("plain");
            writer.WriteLine(".encrypt(12345678901234567890123456789012)");
            writer.WriteLine("hidden line");
            writer.WriteLine(".endencrypt");
            writer.Close();

            string stored = File.ReadAllText(file);
            Assert.IsFalse(stored.Contains("hidden line"));

            EncryptedStreamReader reader = new EncryptedStreamReader(file);
            Assert.AreEqual("plain", reader.ReadLine());
            Assert.AreEqual(".encrypt(12345678901234567890123456789012)", reader.ReadLine());
            Assert.AreEqual("hidden line", reader.ReadLine());
            Assert.AreEqual(".endencrypt", reader.ReadLine());
            reader.Close();

            // Disposing flushes and releases; the last hidden line has no line end.
            string unended = Path.Combine(folder, "unended.txt");
            // A line break sits inside a single Write call, and the hidden "last line" is followed
            // directly by ".endencrypt" with no line end between them. The reader must still split
            // it out as its own line.
            using (EncryptedStreamWriter writer2 = new EncryptedStreamWriter(unended))
            {
                writer2.Write(".encrypt(12345678901234567890123456789012)\r\nlast line");
                writer2.Write(".endencrypt\r\n");
                writer2.WriteLine();
            }
            StringAssert.EndsWith(".endencrypt\r\n" + Environment.NewLine, File.ReadAllText(unended));
            using (EncryptedStreamReader reader2 = new EncryptedStreamReader(unended))
            {
                reader2.ReadLine();
                Assert.AreEqual("last line", reader2.ReadLine());
            }
            // Opening with FileShare.None only succeeds if both the writer and the reader released
            // the file when disposed.
            File.Open(unended, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Close();
        }

        [Test]
        public void CommandFileWritesEachLineToTheTransport()
        {
            // Shows the line forms the file accepts. "!" starts a comment, "X" plus a register
            // takes data bytes with or without spaces ("X4A0304" writes 03 04 to 0x4a), tabs
            // separate fields, and "D" is a delay. The "36" argument names the device that
            // ReadDevice later reads as 0x36.
            I2CCommandFile commands = new I2CCommandFile(new StringReader(
                "! set up\nX40 01 02\nX4A0304\n01 44 05\n02 48 06\t07\nD 0\n"), "36");
            commands.Execute();

            Assert.AreEqual(
                "Writing I²C(0x40):  01 02 ... success\r\n" +
                "Writing I²C(0x4a):  03 04 ... success\r\n" +
                "Writing I²C(0x44):  05 ... success\r\n" +
                "Writing I²C(0x48):  06 07 ... success\r\n" +
                "Delay 0 seconds\r\n", commands.Output);
            // Reading each register back confirms the bytes reached the transport, not only the
            // output text.
            CollectionAssert.AreEqual(new byte[] { 1, 2 }, ReadDevice(0x36, 0x40, 2));
            CollectionAssert.AreEqual(new byte[] { 3, 4 }, ReadDevice(0x36, 0x4A, 2));
            CollectionAssert.AreEqual(new byte[] { 5 }, ReadDevice(0x36, 0x44, 1));
            CollectionAssert.AreEqual(new byte[] { 6, 7 }, ReadDevice(0x36, 0x48, 2));
        }

        [Test]
        public void I2CReadsWhatItWrote()
        {
            I2C i2c = new I2C();
            // A write followed by a read at the same address and length returns the same bytes.
            // The EEPROM pair is checked the same way.
            Assert.AreEqual(I2C.Status.success, i2c.Write(0x50, 3, new byte[] { 9, 8, 7 }));
            byte[] data = new byte[3];
            Assert.AreEqual(I2C.Status.success, i2c.Read(0x50, 3, ref data));
            CollectionAssert.AreEqual(new byte[] { 9, 8, 7 }, data);

            Assert.AreEqual(I2C.Status.success, i2c.WriteEEPROM(0x01, 0x20, 2, new byte[] { 0xAA, 0x55 }));
            byte[] stored = new byte[2];
            Assert.AreEqual(I2C.Status.success, i2c.ReadEEPROM(0x01, 0x20, 2, ref stored));
            CollectionAssert.AreEqual(new byte[] { 0xAA, 0x55 }, stored);
        }

        [Test]
        public void GpioIsSetAndResetDrivesItHigh()
        {
            I2C i2c = new I2C();
            byte gpio = 0;
            // The GPIO value set through I2C can be read back from the transport.
            i2c.SetGPIO(0x05);
            new PMBusTransport.PMBus_Transport().gpioGet(ref gpio);
            Assert.AreEqual(0x05, gpio);

            i2c.Write(0x51, 1, new byte[] { 3 });
            // ResetTarget leaves the GPIO at 0xFF and clears register 0x51, which was written as 3
            // just before.
            Assert.AreEqual(I2C.Status.success, i2c.ResetTarget());
            new PMBusTransport.PMBus_Transport().gpioGet(ref gpio);
            Assert.AreEqual(0xFF, gpio);
            CollectionAssert.AreEqual(new byte[] { 0 }, ReadDevice(0x36, 0x51, 1));
        }

        [Test]
        public void WritesAreLoggedOrOnlyRecorded()
        {
            I2C i2c = new I2C();
            // With IsWritingConfig on, the write is only recorded as text in I2CFile and is not
            // sent, so the register reads back zeros. The static flag is switched off again so
            // later tests are unaffected.
            I2C.IsWritingConfig = true;
            i2c.Write(0x60, 2, new byte[] { 0x01, 0xAB });
            string config = I2C.I2CFile.ToString();
            I2C.IsWritingConfig = false;
            Assert.AreEqual("X60 01  AB " + Environment.NewLine, config);
            CollectionAssert.AreEqual(new byte[] { 0, 0 }, ReadDevice(0x36, 0x60, 2));

            // With logging on, the write reaches the device and is also appended to the log file
            // after a header line.
            I2C.I2CFilePath = Path.Combine(folder, "i2c.log");
            I2C.IsI2CLogging = true;
            i2c.Write(0x61, 1, new byte[] { 0x22 });
            I2C.IsI2CLogging = false;
            Assert.AreEqual("! I2C Diagnostics" + Environment.NewLine + "X61 22 " + Environment.NewLine,
                File.ReadAllText(I2C.I2CFilePath));
            CollectionAssert.AreEqual(new byte[] { 0x22 }, ReadDevice(0x36, 0x61, 1));
        }

        [Test]
        public void AddressFileFillsTheTable()
        {
            I2CAddressTable table = new I2CAddressFileReader(new StringReader(
                "33 0x21 0\n34 0x22 100\n35 0x24 7\n")).GetI2CAddressTable();
            // In the first two lines the decimal and hex columns agree (33 = 0x21, 34 = 0x22), so
            // their third column is stored as the value.
            Assert.AreEqual(0, table[33]);
            Assert.AreEqual(100, table[34]);
            // The decimal and hex columns disagree, so the line is dropped.
            Assert.AreEqual(4, table[35]);
        }

        [Test]
        public void FilesAreWrittenZippedAndExtracted()
        {
            string first = Path.Combine(folder, "a.txt");
            string second = Path.Combine(folder, "b.txt");
            SDS_FileUtils.WriteToFile(first, "one");
            SDS_FileUtils.AppendToFile(first, " two");
            SDS_FileUtils.WriteToFile(second, "three");
            Assert.AreEqual("one two", File.ReadAllText(first));

            string zip = Path.Combine(folder, "both.zip");
            // The null entry in the list does not stop the other two files from being zipped and
            // extracted.
            SDS_FileUtils.CreateZip(new string[] { first, null, second }, zip);
            string outDir = Path.Combine(folder, "out");
            SDS_FileUtils.ExtractZipToDir(zip, outDir);
            Assert.AreEqual("one two", File.ReadAllText(Path.Combine(outDir, "a.txt")));
            Assert.AreEqual("three", File.ReadAllText(Path.Combine(outDir, "b.txt")));

            // Names containing a directory separator or starting with a dot are rejected.
            Assert.IsTrue(SDS_FileUtils.IsValidFileName("archive.zip"));
            Assert.IsFalse(SDS_FileUtils.IsValidFileName("dir/archive.zip"));
            Assert.IsFalse(SDS_FileUtils.IsValidFileName(".hidden"));
        }

        /// <summary>
        /// Left has a Description attribute and Right has none, to cover both paths of
        /// GetEnumDescription.
        /// </summary>
        private enum Described
        {
            [System.ComponentModel.Description("Left channel")]
            Left,
            Right
        }

        [Test]
        public void EnumDescriptionOrName()
        {
            Assert.AreEqual("Left channel", SDS_TypeUtils.GetEnumDescription(Described.Left));
            Assert.AreEqual("Right", SDS_TypeUtils.GetEnumDescription(Described.Right));
        }

        [Test]
        public void ProcessStreamsAreRead()
        {
            // Runs sh with one line on stdout and one on stderr, so this only works where sh
            // exists.
            ProcessStartInfo info = new ProcessStartInfo("sh", "-c \"echo out; echo err >&2\"");
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            Process p = Process.Start(info);
            string stdout = null, stderr = null;
            // Both streams are read before WaitForExit, which keeps the child from blocking on a
            // full pipe.
            SDS_ProcUtils.ReadProcOutStreams(p, ref stdout, ref stderr);
            p.WaitForExit();
            Assert.AreEqual("out\n", stdout);
            Assert.AreEqual("err\n", stderr);
        }

        [Test]
        public void DeviceFamilies()
        {
            // Family checks accept either a device name string or an Enums.DeviceType value.
            Assert.IsTrue(DevicesHelper.ClassTAS5705("TAS5716"));
            Assert.IsFalse(DevicesHelper.ClassTAS5705(Enums.DeviceType.TAS5707));
            Assert.IsTrue(DevicesHelper.ClassTAS5709(Enums.DeviceType.TAS5711));
            Assert.IsFalse(DevicesHelper.TypeTAS5705("TAS5706"));
            Assert.IsTrue(DevicesHelper.TypeTAS5711("TAS5711"));
        }

        /// <summary>
        /// Each tip type has its own window title.
        /// </summary>
        [TestCase(TipOfTheDay.TipType.GDE, "GDE Tip of the Day")]
        [TestCase(TipOfTheDay.TipType.IDE, "IDE Tip of the Day")]
        [TestCase(TipOfTheDay.TipType.CP, "Component Publisher Tip of the Day")]
        public void TipDialogStepsThroughTips(TipOfTheDay.TipType type, string title)
        {
            using (TipOfTheDay dialog = new TipOfTheDay(type, 0))
            {
                dialog.Show();
                Control tip = dialog.Controls.Find("rtbTip", true)[0];
                Button next = (Button)dialog.Controls.Find("btnNext", true)[0];
                Button previous = (Button)dialog.Controls.Find("btnPrevious", true)[0];
                Assert.AreEqual(title, dialog.Text);
                // The dialog opens on tip 1. Next moves to tip 2 with different text, and Previous
                // brings back the earlier text.
                Assert.AreEqual(1, dialog.CurrentTip);
                string second = tip.Text;
                StringAssert.IsMatch(@"\w", second);

                next.PerformClick();
                Assert.AreEqual(2, dialog.CurrentTip);
                Assert.AreNotEqual(second, tip.Text);
                previous.PerformClick();
                Assert.AreEqual(second, tip.Text);
            }
        }

        /// <summary>
        /// A minimal IPropertyAccess. Property lookups come from Values keyed "component.property"
        /// and give null when the key is absent, GetEnumValue returns BankSelect, and the other
        /// members do nothing, return empty values or throw.
        /// </summary>
        private class Properties : IPropertyAccess
        {
            public Dictionary<string, string> Values = new Dictionary<string, string>();
            public int BankSelect;

            public string GetPropertyValue(string component, string property)
            {
                string value;
                Values.TryGetValue(component + "." + property, out value);
                return value;
            }

            public int GetEnumValue(string component, string property) { return BankSelect; }
            public void SetPropertyValue(string component, string property, string value) { throw new NotSupportedException(); }
            public ArrayList FindComponentsMatching(string regex) { throw new NotSupportedException(); }
            public void BeginUpdate() { }
            public void EndUpdate() { }
            public void EndUpdate(string component) { }
            public bool HasPort(string component, string portName) { return false; }
            public bool HasProperty(string component, string property) { return false; }
            public List<string> GetDelayProperties(string component) { return new List<string>(); }
            public string GetPropertyDescription(string component, string property) { return null; }
            public string GetPropertyType(string component, string property) { return null; }
            public string GetPropertyMin(string component, string property) { return null; }
            public string GetPropertyMax(string component, string property) { return null; }
            public string GetPropertyDelta(string component, string property) { return null; }
            public void SetPropertyDelta(string component, string property, string value) { }
            public void EnablePropertyWindow() { }
            public void DisablePropertyWindow() { }
            public string Encrypt(string s) { return s; }
            public void UpdateComponentProperties(string component, bool runMode) { }
        }

        [Test]
        public void BankingDecisionsAndControlWord()
        {
            // With no properties set, banking is off, the coefficient list is a single empty
            // string, and ManualBank1 gives a fixed control word.
            Properties p = new Properties();
            Assert.IsFalse(BankPropertyAccess.isCoefBankingEnable(p));
            CollectionAssert.AreEqual(new[] { string.Empty }, BankPropertyAccess.getBankCoefPropertiesList(p));
            CollectionAssert.AreEqual(new byte[] { 0, 0, 0xFF, 0 },
                BankPropertyAccess.getDataToBeWrittenInBankingControlRegister(p, Enums.BankType.ManualBank1));

            // These values turn banking on. With AutoBankON a control-register write is needed,
            // and the list gives one suffix per rate.
            p.Values["Model.ConnectionStatus"] = "Connecting";
            p.Values["BankSet.CoefBanking"] = "1";
            p.Values["BankSet.Bank48Khz"] = "Bank1";
            p.Values["BankSet.Bank96Khz"] = "Bank2";
            p.BankSelect = (int)Enums.BankType.AutoBankON;
            Assert.IsTrue(BankPropertyAccess.isCoefBankingEnable(p));
            Assert.IsTrue(BankPropertyAccess.isBankControlWriteNeeded(p));
            CollectionAssert.AreEqual(new[] { ":Rate48", ":Rate96" }, BankPropertyAccess.getBankCoefPropertiesList(p));
            CollectionAssert.AreEqual(new byte[] { 0, 0x03, 0x10, 0x04 },
                BankPropertyAccess.getDataToBeWrittenInBankingControlRegister(p));

            // With ManualBank2 no control write is needed and the mapping holds only Bank2.
            // Passing the bank type explicitly changes the second control byte.
            p.BankSelect = (int)Enums.BankType.ManualBank2;
            Assert.IsFalse(BankPropertyAccess.isBankControlWriteNeeded(p));
            Dictionary<string, string> mapping = BankPropertyAccess.getBankCoefPropertiesMapping(p);
            CollectionAssert.AreEquivalent(new[] { "Bank2" }, mapping.Keys);
            CollectionAssert.AreEqual(new byte[] { 0, 0x01, 0, 0x04 },
                BankPropertyAccess.getDataToBeWrittenInBankingControlRegister(p));
            CollectionAssert.AreEqual(new byte[] { 0, 0x05, 0, 0x04 },
                BankPropertyAccess.getDataToBeWrittenInBankingControlRegister(p, Enums.BankType.ManualBank2));
        }
    }
}
