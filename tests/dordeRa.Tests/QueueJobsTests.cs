using System.IO;
using Xunit;

namespace dordeRa.Tests
{
    public class QueueJobsTests
    {
        /// <summary>
        /// Used to snapshot the whole queue so that "nothing changed" can be compared line by line.
        /// </summary>
        private const string AllQueue = "SELECT [Index],[Id],[Type],[Xml] FROM [UploadQueue] ORDER BY [Index]";

        [Fact]
        public void Job1RefusesEmptySessionIdThenRequeuesOldestClosingOfSessionBeforeQueueHead()
        {
            using (FrontDb db = new FrontDb())
            {
                // S12 shares the prefix S1 and index 4 is not a closing, so only indexes 5 and 7
                // are closings of S1.
                db.Queue(3, "C", "CloseSessionEvent", "<r><id>S12</id></r>");
                db.Queue(4, "U", "UserEvent", "<r><id>S1</id></r>");
                db.Queue(5, "A", "CloseSessionEvent", "<r><id>S1</id><n>1</n></r>");
                db.Queue(7, "B", "CloseSessionEvent", "<r><id>S1</id><n>2</n></r>");
                var before = db.Lines(AllQueue);

                // With an empty session id the queue is left as it was and only
                // TextSessionIdNotSelect is posted.
                db.Fix.Job1("en", db.Path, "", FrontDb.En);
                Assert.Equal(before, db.Lines(AllQueue));
                Assert.Equal(new[] { FrontDb.Text("TextSessionIdNotSelect") }, db.Messages);

                db.Messages.Clear();
                db.Fix.Job1("en", db.Path, "S1", FrontDb.En);
                // The expected copy of the oldest closing (index 5) sits at index 2, one below the
                // queue head at 3; index 5 itself stays.
                before.Insert(0, "2|A|CloseSessionEvent|<r><id>S1</id><n>1</n></r>");
                Assert.Equal(before, db.Lines(AllQueue));
                Assert.Equal(new[] { FrontDb.Text("TextFixExecute", 38) }, db.Messages);
            }
        }

        [Fact]
        public void Job2AddsDiscountsAfterItems()
        {
            using (FrontDb db = new FrontDb())
            {
                // A has items but no discountsAndAdditions; B already has one and must not get a
                // second.
                db.Queue(1, "A", "OrderEvent", "<r><items><i>1</i></items></r>");
                db.Queue(2, "B", "OrderEvent", "<r><items /><discountsAndAdditions /></r>");
                db.Fix.Job2("en", db.Path, FrontDb.En);
                // The empty discountsAndAdditions element is placed right after items.
                Assert.Equal("<r><items><i>1</i></items><discountsAndAdditions /></r>", db.QueueXml(1));
                Assert.Equal("<r><items /><discountsAndAdditions /></r>", db.QueueXml(2));
                Assert.Equal(new[] { FrontDb.Text("TextFixExecute", 155) }, db.Messages);
            }
        }

        [Fact]
        public void Job3RefusesEmptyDatesThenMovesEveryDateTimeOfOldDay()
        {
            using (FrontDb db = new FrontDb())
            {
                // Row A holds date-times on the old day; row B holds a date with no time.
                db.Queue(1, "A", "CloseSessionEvent", "<r><open>2019-05-01T10:00:00</open><close>2019-05-01T23:00:00</close></r>");
                db.Queue(2, "B", "CloseSessionEvent", "<r><d>2019-05-01</d></r>");

                // An empty old date refuses the job, and row A keeps its values.
                db.Fix.Job3("en", db.Path, "", "2019-05-02", FrontDb.En);
                Assert.Equal("<r><open>2019-05-01T10:00:00</open><close>2019-05-01T23:00:00</close></r>", db.QueueXml(1));
                Assert.Equal(new[] { FrontDb.Text("TextDatesNotSelected") }, db.Messages);

                db.Messages.Clear();
                db.Fix.Job3("en", db.Path, "2019-05-01", "2019-05-02", FrontDb.En);
                // Only the date part changes; the times 10:00 and 23:00 are kept.
                Assert.Equal("<r><open>2019-05-02T10:00:00</open><close>2019-05-02T23:00:00</close></r>", db.QueueXml(1));
                // A date with no time part is left alone, so only date-time values are moved.
                Assert.Equal("<r><d>2019-05-01</d></r>", db.QueueXml(2));
                Assert.Equal(new[] { FrontDb.Text("TextFixExecute", 156) }, db.Messages);
            }
        }

