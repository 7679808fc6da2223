/*
 * Exercises PPtShow on a .pptx built on the fly, where each slide is a zip entry and slide 2 has
 * timing nodes with two clickEffect entries and one withEffect entry. The first test walks through
 * open, play, next, previous, goto, click index and close, and the second checks the calls with
 * nothing open.
 */
using System.IO;
using System.IO.Compression;
using PPT;
using Xunit;

namespace BRIROVO.Tests
{
    public class PPTShowTests
    {
        // The example's path (examples/PPtShowExample) on the PowerPoint stand-in: three slides, two clicks on slide 2.
        [Fact]
        public void ShowMovesSlidesAndClicks()
        {
            string file = Path.Combine(Path.GetTempPath(), "pptshow-test.pptx");
            // The test expects only the clickEffect nodes to count, so slide 2 reports 2
            // animations and the withEffect node is left out.
            using (ZipArchive zip = new ZipArchive(File.Create(file), ZipArchiveMode.Create))
                for (int i = 1; i <= 3; i++)
                    using (StreamWriter w = new StreamWriter(zip.CreateEntry($"ppt/slides/slide{i}.xml").Open()))
                        w.Write(i == 2 ? "<p:timing><p:cTn nodeType=\"clickEffect\"/><p:cTn nodeType=\"withEffect\"/><p:cTn nodeType=\"clickEffect\"/></p:timing>" : "<p:sld/>");

            PPtShow show = new PPtShow();
            Assert.True(show.OpenPresentation(file));
            Assert.Equal(3, show.GetSlidesCount());
            Assert.False(show.IsPlaying());
            Assert.True(show.PlayPPt());
            Assert.True(show.IsPlaying());
            Assert.True(show.PPtNext());
            // Slide indices are 1-based: one step on from the start gives 2, one step back gives
            // 1.
            Assert.Equal(2, show.GetCurrentSlideIdx());
            Assert.True(show.PPtPrev());
            Assert.Equal(1, show.GetCurrentSlideIdx());
            Assert.True(show.PPtGoto(2));
            Assert.Equal(2, show.GetCurrentSlideAnimateCount());
            show.GotoSlideShowWindowsViewClickIndex(2);
            Assert.Equal(2, show.GetSlideShowWindowsViewClickIndex());
            show.GotoSlideShowWindowsViewClickIndex(3); // past the slide's clicks: ignored
            Assert.Equal(2, show.GetSlideShowWindowsViewClickIndex());
            // Closing also ends playback, so IsOpened and IsPlaying both turn false.
            show.ClosePresentation();
            Assert.False(show.IsOpened());
            Assert.False(show.IsPlaying());
        }

        // With no presentation open, PlayPPt and GetOpenfile report nothing instead of dereferencing null.
        [Fact]
        public void NothingOpenIsNotPlayed()
        {
            PPtShow show = new PPtShow();
            Assert.False(show.PlayPPt());
            Assert.Equal(string.Empty, show.GetOpenfile());
        }
    }
}
