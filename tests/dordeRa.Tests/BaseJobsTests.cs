using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace dordeRa.Tests
{
    public class BaseJobsTests
    {
        /// <summary>
        /// Type stored with the order rows in FrontEntities; the kitchen test uses a different type
        /// so that its rows are not order rows.
        /// </summary>
        private const string Order = "Resto.CashServer.Data.Orders.CommonOrder";

        [Fact]
        public void Job10DeletesMenuChangeDocumentsAndResetsTheirRevision()
        {
            using (FrontDb db = new FrontDb())
            {
                db.Execute("INSERT INTO [MenuChangeDocuments] VALUES ('D1')");
                db.Execute("INSERT INTO [MenuChangeDocumentItems] VALUES ('I1')");
                db.Execute("INSERT INTO [EntitiesVersion] VALUES (5, '2021-01-01')");
                db.Fix.Job10("en", db.Path, FrontDb.En);
                Assert.Empty(db.Rows("SELECT * FROM [MenuChangeDocuments]"));
                Assert.Empty(db.Rows("SELECT * FROM [MenuChangeDocumentItems]"));
                // "-1|" is the revision -1 joined with a NULL target day, which Lines writes as an
                // empty string.
                Assert.Equal(new[] { "-1|" }, db.Lines("SELECT [MenuChangeDocumentsRevision],[MenuChangeDocumentsTargetDay] FROM [EntitiesVersion]"));
                Assert.Equal(new[] { FrontDb.Text("TextDeletedTreeMenu") }, db.Messages);
            }
        }

        [Fact]
        public void Job11DeletesUnparsableEntitiesAndFrontEntities()
        {
            using (FrontDb db = new FrontDb())
            {
                // E2 holds an unclosed element, so it alone cannot be parsed; F2 below has
                // mismatched tags for the same reason.
                db.Execute("INSERT INTO [Entities] VALUES ('E1', 'T', '<e />'), ('E2', 'T', '<e>')");
                db.Front("F1", Order, "<r />");
                db.Front("F2", Order, "<r><a></r>");
                db.Fix.Job11("en", db.Path, FrontDb.En);
                Assert.Equal(new[] { "E1" }, db.Lines("SELECT [Id] FROM [Entities]"));
                Assert.Equal(new[] { "F1" }, db.Lines("SELECT [Id] FROM [FrontEntities]"));
                // One message per table, each reporting a count of one deleted row.
                Assert.Equal(new[] { FrontDb.Text("TextDeleteBadXml", "Entities", 1), FrontDb.Text("TextDeleteBadXml", "FrontEntities", 1) }, db.Messages);
            }
        }

        [Fact]
        public void Job14GivesOrdersWithoutWaiterTheOneQualifyingUser()
        {
            using (FrontDb db = new FrontDb())
            {
                db.Execute("INSERT INTO [Roles] VALUES ('R1')");
                db.Execute("INSERT INTO [Permissions] VALUES ('R1', 'CAN_HAVE_ORDERS')");
                // Both users have the role R1, which carries CAN_HAVE_ORDERS, and they differ only
                // in the third value. The test expects U1 to be chosen, so that value is what
                // rules out U0.
                db.Execute("INSERT INTO [Users] VALUES ('U0', 'R1', 1, '1', '', 0, 1, NULL), ('U1', 'R1', 0, '1', '', 0, 1, NULL)");
                // O1 has no waiter element, O2 an empty one and O3 a filled one; only the first
                // two should count as problems.
                db.Front("O1", Order, "<r eid=\"o1\"><items /></r>");
                db.Front("O2", Order, "<r eid=\"o2\"><waiter></waiter></r>");
                db.Front("O3", Order, "<r eid=\"o3\"><waiter>W1</waiter></r>");
                db.Fix.Job14("en", db.Path, FrontDb.En);
                // For O1 the waiter element is appended after the existing items element.
                Assert.Equal("<r eid=\"o1\"><items /><waiter>U1</waiter></r>", db.FrontXml("O1"));
                Assert.Equal("<r eid=\"o2\"><waiter>U1</waiter></r>", db.FrontXml("O2"));
                Assert.Equal("<r eid=\"o3\"><waiter>W1</waiter></r>", db.FrontXml("O3"));
                Assert.Contains(FrontDb.Text("ProblemOrder", "O1"), db.Messages);
                Assert.Contains(FrontDb.Text("ProblemOrder", "O2"), db.Messages);
                Assert.DoesNotContain(FrontDb.Text("ProblemOrder", "O3"), db.Messages);
                // The count 2 matches O1 and O2, the orders that were filled in.
                Assert.Contains(FrontDb.Text("FixProblemOrder", 2), db.Messages);
                Assert.Equal(new[] { "SearchingAndFixedForOrdersWithoutAWaiter=2" }, db.Telemetry);
            }
        }

        [Fact]
        public void Job14KeepsFirstStartTimeOfTimePayServicesAndCountsSavedOrders()
        {
            using (FrontDb db = new FrontDb())
            {
                // O1 has one time-pay service with two start times and O2 one with three; only the
                // first start time of each should remain.
                db.Front("O1", Order, ServiceOrder("o1", "s1", "10:00", "11:00"));
                db.Front("O2", Order, ServiceOrder("o2", "s2", "12:00", "13:00", "14:00"));
                db.Fix.Job14("en", db.Path, FrontDb.En);
                Assert.Equal(new[] { "10:00" }, TagValues(db.FrontXml("O1"), "startTime"));
                Assert.Equal(new[] { "12:00" }, TagValues(db.FrontXml("O2"), "startTime"));
                // The second argument is the number of start times found in that order before the
                // repair.
                Assert.Contains(FrontDb.Text("TextServiceSearch", "O1", 2), db.Messages);
                Assert.Contains(FrontDb.Text("TextServiceSearch", "O2", 3), db.Messages);
                Assert.Contains(FrontDb.Text("TextFixService", "O1"), db.Messages);
                Assert.Contains(FrontDb.Text("TextFixService", "O2"), db.Messages);
                Assert.Contains(FrontDb.Text("FixServiceFinish"), db.Messages);
                // Telemetry counts the two repaired orders, not the three removed start times.
                Assert.Equal(new[] { "FixingTwoRunningServicesInOneOrder=2" }, db.Telemetry);
            }
        }

        [Fact]
        public void Job14RemovesUnknownReserveIdOfBanquetOrderAndKeepsItsWaiterAndFirstTable()
        {
            using (FrontDb db = new FrontDb())
            {
                // This reserve row points to O2, so R1 is a known reserve id while O1's R9 is
                // unknown.
                db.Execute("INSERT INTO [Reserves] VALUES ('R1', 'O2')");
                db.Front("O1", Order, "<r eid=\"o1\"><reserveId>R9</reserveId><tables><i>T1</i><i>T2</i></tables><waiter>W1</waiter></r>");
                const string reserved = "<r eid=\"o2\"><reserveId>R1</reserveId><tables><i>T3</i><i>T4</i></tables><waiter>W2</waiter></r>";
                db.Front("O2", Order, reserved);
                db.Fix.Job14("en", db.Path, FrontDb.En);
                // After the repair reserveId is gone, tables keeps only T1, and waiter now comes
                // before tables in the stored XML.
                Assert.Equal("<r eid=\"o1\"><waiter>W1</waiter><tables><i>T1</i></tables></r>", db.FrontXml("O1"));
                // O2 names a known reserve, so its XML is left exactly as it was.
                Assert.Equal(reserved, db.FrontXml("O2"));
                Assert.Contains(FrontDb.Text("TheBrokenOrderFromTheBanquetWasFound", "O1"), db.Messages);
                Assert.Contains(FrontDb.Text("TheBrokenOrderFromTheBanquetWasFoundAndCorrected", 1), db.Messages);
                Assert.Equal(new[] { "TheBrokenOrderFromTheBanquetWasFoundAndCorrected=1" }, db.Telemetry);
            }
        }

        [Fact]
        public void Job14RemovesEveryRepeatedFixedGroupModifierOfAnOrderItemInOneRun()
        {
            using (FrontDb db = new FrontDb())
            {
                // One order item with G1 twice and G2 twice, to show that every repeated group is
                // removed within a single run.
                db.Front("O6", Order, "<r eid=\"o6\"><items><i eid=\"m1\"><amount>1</amount><fixedGroupModifiers>" +
                    "<i><productGroup>G1</productGroup></i><i><productGroup>G1</productGroup></i>" +
                    "<i><productGroup>G2</productGroup></i><i><productGroup>G2</productGroup></i></fixedGroupModifiers></i></items><waiter>W1</waiter></r>");
                db.Fix.Job14("en", db.Path, FrontDb.En);
                Assert.Equal(new[] { "G1", "G2" }, TagValues(db.FrontXml("O6"), "productGroup"));
                Assert.Contains(FrontDb.Text("FixOrderDublicateGroupModifier", "O6"), db.Messages);
                // The count is one, for the one order that was changed.
                Assert.Contains(FrontDb.Text("FoundOrderDublicateGroupModifier", 1), db.Messages);
                Assert.Equal(new[] { "FoundOrderDublicateGroupModifier=1" }, db.Telemetry);
            }
        }

        [Fact]
        public void Job14RemovesOnlyTheLaterCopiesOfAKitchenOrderItem()
        {
            using (FrontDb db = new FrontDb())
            {
                const string kitchen = "Resto.CashServer.Data.Kitchen.KitchenOrder";
                // K1 repeats X1 three times; Z1 appears in both K2 and K3. The expected result
                // keeps the first X1 in K1 and removes K3's Z1, so copies are matched across rows
                // as well as within one row.
                db.Front("K1", kitchen, KitchenOrder("k1", "X1", "X1", "Y1", "X1"));
                db.Front("K2", kitchen, KitchenOrder("k2", "Z1"));
                db.Front("K3", kitchen, KitchenOrder("k3", "Z1", "W1"));
                db.Fix.Job14("en", db.Path, FrontDb.En);
                Assert.Equal(new[] { "X1", "Y1" }, TagValues(db.FrontXml("K1"), "baseOrderItemId"));
                Assert.Equal(new[] { "Z1" }, TagValues(db.FrontXml("K2"), "baseOrderItemId"));
                Assert.Equal(new[] { "W1" }, TagValues(db.FrontXml("K3"), "baseOrderItemId"));
                // The 2 agrees with the two kitchen orders that change (K1 and K3), not with the
                // three item copies removed.
                Assert.Contains(FrontDb.Text("FixedForIdenticalItemsInKitchenOrders", 2), db.Messages);
                Assert.Equal(new[] { "FixedForIdenticalItemsInKitchenOrders=2" }, db.Telemetry);
            }
        }

        [Fact]
        public void Job14LeavesAnItemSharedByTwoOrdersInTheFirst()
        {
            using (FrontDb db = new FrontDb())
            {
                // Item s1 appears in both orders; it must stay in O1 and be dropped from O2, while
                // s2 stays.
                db.Front("O1", Order, "<r eid=\"o1\"><items><i eid=\"s1\"><amount>1</amount></i></items><waiter>W1</waiter></r>");
                db.Front("O2", Order, "<r eid=\"o2\"><items><i eid=\"s1\"><amount>1</amount></i><i eid=\"s2\"><amount>1</amount></i></items><waiter>W1</waiter></r>");
                db.Fix.Job14("en", db.Path, FrontDb.En);
                Assert.Equal(new[] { "1" }, TagValues(db.FrontXml("O1"), "amount"));
                Assert.Equal("<r eid=\"o2\"><items><i eid=\"s2\"><amount>1</amount></i></items><waiter>W1</waiter></r>", db.FrontXml("O2"));
                Assert.Equal(new[] { "FixedForIdenticalItemIdInDifferentOrders=1" }, db.Telemetry);
            }
        }

        /// <summary>
        /// Builds a kitchen order with one item per id, in the given order, so repeated ids give
        /// repeated items.
        /// </summary>
        private static string KitchenOrder(string eid, params string[] itemIds)
        {
            return "<r eid=\"" + eid + "\"><items>" + string.Concat(itemIds.Select(id => "<i><baseOrderItemId>" + id + "</baseOrderItemId></i>")) + "</items></r>";
        }

        /// <summary>
        /// Builds an order with one TimePayServiceOrderItem that has one schedule entry for each
        /// start time passed.
        /// </summary>
        private static string ServiceOrder(string eid, string itemEid, params string[] startTimes)
        {
            string entries = string.Concat(startTimes.Select(t => "<i><startTime>" + t + "</startTime></i>"));
            return "<r eid=\"" + eid + "\"><items><i cls=\"Resto.CashServer.Data.Orders.TimePayServiceOrderItem\" eid=\"" + itemEid +
                "\"><rateScheduleEntries>" + entries + "</rateScheduleEntries></i></items><waiter>W1</waiter></r>";
        }

        /// <summary>
        /// The lazy pattern captures the text of each plain open/close pair in document order; for
        /// example "&lt;a&gt;1&lt;/a&gt;&lt;a&gt;2&lt;/a&gt;" gives {"1","2"}. A tag written with
        /// attributes is not matched.
        /// </summary>
        private static string[] TagValues(string xml, string tag)
        {
            return Regex.Matches(xml, "<" + tag + ">(.*?)</" + tag + ">").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
        }
    }
}
