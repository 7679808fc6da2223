using PPTcomcs.ZJPcmd;
using Xunit;

namespace BRIROVO.Tests
{
    public class PPTcomJsonTests
    {
        // The round sheet Form1 sends to the PPT relay: one name and one blank input per item.
        [Fact]
        public void RoundSheetRoundTrips()
        {
            HJpfinfo info = new HJpfinfo { MainTitleBox = "决赛", HJnameBox = "第一环节", HJid = 4, DxIdBox = "2", DxNameBox = "一队" };
            info.PFBox.Add("创意"); info.PFBoxInput.Add(string.Empty);
            info.PFBox.Add("表现"); info.PFBoxInput.Add(string.Empty);

            HJpfinfo back = JsonHelper.JsonDeserialize<HJpfinfo>(JsonHelper.JsonSerializer(info));

            Assert.Equal(4, back.HJid);
            Assert.Equal("第一环节", back.HJnameBox);
            Assert.Equal(new[] { "创意", "表现" }, back.PFBox);
            Assert.Equal(new[] { "", "" }, back.PFBoxInput);
            Assert.Equal("一队", back.DxNameBox);
        }

        [Fact]
        public void MalformedJsonGivesNull()
        {
            Assert.Null(JsonHelper.JsonDeserialize<HJpfinfo>("{not json"));
        }
    }
}
