/*
 * Tests a collection of OLE links keyed by source file, together with per-type link counters and
 * link cloning. Instance ids have the form file!location. Adding an instance finds or creates the
 * link for the file part, compared without case, so one link can gather several instances. The
 * Link helper builds a standalone link with a type and an optional source object, which lets the
 * conflict tests vary one property at a time.
 */
using System.Collections.Generic;
using System.Linq;
using weldaVo.IWInterfaces;
using Xunit;

namespace weldaVo.iwObjects.Tests
{
    public class OleLinkTests
    {
        /// <summary>
        /// A null objectId leaves the link with no source object; any other value becomes an object
        /// in database DB.
        /// </summary>
        private static IWOleLink Link(string file, EnumOleLinkType type = EnumOleLinkType.WORD, string objectId = "DB!1")
        {
            var link = WOleLink.CreateInstance(file);
            link.LinkType = type;
            link.LinkSourceObject = objectId == null ? null : new WObject("DB", objectId);
            return link;
        }

        private static string[] Files(IEnumerable<IWOleLink> links) =>
            links.Select(l => l.SourceFullName).ToArray();

        [Fact]
        public void Links_GroupInstancesBySourceFile_AndSortByFileName()
        {
            var links = WOleLinks.CreateInstance();

            // "/docs/Book.xlsx" and "/DOCS/BOOK.XLSX" name one file when case is ignored, so the
            // third call returns the second call's link with a second instance added.
            links.AddLinkInstance("/docs/zeta.xlsx!A1");
            var book = links.AddLinkInstance("/docs/Book.xlsx!Sheet1!R1C1");
            var again = links.AddLinkInstance("/DOCS/BOOK.XLSX!Sheet2!R1C1");
            links.Sort();

            Assert.Same(book, again);
            Assert.Equal(2, links.Count);
            Assert.Equal(3, links.InstanceCount());
            // The stored file names come back lower-cased, as in "/docs/book.xlsx", even though
            // the add used "Book".
            Assert.Equal(new[] { "/docs/book.xlsx", "/docs/zeta.xlsx" }, Files(links));
            Assert.Equal(2, book.LinkInstances.Count);
        }

        [Fact]
        public void Links_SameIdTwice_ReturnsItsLinkWithoutANewInstance()
        {
            var links = WOleLinks.CreateInstance();
            var first = links.AddLinkInstance("/docs/a.xlsx!R1C1");

            // Instance ids also compare without case, so "R1C1" and "r1c1" are one instance and no
            // second one is added.
            Assert.Same(first, links.AddLinkInstance("/Docs/A.xlsx!r1c1"));
            Assert.Equal(1, links.InstanceCount());
        }

        [Fact]
        public void Links_Sort_ComparesFileNamesOnlyAndOrdinally()
        {
            var links = WOleLinks.CreateInstance(new[] { Link("/a/b.xlsx"), Link("/z/a.xlsx"), Link("/m/B.xlsx") });

            // Sorting uses the file name alone, ignoring folders, and compares ordinally: "B.xlsx"
            // comes first because upper-case B sorts before lower-case letters, then "a.xlsx",
            // then "b.xlsx".
            links.Sort();

            Assert.Equal(new[] { "/m/B.xlsx", "/z/a.xlsx", "/a/b.xlsx" }, Files(links));
        }

        [Fact]
        public void Links_FindConflicts_OnlyWordOrWorkLinksOfOneObjectWithOtherFiles()
        {
            // Links a, b and c share the source object DB!1 (c's id differs only in case) but
            // point at three files, so all three conflict; the expected order is b, c, a, not
            // insertion order.
            var a = Link("/a.xlsx");
            var b = Link("/b.xlsx", EnumOleLinkType.WORK);
            var c = Link("/c.xlsx", objectId: "db!1");
            // The other links are not reported: a WELDAVO link, a link with no source object, a
            // pair for DB!2 whose files differ only in case, and a lone link for DB!3.
            var links = WOleLinks.CreateInstance(new[]
            {
                a,
                Link("/x.xlsx", EnumOleLinkType.WELDAVO),
                Link("/n.xlsx", objectId: null),
                b,
                Link("/e.xlsx", objectId: "DB!2"),
                c,
                Link("/E.XLSX", EnumOleLinkType.WORK, "DB!2"),
                Link("/g.xlsx", objectId: "DB!3"),
            });

            Assert.True(links.FindConflicts(out var conflicts));
            Assert.Equal(new[] { b, c, a }, conflicts);
        }

