/*
 * Checks that MobileIdentifierFactory.Create starts its text with device id and card code lines.
 * Validate must accept that text only with the key it was made with, and reject it once the card
 * code is altered.
 */
using System;
using NUnit.Framework;
using RACSControllersSDK;

namespace RACSControllersSDK.Tests
{
    [TestFixture]
    public class MobileIdentifierTests
    {
        [Test]
        public void CreatedIdentifierValidatesOnlyUnchangedAndWithItsKey()
        {
            string identifier = MobileIdentifierFactory.Create("PHONE-01", "00000012AB", new DateTime(2021, 3, 1), new DateTime(2021, 12, 31), "hash-key");

            Assert.That(identifier, Does.StartWith("DEVICEID=PHONE-01" + Environment.NewLine + "CARDCODE=00000012AB" + Environment.NewLine));
            Assert.That(MobileIdentifierFactory.Validate(identifier, "hash-key"), Is.True);
            Assert.That(MobileIdentifierFactory.Validate(identifier, "other-key"), Is.False);
            Assert.That(MobileIdentifierFactory.Validate(identifier.Replace("00000012AB", "00000012AC"), "hash-key"), Is.False);
        }
    }
}
