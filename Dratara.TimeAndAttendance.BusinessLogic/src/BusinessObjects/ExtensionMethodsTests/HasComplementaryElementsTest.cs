/*
 * NUnit tests for HasComplementaryElements, covering integer arrays, which take the
 * default-equality path, and lists of TaEvent, which are matched by EventID. Each TaEvent test
 * builds the parts and the whole from separate object instances, so passing depends on the EventID
 * comparison rather than on shared references. Each TaEvent test also calls the method in both
 * argument orders.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;


using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

using NUnit.Framework;

namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects.ExtensionMethodsTests
{
    [TestFixture]
    public class HasComplementaryElementsTest
    {
        [Test]
        public void IsComplementaryTest_1()
        {
            int[] l = { 1, 2, 3, 4, 5, 6 };

            int[] l1 = { 1, 2, 3 };
            int[] l2 = { 4, 5, 6};

            bool testResult = l1.HasComplementaryElements(l2, l);
            Assert.IsTrue(testResult);

            // Order inside each part does not matter: {2,1} and {3,5,4,6} still cover all six
            // values of l.
            int[] l3 = { 2, 1 };
            int[] l4 = { 3, 5, 4, 6 };

            testResult = l3.HasComplementaryElements(l4, l);
            Assert.IsTrue(testResult);

            // l5 has four elements and l6 three, so 7 differs from the six in l and the count
            // check alone gives false.
            int[] l5 = new int[] { 1, 2, 3, 2 };
            int[] l6 = new int[] { 1, 2, 3};

            testResult = l5.HasComplementaryElements(l6, l);
            Assert.IsFalse(testResult);
        }

        [Test]
        public void IsComplementaryTest_TaEventsLists()
        {
            // Events 51 to 53 in l1 and 54 to 56 in l2 match the six EventIDs of sum exactly, so
            // both calls succeed.
            var l1 = new List<TaEvent>();
            l1.Add(new TaEvent { EventID = 51, Assigned = true });
            l1.Add(new TaEvent { EventID = 52, Assigned = true });
            l1.Add(new TaEvent { EventID = 53, Assigned = true });

            var l2 = new List<TaEvent>();
            l2.Add(new TaEvent { EventID = 54, Assigned = false });
            l2.Add(new TaEvent { EventID = 55, Assigned = false });
            l2.Add(new TaEvent { EventID = 56, Assigned = false });

            var sum = new List<TaEvent>();
            sum.Add(new TaEvent { EventID = 51, Assigned = true });
            sum.Add(new TaEvent { EventID = 52, Assigned = true });
            sum.Add(new TaEvent { EventID = 53, Assigned = true });
            sum.Add(new TaEvent { EventID = 54, Assigned = false });
            sum.Add(new TaEvent { EventID = 55, Assigned = false });
            sum.Add(new TaEvent { EventID = 56, Assigned = false });

            Assert.IsTrue(l1.HasComplementaryElements(l2, sum));
            Assert.IsTrue(l2.HasComplementaryElements(l1, sum));

            // Only checks that the two lists are distinct objects; the method under test is not
            // involved.
            Assert.AreNotSame(l1, l2);
        }

        [Test]
        public void IsComplementaryTest_TaEventsLists_1()
        {
            // l1 lacks event 52, so 2 + 3 = 5 against six in sum and the count check fails in both
            // orders.
            var l1 = new List<TaEvent>();
            l1.Add(new TaEvent { EventID = 51, Assigned = true });
            l1.Add(new TaEvent { EventID = 53, Assigned = true });

            var l2 = new List<TaEvent>();
            l2.Add(new TaEvent { EventID = 54, Assigned = false });
            l2.Add(new TaEvent { EventID = 55, Assigned = false });
            l2.Add(new TaEvent { EventID = 56, Assigned = false });

            var sum = new List<TaEvent>();
            sum.Add(new TaEvent { EventID = 51, Assigned = true });
            sum.Add(new TaEvent { EventID = 52, Assigned = true });
            sum.Add(new TaEvent { EventID = 53, Assigned = true });
            sum.Add(new TaEvent { EventID = 54, Assigned = false });
            sum.Add(new TaEvent { EventID = 55, Assigned = false });
            sum.Add(new TaEvent { EventID = 56, Assigned = false });

            Assert.IsFalse(l1.HasComplementaryElements(l2, sum));
            Assert.IsFalse(l2.HasComplementaryElements(l1, sum));

            Assert.AreNotSame(l1, l2);
        }


        [Test]
        public void IsComplementaryTest_TaEventsLists_2()
        {
            var l1 = new List<TaEvent>();
            l1.Add(new TaEvent { EventID = 51, Assigned = true });
            l1.Add(new TaEvent { EventID = 52, Assigned = true });
            l1.Add(new TaEvent { EventID = 53, Assigned = true });

            var l2 = new List<TaEvent>();
            l2.Add(new TaEvent { EventID = 54, Assigned = false });
            l2.Add(new TaEvent { EventID = 55, Assigned = false });
            l2.Add(new TaEvent { EventID = 56, Assigned = false });

            // Counts agree at 3 + 3 = 6, but sum holds EventID 53 twice and has no 56. With l1
            // first, 51 to 53 pass and then 56 from l2 is missing from sum; with l2 first, 56
            // fails in the first loop.
            var sum = new List<TaEvent>();
            sum.Add(new TaEvent { EventID = 51, Assigned = true });
            sum.Add(new TaEvent { EventID = 52, Assigned = true });
            sum.Add(new TaEvent { EventID = 53, Assigned = true });
            sum.Add(new TaEvent { EventID = 53, Assigned = false });
            sum.Add(new TaEvent { EventID = 54, Assigned = false });
            sum.Add(new TaEvent { EventID = 55, Assigned = false });

            Assert.IsFalse(l1.HasComplementaryElements(l2, sum));
            Assert.IsFalse(l2.HasComplementaryElements(l1, sum));

            Assert.AreNotSame(l1, l2);
        }

    }
}
