/*
 * Exercises three collection types: an ordered event list with an id lookup that ignores case and
 * surrounding spaces, an ordered list of folder search criteria, and a rename data source whose
 * entries keep their first value apart from later edits. Each test builds a fresh collection and
 * drives it through adds, lookups and removals. It then checks both the enumeration order and the
 * lookup, because the event tests expect the list and the id lookup to stay in step after every
 * change. A private event type carries nothing but an id, so the collection is tested on its own.
 */
using System.Linq;
using weldaVo.IWInterfaces;
using Xunit;

namespace weldaVo.iwObjects.Tests
{
    public class EventsAndSearchTests
    {
        /// <summary>
        /// Minimal event whose only state is the id passed to the constructor; null and empty ids
        /// are allowed so the tests can feed bad ids to the collection.
        /// </summary>
        private sealed class Ev : IWEvent
        {
            public Ev(string id) { EventId = id; }
            public string EventId { get; }
        }

        [Fact]
        public void Events_KeepOrder_AndAreFoundByIdIgnoringCaseAndSpaces()
        {
            var events = new WEvents();
            IWEvent a = new Ev("Alpha"), b = new Ev("beta"), c = new Ev("Gamma");
            events.Add(a);
            events.Add(b);
            events.Add(c);

            // Enumeration must follow insertion order a, b, c rather than any id order.
            Assert.Equal(new IWEvent[] { a, b, c }, events.Cast<IWEvent>());
            Assert.Same(b, events.ItemByIndex(1));
            // The lookup of "  ALPHA " is expected to find "Alpha", so the key comparison must
            // trim surrounding spaces and ignore case.
            Assert.Same(a, events.ItemByEventId("  ALPHA "));

            events.Clear();
            Assert.Equal(0, events.Count);
            // After Clear the id lookup must be empty too, not only the count.
            Assert.Null(events.ItemByEventId("alpha"));
        }

        [Fact]
        public void Events_SecondIdDifferingInCase_IsRefused()
        {
            var events = new WEvents();
            var first = new Ev("abc");
            events.Add(first);

            // "abc" and "ABC" count as the same key, so the second Add must throw rather than
            // replace the first entry.
            var ex = Assert.Throws<CollectionException>(() => events.Add(new Ev("ABC")));

            Assert.Equal(CollectionException.CollectionErrors.ObjectAlreadyExists, ex.Error);
            // The refused add must leave the original entry in place and the count at one.
            Assert.Equal(1, events.Count);
            Assert.Same(first, events.ItemByEventId("abc"));
        }

        [Fact]
        public void Events_IndexAtCount_ThrowsRangeException()
        {
            var events = new WEvents();
            events.Add(new Ev("a"));

            // Valid indexes run from 0 to Count - 1; with one item, index 1 is already out of
            // range for both reading and removal.
            Assert.Equal(RangeException.RangeErrors.IndexOutOfRange,
                Assert.Throws<RangeException>(() => events.ItemByIndex(1)).Error);
            Assert.Throws<RangeException>(() => events.RemoveByIndex(1));
            Assert.Equal(1, events.Count);
        }

        [Fact]
        public void Events_NullOrEmptyIds_AreDroppedAndFindNothing()
        {
            var events = new WEvents();
            // A null event and events with a null or empty id are expected to be skipped without
            // an error, which leaves only "a".
            events.Add(null);
            events.Add(new Ev(null));
            events.Add(new Ev(""));
            events.Add(new Ev("a"));

            Assert.Equal(1, events.Count);
            Assert.Null(events.ItemByEventId(null));
            Assert.Null(events.ItemByEventId(""));
            Assert.Null(events.ItemByEventId("b"));
            events.RemoveByEventId(null);
            events.RemoveByObject(null);
            // A different instance carrying the same id "a" is not removed, so removal by object
            // goes by reference, not by id.
            events.RemoveByObject(new Ev("a"));
            Assert.Equal(1, events.Count);
        }

        [Fact]
        public void Events_EachRemoval_ClearsBothListAndLookup()
        {
            var events = new WEvents();
            var b = new Ev("B");
            events.Add(new Ev("A"));
            events.Add(b);
            events.Add(new Ev("C"));

            // Each removal path is used once; re-adding the lower-case ids afterwards would throw
            // as duplicates if any removal left a stale lookup key behind.
            events.RemoveByIndex(0);
            events.RemoveByObject(b);
            events.RemoveByEventId(" c ");

            Assert.Equal(0, events.Count);
            foreach (var id in new[] { "a", "b", "c" })
            {
                Assert.Null(events.ItemByEventId(id));
                events.Add(new Ev(id));
            }
            Assert.Equal(new[] { "a", "b", "c" }, events.Cast<IWEvent>().Select(e => e.EventId));
        }

        [Fact]
        public void SearchParameters_KeepCriteriaInOrder()
        {
            // Criteria may repeat an attribute; Add returns the new parameter, and the order
            // follows insertion.
            var criteria = new WFolderSearchParameters();
            var added = criteria.Add(WFolderSearchAttributeID.WFolderSearchAttrName, "Budget");
            criteria.Add(WFolderSearchAttributeID.WFolderSearchAttrOwner, "jdoe");
            criteria.Add(WFolderSearchAttributeID.WFolderSearchAttrName, "Plan");

            Assert.Equal(WFolderSearchAttributeID.WFolderSearchAttrName, added.Attribute);
            Assert.Equal(new[] { "Budget", "jdoe", "Plan" },
                criteria.Cast<IWFolderSearchParameter>().Select(p => p.Value));
            // Contains looks up by attribute, not by value.
            Assert.True(criteria.Contains(WFolderSearchAttributeID.WFolderSearchAttrOwner));
            Assert.False(criteria.Contains(WFolderSearchAttributeID.WFolderSearchAttrDescription));

            criteria.Clear();
            Assert.False(criteria.Contains(WFolderSearchAttributeID.WFolderSearchAttrName));
            Assert.Empty(criteria.Cast<object>());
        }

        [Fact]
        public void EmailRenameData_KeepsInitialValueApartFromCurrent()
        {
            var source = new WEmailRenameDataSource();
            // The constructor value seeds both InitialValue and CurrentValue; later edits change
            // only CurrentValue.
            var data = new WEmailRenameData("subject", "Old name");
            source.Add(data);
            Assert.Equal("Old name", data.CurrentValue);

            data.CurrentValue = "New name";

            // Reading through source[0] shows that the source holds the same entry that was edited
            // afterwards, not a copy taken at Add.
            Assert.Equal("subject", source[0].ID);
            Assert.Equal("Old name", source[0].InitialValue);
            Assert.Equal("New name", source[0].CurrentValue);
        }
    }
}