        [Fact]
        public void Job4ReplacesNumberInAllRecordsAndReportsOnceAfterTheLoop()
        {
            using (FrontDb db = new FrontDb())
            {
                // The replacement is a plain substring replace: "x1234" becomes "x999" and "51234"
                // becomes "5999", while "123" does not contain the number and stays.
                db.Queue(1, "A", "UserEvent", "<r><n>1234</n></r>");
                db.Queue(2, "B", "UserEvent", "<r><a>1234</a><b>x1234</b></r>");
                db.Queue(3, "C", "UserEvent", "<r><id>51234</id></r>");
                db.Queue(4, "D", "UserEvent", "<r><n>123</n></r>");
                db.Fix.Job4("en", db.Path, "1234", "999", FrontDb.En);
                Assert.Equal(new[] { "1|<r><n>999</n></r>", "2|<r><a>999</a><b>x999</b></r>", "3|<r><id>5999</id></r>", "4|<r><n>123</n></r>" },
                    db.Lines("SELECT [Index],[Xml] FROM [UploadQueue] ORDER BY [Index]"));
                // One message for the whole run, not one per changed row.
                Assert.Equal(new[] { FrontDb.Text("TextFixExecute", 198) }, db.Messages);
            }
        }

        [Fact]
        public void Job5GivesAttendanceAndPersonalSessionRecordsWithoutRoleTheFixedRole()
        {
            using (FrontDb db = new FrontDb())
            {
                // E1 and P1 have no role element and receive one as their first child; E2 already
                // has a role, and the UserEvent is not one of the two types.
                db.Queue(1, "A", "EmployeeAttendanceCreator", "<r><id>E1</id><t>1</t></r>");
                db.Queue(2, "B", "PersonalSessionClosedEvent", "<r><id>P1</id></r>");
                db.Queue(3, "C", "EmployeeAttendanceCreator", "<r><role>X</role><id>E2</id></r>");
                db.Queue(4, "D", "UserEvent", "<r><id>U1</id></r>");
                db.Fix.Job5("en", db.Path, FrontDb.En);
                // Role id that the job is expected to write.
                const string role = "<role>9915b1a0-adbe-61e7-bfff-50d712561aaa</role>";
                Assert.Equal(new[] { "<r>" + role + "<id>E1</id><t>1</t></r>", "<r>" + role + "<id>P1</id></r>", "<r><role>X</role><id>E2</id></r>", "<r><id>U1</id></r>" },
                    db.Lines("SELECT [Xml] FROM [UploadQueue] ORDER BY [Index]"));
                Assert.Equal(new[] { FrontDb.Text("TextFixExecute", 503) }, db.Messages);
            }
        }

        [Fact]
        public void Job6CleansPaddedAndCharRefRecordsDeletesUnparsableAndLeavesCleanOnes()
        {
            using (FrontDb db = new FrontDb())
            {
                // Row 1 is clean, row 2 has trailing NUL characters and a space, row 3 holds the
                // reference &#1A;, and row 4 is unclosed.
                db.Queue(1, "A", "UserEvent", "<r><a>1</a></r>");
                db.Queue(2, "B", "UserEvent", "<r><a>1</a></r>\0\0 ");
                db.Queue(3, "C", "UserEvent", "<r><a>x&#1A;y</a></r>");
                db.Queue(4, "D", "UserEvent", "<r><a></r>");
                db.Fix.Job6("en", db.Path, FrontDb.En);
                Assert.Equal(new[] { "1|<r><a>1</a></r>", "2|<r><a>1</a></r>", "3|<r><a>xy</a></r>" },
                    db.Lines("SELECT [Index],[Xml] FROM [UploadQueue] ORDER BY [Index]"));
                // The first message carries 3, the three rows (2–4) that are not clean; the second
                // reports 2 rows repaired and 1 row deleted.
                Assert.Equal(new[] { FrontDb.Text("TextUploadQueueDeleteBadXml", "UploadQueue", 3), FrontDb.Text("TextUploadQueueUpdateOrDeleteBadXml", 2, 1) },
                    db.Messages);
            }
        }

        [Fact]
        public void Job7ListsDistinctValidDatesInOrderWithoutChangingQueue()
        {
            using (FrontDb db = new FrontDb())
            {
                // 2021-13-01 has month 13 and is dropped; the two date-times on 2021-03-05 give
                // one date, and the list comes out sorted.
                db.Queue(1, "A", "UserEvent", "<r><d>2021-03-05T10:00:00</d><e>2020-12-31</e></r>");
                db.Queue(2, "B", "UserEvent", "<r><d>2021-03-05T11:00:00</d><e>2021-13-01</e></r>");
                var before = db.Lines(AllQueue);
                db.Fix.Job7("en", db.Path, FrontDb.En);
                Assert.Equal(before, db.Lines(AllQueue));
                // A heading message followed by one message per date.
                Assert.Equal(new[] { FrontDb.Text("TextListOfDates"), "2020-12-31", "2021-03-05" }, db.Messages);
            }
        }

        [Fact]
        public void Job8DeletesTheLowest2000UserEventsOnly()
        {
            using (FrontDb db = new FrontDb())
            {
                // Index 0 is a closing event; the recursive CTE adds UserEvents at indexes 1 to
                // 2001.
                db.Queue(0, "C", "CloseSessionEvent", "<r />");
                db.Execute("WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 2001) " +
                    "INSERT INTO [UploadQueue] SELECT i, 'U' || i, 'UserEvent', 0, '<r />' FROM n");
                // Indexes 1–2000 are removed; UserEvent 2001 is beyond the 2000 lowest, and the
                // closing event is another type.
                db.Fix.Job8("en", db.Path, FrontDb.En);
                Assert.Equal(new[] { "0|CloseSessionEvent", "2001|UserEvent" }, db.Lines("SELECT [Index],[Type] FROM [UploadQueue] ORDER BY [Index]"));
                Assert.Equal(new[] { FrontDb.Text("TextCompressionFix") }, db.Messages);
            }
        }

