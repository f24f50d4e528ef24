using Xunit;

namespace dordeRa.Tests
{
    public class QueueJobsTests
    {
        [Fact]
        public void Job2AddsDiscountsAfterItems()
        {
            using (FrontDb db = new FrontDb())
            {
                db.Queue(1, "A", "OrderEvent", "<r><items><i>1</i></items></r>");
                db.Queue(2, "B", "OrderEvent", "<r><items /><discountsAndAdditions /></r>");
                db.Fix.Job2("en", db.Path, FrontDb.En);
                Assert.Equal("<r><items><i>1</i></items><discountsAndAdditions /></r>", db.QueueXml(1));
                Assert.Equal("<r><items /><discountsAndAdditions /></r>", db.QueueXml(2));
                Assert.Equal(new[] { FrontDb.Text("TextFixExecute", 155) }, db.Messages);
            }
        }
    }
}
