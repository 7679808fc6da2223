// Stand-in for Microsoft PowerPoint's COM object model (Microsoft.Office.Interop.PowerPoint) and for
// office.dll's Microsoft.Office.Core.MsoTriState: only the members PPT.PPtShow calls. No PowerPoint runs.
// A presentation is its .pptx file (a zip) and the slides in it (ppt/slides/slideN.xml, in N order);
// a slide's clicks are its click-started animations (nodeType="clickEffect"), its main sequence all of
// its click, with and after effects. A slide show is a current slide and click that the show's moves
// change. The stand-in opens no window, so every HWND is 0.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Core
{
    public enum MsoTriState { msoFalse, msoTrue }
}

namespace Microsoft.Office.Interop.PowerPoint
{
    using Microsoft.Office.Core;

    public enum PpSlideShowType { ppShowTypeSpeaker, ppShowTypeWindow }

    public class Application
    {
        internal readonly List<Presentation> open = new List<Presentation>();
        internal readonly List<SlideShowWindow> shows = new List<SlideShowWindow>();
        public Presentations Presentations => new Presentations(this);
        /// <summary>The last opened presentation still open; null when none is.</summary>
        public Presentation ActivePresentation => open.LastOrDefault();
        public DocumentWindow ActiveWindow => new DocumentWindow { Selection = new Selection { SlideRange = new SlideRange { SlideNumber = ActivePresentation.selected } } };
        public SlideShowWindows SlideShowWindows => new SlideShowWindows { list = shows };
        public int HWND => 0;
        public void Quit() { foreach (Presentation p in open.ToList()) p.Close(); }
    }

    public class Presentations
    {
        readonly Application app;
        internal Presentations(Application app) { this.app = app; }

        /// <summary>Reads the file's slides; read-only, untitled and with-window change nothing here.</summary>
        public Presentation Open(string FileName, MsoTriState ReadOnly, MsoTriState Untitled, MsoTriState WithWindow)
        {
            Presentation p = new Presentation(app, Path.GetFullPath(FileName));
            app.open.Add(p);
            return p;
        }
    }

    public class Presentation
    {
        internal readonly List<Slide> slides = new List<Slide>();
        internal int selected = 1;   // the slide selected in its edit window
        internal SlideShowWindow show;

        internal Presentation(Application app, string fullName)
        {
            Application = app;
            FullName = fullName;
            SlideShowSettings = new SlideShowSettings { p = this };
            using (ZipArchive zip = new ZipArchive(File.OpenRead(fullName)))
                foreach (var part in zip.Entries.Select(e => new { e, m = Regex.Match(e.FullName, @"^ppt/slides/slide(\d+)\.xml$") })
                             .Where(x => x.m.Success).OrderBy(x => int.Parse(x.m.Groups[1].Value)))
                    using (StreamReader r = new StreamReader(part.e.Open()))
                    {
                        string xml = r.ReadToEnd();
                        slides.Add(new Slide { p = this, SlideIndex = slides.Count + 1,
                            clicks = Regex.Matches(xml, "nodeType=\"clickEffect\"").Count,
                            TimeLine = new TimeLine { MainSequence = new Sequence { Count = Regex.Matches(xml, "nodeType=\"(click|with|after)Effect\"").Count } } });
                    }
        }

        public Application Application { get; }
        public string FullName { get; }
        public Slides Slides => new Slides { list = slides };
        public SlideShowSettings SlideShowSettings { get; }
        public SlideShowWindow SlideShowWindow => show;

        public void Close()
        {
            Application.shows.Remove(show);
            show = null;
            Application.open.Remove(this);
        }
    }

    public class Slides
    {
        internal List<Slide> list;
        public int Count => list.Count;
        public Slide this[int index] => list[index - 1];
    }

    public class Slide
    {
        internal Presentation p;
        internal int clicks;
        public int SlideIndex { get; internal set; }
        public TimeLine TimeLine { get; internal set; }
        public void Select() { p.selected = SlideIndex; }
    }

    public class TimeLine { public Sequence MainSequence { get; internal set; } }
    public class Sequence { public int Count { get; internal set; } }
    public class DocumentWindow { public Selection Selection { get; internal set; } }
    public class Selection { public SlideRange SlideRange { get; internal set; } }
    public class SlideRange { public int SlideNumber { get; internal set; } }

    public class SlideShowSettings
    {
        internal Presentation p;
        /// <summary>Kept; with no windows a window show and a full-screen show run alike.</summary>
        public PpSlideShowType ShowType { get; set; }

        /// <summary>Starts the show on slide 1, replacing a show of the same presentation.</summary>
        public SlideShowWindow Run()
        {
            p.Application.shows.Remove(p.show);
            p.show = new SlideShowWindow { View = new SlideShowView { p = p } };
            p.Application.shows.Add(p.show);
            return p.show;
        }
    }

    public class SlideShowWindows
    {
        internal List<SlideShowWindow> list;
        public int Count => list.Count;
        public SlideShowWindow this[int index] => list[index - 1];
    }

    public class SlideShowWindow
    {
        public int HWND => 0;
        public SlideShowView View { get; internal set; }
    }

    public class SlideShowView
    {
        internal Presentation p;
        int slide = 1, click;

        public Slide Slide => p.slides[slide - 1];
        public int GetClickCount() => Slide.clicks;
        public int GetClickIndex() => click;
        public void GotoClick(int Index) { click = Index; }

        public void GotoSlide(int Index, MsoTriState ResetSlide)
        {
            if (ResetSlide == MsoTriState.msoTrue || Index != slide) click = 0;
            slide = Index;
        }

        /// <summary>Plays the slide's next click; with none left, goes to the next slide.</summary>
        public void Next()
        {
            if (click < GetClickCount()) click++;
            else if (slide < p.slides.Count) { slide++; click = 0; }
        }

        /// <summary>Takes back one click; at a slide's start, goes to the previous slide with all its clicks played.</summary>
        public void Previous()
        {
            if (click > 0) click--;
            else if (slide > 1) { slide--; click = GetClickCount(); }
        }
    }
}
