/*
 * Tests the serial bus and USB desk readers against native libraries whose devices are read from
 * state files. Each test writes such a file into a fresh temporary folder and points that
 * library's environment variable at it. SetUp makes the folder, and TearDown clears all three
 * variables and deletes it, so one test's devices never appear in the next. Serial tests open a
 * channel on a COM port number and close it in finally. The desk reader test also reaches two
 * internal SDK classes through reflection.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using NUnit.Framework;
using RACSControllersSDK;

namespace RACSControllersSDK.Tests
{
    /// <summary>
    /// The serial bus and the desk readers, over the native stand-ins (stubs/) with the devices
    /// written to their state files here.
    /// </summary>
    [TestFixture]
    public class SerialAndDeskReaderTests
    {
        private string _folder;

        [SetUp]
        public void SetUp()
        {
            // A new Guid per test gives each test its own folder, so leftovers from a failed run
            // cannot clash.
            _folder = Path.Combine(Path.GetTempPath(), "racs-sdk-tests-" + Guid.NewGuid());
            Directory.CreateDirectory(_folder);
        }

        [TearDown]
        public void TearDown()
        {
            // Environment variables are process-wide, so they are cleared here rather than left
            // pointing at a deleted file.
            foreach (string variable in new[] { "PR602API_STATE", "DRATARARUD3_STATE", "DRATARAHARDWAREKEYS_STATE" })
                Environment.SetEnvironmentVariable(variable, null);
            Directory.Delete(_folder, true);
        }

        /// <summary>Writes a stand-in's state file and points its environment variable at it.</summary>
        private void Attach(string variable, params string[] lines)
        {
            string path = Path.Combine(_folder, variable + ".txt");
            File.WriteAllLines(path, lines);
            Environment.SetEnvironmentVariable(variable, path);
        }

        private static RACS4Subsystem OpenSerialSubsystem(int comPort)
        {
            var subsystem = new RACS4Subsystem(new Container());
            subsystem.CreateChannel(comPort);
            subsystem.OpenChannel();
            return subsystem;
        }

        [Test]
        public void FindsAControllerOnASerialChannelAndSetsItsClock()
        {
            // The state has a converter on port 3 with readers at 2 and 7, and FindAllControllers
            // must list those addresses in that order.
            Attach("PR602API_STATE", "port=3", "reader=2", "reader=7");
            RACS4Subsystem subsystem = OpenSerialSubsystem(3);
            try
            {
                Assert.That(subsystem.ChannelStatus, Is.EqualTo(RACSChannelStatus.RACS4_ChannelOpened));

                subsystem.FindAllControllers();
                Assert.That(subsystem.Controllers.Select(c => c.Address), Is.EqualTo(new[] { 2, 7 }));

                subsystem.SetActiveController(7);
                var time = new DateTime(2021, 3, 5, 9, 7, 2);
                // SetRTC returns 0 on success. Reading reader 7's clock back directly through
                // PR602LCDProxy must then give the set time within 5 seconds.
                Assert.That(subsystem.SetRTC(time), Is.EqualTo(0));
                DateTime readerTime;
                Assert.That(PR602LCDProxy.pr602GetRTCTime(7, out readerTime), Is.EqualTo(0));
                Assert.That(readerTime, Is.EqualTo(time).Within(TimeSpan.FromSeconds(5)));
            }
            finally
            {
                subsystem.CloseChannel();
            }
        }

        [Test]
        public void CreatingASerialChannelOnAPortWithoutAConverterThrows()
        {
            // Only port 3 has a converter, so creating a channel on port 4 must throw
            // RACS4CommunicationChannelCreationError.
            Attach("PR602API_STATE", "port=3", "reader=2");
            var subsystem = new RACS4Subsystem(new Container());
            Assert.Throws<RACS4CommunicationChannelCreationError>(() => subsystem.CreateChannel(4));
        }

        [Test]
        public void ListsNoDevicesWhenNoneIsAttachedAndLeavesTheOpenChannelAlone()
        {
            Attach("PR602API_STATE", "port=3", "reader=2");
            RACS4Subsystem subsystem = OpenSerialSubsystem(3);
            try
            {
                // rud2Error starts true, so reading false afterwards shows that RUD2Devices itself
                // cleared it.
                bool rud2Error = true;
                // With no FTDI devices, the full descriptor list and OtherSerials(null) must both
                // match the ports the OS reports, in the same order.
                string[] systemPorts = System.IO.Ports.SerialPort.GetPortNames();

                Assert.That(RACSChannel.RUD2Devices(ref rud2Error), Is.Empty);
                Assert.That(rud2Error, Is.False);
                Assert.That(RACSChannel.FTDISerials(), Is.Empty);
                Assert.That(RACSChannel.SerialPortNames(), Is.Empty);
                Assert.That(RACSChannel.AllFTDIDeviceDescriptors().Select(d => d.COMPort), Is.EqualTo(systemPorts));
                Assert.That(RACSChannel.OtherSerials(null).Select(d => d.COMPort), Is.EqualTo(systemPorts));

                // After all the listing calls, the open channel on port 3 must still find reader
                // 2.
                subsystem.FindAllControllers();
                Assert.That(subsystem.Controllers.Select(c => c.Address), Is.EqualTo(new[] { 2 }), "the serial channel still answers");
            }
            finally
            {
                subsystem.CloseChannel();
            }
        }

        [Test]
        public void ReadsACardFromAUsbDeskReader()
        {
            // One RUD-3 device holding a card, plus two hardware keys. The key whose serial
            // matches the device's must become its Ident, and rhkGetKeys returns each key's hex as
            // bytes.
            Attach("DRATARARUD3_STATE", "version=3.0 stand-in", "device=RUD3000000012345;RUD-3 reader;USB-HID;00000012AB");
            Attach("DRATARAHARDWAREKEYS_STATE", "key=RUD3000000012345:0A1B2C3D4E", "key=RUD3000000067890:5F6A7B8C9D");
            bool rud2Error = false;

            SerialPortDescriptor reader = RACSChannel.RUD2Devices(ref rud2Error).Single();
            Assert.That(reader.FTDISerial, Is.EqualTo("RUD3000000012345"));
            Assert.That(reader.Ident, Is.EqualTo("0A1B2C3D4E"));

            var subsystem = new RACS4Subsystem(new Container());
            Assert.That(subsystem.Rud2ReadCard(reader, 10), Is.EqualTo("00000012AB"));
            Assert.That(Rud2Proxy.rhkGetKeys(), Is.EqualTo(new[] { new byte[] { 0x0A, 0x1B, 0x2C, 0x3D, 0x4E }, new byte[] { 0x5F, 0x6A, 0x7B, 0x8C, 0x9D } }));

            // UsbReader and RUD2Reader are internal to the SDK.
            Type usbReader = typeof(RACS4Subsystem).Assembly.GetType("RACSControllersSDK.UsbReader");
            // getLibraryVersion is static, hence the null target, and must return the version line
            // from the state file.
            Assert.That(usbReader.GetMethod("getLibraryVersion").Invoke(null, null), Is.EqualTo("3.0 stand-in"));
            object rud2usb = Activator.CreateInstance(typeof(RACS4Subsystem).Assembly.GetType("RACSControllersSDK.RUD2Reader"));
            // Invokes a public instance method by name on the reflected reader, with args as its
            // parameters.
            Func<string, object[], object> call = (name, args) => rud2usb.GetType().GetMethod(name).Invoke(rud2usb, args);
            Assert.That(call("connect", new object[] { "RUD3000000012345" }), Is.True);
            // A second RUD2Reader is created in between, and readProxy on the first must still
            // return the card.
            Activator.CreateInstance(rud2usb.GetType());
            Assert.That(call("readProxy", null), Is.EqualTo("00000012AB"), "another reader made meanwhile leaves this one connected");
            // disconnect returns true, after which IsConnect reads false.
            Assert.That(call("disconnect", null), Is.True);
            Assert.That(rud2usb.GetType().GetProperty("IsConnect").GetValue(rud2usb), Is.False);
        }
    }
}
