/*
 * Reads the events file through RACS4Subsystem.GetRACSEventsFromFilename and compares the result
 * with events built directly, then checks that parsing the malformed line alone throws.
 */
using System;
using System.Linq;
using NUnit.Framework;
using RACSControllersSDK;

namespace RACSControllersSDK.Tests
{
    [TestFixture]
    public class EventsFileTests
    {
        /// <summary>
        /// Data/events.txt: a header line, two events, then an impossible date (31 April), after
        /// which nothing more is read.
        /// </summary>
        [Test]
        public void ParsesEventsUpToAMalformedLine()
        {
            // The 2 passed here also appears as the second constructor argument of each expected
            // event.
            var events = RACS4Subsystem.GetRACSEventsFromFilename(2, LanTerminalTests.DataFile("events.txt"));

            // Events are compared by their ToString text, so text forms that match count as equal.
            Assert.That(events.Select(e => e.ToString()), Is.EqualTo(new[]
            {
                new RACSEvent(new DateTime(2021, 3, 5, 9, 7, 2), 2, RACSEventSource.INTERNAL_TERMINAL, 1, 12, 1, 3).ToString(),
                new RACSEvent(new DateTime(2021, 3, 5, 17, 30, 45), 2, RACSEventSource.EXTERNAL_TERMINAL, 2, 12, 2, 4).ToString(),
            }));
            Assert.Throws<ArgumentOutOfRangeException>(() => new RACSEvent("T=31-04-21 08:00:00; R=K01; C=13; D=1; A=3"));
        }

    }
}
