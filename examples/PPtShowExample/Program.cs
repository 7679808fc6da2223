// Drives PPT.PPtShow through one slide show: open, show, next, previous, go to slide 2, go to
// click 2, close, printing the current slide after each step. On this machine PowerPoint is the
// stand-in in stubs/PowerPoint.cs. Usage: PPtShowExample [file.pptx]; without a file it writes
// sample.pptx, three slides of which slide 2 has two click animations (only the parts the stand-in reads).
using System;
using System.IO;
using System.IO.Compression;
using PPT;

class Program
{
    static void Main(string[] args)
    {
        string file = args.Length > 0 ? args[0] : "sample.pptx";
        if (args.Length == 0)
            using (ZipArchive zip = new ZipArchive(File.Create(file), ZipArchiveMode.Create))
                for (int i = 1; i <= 3; i++)
                    using (StreamWriter w = new StreamWriter(zip.CreateEntry($"ppt/slides/slide{i}.xml").Open()))
                        w.Write(i == 2 ? "<p:sld><p:timing><p:cTn nodeType=\"clickEffect\"/><p:cTn nodeType=\"clickEffect\"/></p:timing></p:sld>" : "<p:sld/>");

        PPtShow show = new PPtShow();
        Action<string> print = step => Console.WriteLine($"{step,-9} slide {show.GetCurrentSlideIdx()} of {show.GetSlidesCount()}, click {show.GetSlideShowWindowsViewClickIndex()}");
        show.OpenPresentation(Path.GetFullPath(file)); print("open");
        show.PlayPPt(); print("show");
        show.PPtNext(); print("next");
        show.PPtPrev(); print("previous");
        show.PPtGoto(2); print("goto 2");
        show.GotoSlideShowWindowsViewClickIndex(2); print("click 2");
        show.ClosePresentation(); print("close");
    }
}