        [Fact]
        public void Job9RefusesMissingOldDatabaseThenCopiesItsWholeQueue()
        {
            using (FrontDb db = new FrontDb())
            using (FrontDb old = new FrontDb())
            {
                db.Queue(10, "N", "UserEvent", "<r>new</r>");
                old.Queue(1, "A", "UserEvent", "<r>1</r>");
                old.Queue(2, "B", "CloseSessionEvent", "<r>2</r>");
                // IsDeleted set on the old row checks that the flag is copied as is.
                old.Execute("UPDATE [UploadQueue] SET [IsDeleted] = 1 WHERE [Index] = 2");
                const string all = "SELECT [Index],[Id],[Type],[IsDeleted],[Xml] FROM [UploadQueue] ORDER BY [Index]";

                // The path names a file that does not exist in the old fixture's folder, so
                // nothing is copied.
                db.Fix.Job9("en", db.Path, Path.Combine(Path.GetDirectoryName(old.Path), "missing.db"), FrontDb.En);
                Assert.Equal(new[] { "10|N|UserEvent|0|<r>new</r>" }, db.Lines(all));
                Assert.Equal(new[] { FrontDb.Text("TextQueueNotCopied") }, db.Messages);

                db.Messages.Clear();
                db.Fix.Job9("en", db.Path, old.Path, FrontDb.En);
                // Copied rows keep their index, id, type and IsDeleted flag, and the existing row
                // 10 remains.
                Assert.Equal(new[] { "1|A|UserEvent|0|<r>1</r>", "2|B|CloseSessionEvent|1|<r>2</r>", "10|N|UserEvent|0|<r>new</r>" }, db.Lines(all));
                Assert.Equal(new[] { FrontDb.Text("TextQueueCopied") }, db.Messages);
            }
        }

        [Fact]
        public void Job13CutsNestedTagTextToLength()
        {
            using (FrontDb db = new FrontDb())
            {
                // Row 1 nests the comment inside items; row 2 has a short comment plus a long tag
                // with another name; row 3 has an escaped ampersand.
                db.Queue(1, "A", "UserEvent", "<r><id>1</id><items><i><comment>abcdefgh</comment></i></items></r>");
                db.Queue(2, "B", "UserEvent", "<r><comment>abc</comment><note>abcdefgh</note></r>");
                db.Queue(3, "C", "UserEvent", "<r><comment>ab&amp;cdefgh</comment></r>");
                // The last two arguments are the tag name and the maximum text length.
                db.Fix.Job13("en", db.Path, FrontDb.En, "comment", 5);
                Assert.Equal("<r><id>1</id><items><i><comment>abcde</comment></i></items></r>", db.QueueXml(1));
                Assert.Equal("<r><comment>abc</comment><note>abcdefgh</note></r>", db.QueueXml(2));
                // The text "ab&cdefgh" is cut to five characters, "ab&cd", and the & is written
                // back escaped.
                Assert.Equal("<r><comment>ab&amp;cd</comment></r>", db.QueueXml(3));
                Assert.Equal(new[] { FrontDb.Text("TextFinishCropTags") }, db.Messages);
            }
        }

        [Fact]
        public void Job15ZeroesDecimalUserEventValuesOfNineOrMoreDigits()
        {
            using (FrontDb db = new FrontDb())
            {
                // The first attribute is Decimal with a value from the format string, the second
                // is an eight-digit Decimal, and the third is a ten-digit String.
                const string xml = "<r><attributes><i><type>Decimal</type><valueNumber>{0}</valueNumber></i>" +
                    "<i><type>Decimal</type><valueNumber>12345678</valueNumber></i>" +
                    "<i><type>String</type><valueNumber>1234567890</valueNumber></i></attributes></r>";
                db.Queue(1, "A", "UserEvent", string.Format(xml, "1234567890.5"));
                // The same XML in a CloseSessionEvent row shows that other event types are not
                // touched.
                db.Queue(2, "B", "CloseSessionEvent", string.Format(xml, "1234567890.5"));
                db.Fix.Job15("en", db.Path, FrontDb.En);
                // 1234567890.5 has ten integer digits and is set to 0; 12345678 has eight and
                // stays, and the String value stays whatever its length.
                Assert.Equal(string.Format(xml, "0"), db.QueueXml(1));
                Assert.Equal(string.Format(xml, "1234567890.5"), db.QueueXml(2));
                Assert.Equal(new[] { FrontDb.Text("TextFinishJob15", 1) }, db.Messages);
            }
        }
    }
}