        [Fact]
        public void Links_FindConflicts_FalseAndEmptyWithoutConflict()
        {
            // One link, or two links with different source objects, give false and an empty
            // conflict list rather than a null one.
            Assert.False(WOleLinks.CreateInstance(new[] { Link("/a.xlsx") }).FindConflicts(out var c1));
            Assert.Empty(c1);
            Assert.False(WOleLinks.CreateInstance(new[] { Link("/a.xlsx"), Link("/b.xlsx", objectId: "DB!2") }).FindConflicts(out var c2));
            Assert.Empty(c2);
        }

        [Fact]
        public void Link_Clone_CopiesStateAndInstances_SharesSourceObject()
        {
            var links = WOleLinks.CreateInstance();
            var link = links.AddLinkInstance("/a.xlsx!R1C1");
            link.LinkType = EnumOleLinkType.WORK;
            link.LinkSourceObject = new WObject("DB", "DB!1");
            link.LinkToLatestVersion = true;
            var snapshot = new WOleLinkSourceSnapshot();
            link.LinkSourceSnapshot = snapshot;

            // The clone gets its own state, snapshot and instance list but shares the source
            // object; adding to the clone's instances leaves the original with one instance.
            var clone = link.Clone();
            clone.LinkInstances.Add(WOleLinkInstance.CreateInstance("/a.xlsx!R2C2", EnumOleLinkInstanceFeatures.None));

            Assert.Equal(EnumOleLinkType.WORK, clone.LinkType);
            Assert.Equal("/a.xlsx", clone.SourceFullName);
            Assert.Same(link.LinkSourceObject, clone.LinkSourceObject);
            Assert.True(clone.LinkToLatestVersion);
            Assert.NotSame(link.LinkState, clone.LinkState);
            Assert.IsType<WOleLinkSourceSnapshot>(clone.LinkSourceSnapshot);
            Assert.NotSame(snapshot, clone.LinkSourceSnapshot);
            // Contains on the instance list ignores case, so "R1C1" matches "r1c1".
            Assert.True(clone.LinkInstances.Contains("/a.xlsx!r1c1"));
            Assert.Equal(1, link.LinkInstances.Count);

            // A snapshot value of any other type is not copied, and the clone's snapshot is null.
            link.LinkSourceSnapshot = "not a snapshot";
            Assert.Null(link.Clone().LinkSourceSnapshot);
        }

        [Fact]
        public void Counts_PerType_AndTotals()
        {
            var counts = WOleLinkCounts.CreateInstance();
            // Increase returns the new count for the type it was given.
            Assert.Equal(1, counts.Increase(EnumOleLinkType.WORD));
            Assert.Equal(2, counts.Increase(EnumOleLinkType.WORD));
            counts.Increase(EnumOleLinkType.WORK);
            counts.Increase(EnumOleLinkType.WELDAVO);
            counts.Increase(EnumOleLinkType.Unknown);

            Assert.Equal(2, counts[EnumOleLinkType.WORD]);
            Assert.Equal(1, counts[EnumOleLinkType.Unknown]);
            Assert.True(counts.Any(EnumOleLinkType.WELDAVO));
            // The tallies are WORD 2 and one each for WORK, WELDAVO and Unknown, so Total is 5;
            // the two narrower totals, 4 and 3, each cover a subset of these types.
            Assert.Equal(5, counts.Total());
            Assert.Equal(4, counts.TotalWeldavoLinks());
            Assert.Equal(3, counts.TotalWorkLinks());
        }

        [Fact]
        public void Counts_BeforeAnyIncrease_AreZero()
        {
            var counts = WOleLinkCounts.CreateInstance();

            // A type that was never increased reads as 0 rather than throwing.
            Assert.Equal(0, counts[EnumOleLinkType.WORD]);
            Assert.False(counts.Any(EnumOleLinkType.WORD));
            Assert.Equal(0, counts.Total());
            Assert.Equal(0, counts.TotalWeldavoLinks());
            Assert.Equal(0, counts.TotalWorkLinks());
        }
    }
}
