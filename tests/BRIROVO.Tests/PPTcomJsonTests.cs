/*
 * Checks that JsonHelper.JsonDeserialize returns null instead of throwing on malformed JSON.
 */
using PPTcomcs.ZJPcmd;
using Xunit;

namespace BRIROVO.Tests
{
    public class PPTcomJsonTests
    {
        [Fact]
        public void MalformedJsonGivesNull()
        {
            Assert.Null(JsonHelper.JsonDeserialize<HJpfinfo>("{not json"));
        }
    }
}
