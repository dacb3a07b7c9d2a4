using System;
using System.Collections.Generic;
using NUnit.Framework;

namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    /// <summary>
    /// The day's period items are sorted with CompareTo, so its order decides the order the
    /// engine walks them in.
    /// </summary>
    [TestFixture]
    public class TaAttendancePeriodItemTest
    {
        [Test]
        public void SortPutsItemWithoutStartDateLast()
        {
            var dated = new TaAttendancePeriodItem { EventId = 1, StartDate = new DateTime(2015, 1, 16, 7, 0, 0) };
            var undated = new TaAttendancePeriodItem { EventId = 2, StartDate = null };
            var items = new List<TaAttendancePeriodItem> { dated, undated };

            items.Sort();

            CollectionAssert.AreEqual(new[] { dated, undated }, items);
        }
    }
}
