/*
 * Tests settings files, Excel workbooks and XML serialization, each on its own uniquely named temp
 * file. Settings tests check exact file text after writes and which default each bad or missing
 * value falls back to. An Excel workbook written with `NPOIExcelWriter` is read back through both
 * readers. The XML test checks how line breaks and non-UTF-8 encodings come back.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using Templet;
using Tools.ImpExcel;
using Tools.NPOI.NPExcel;
using Xunit;

namespace BRIROVO.Tests
{
    // Settings (IniFiles over kernel32's profile calls), Excel through NPOI and through the Excel
    // stand-in, and Tools.Serialize.XmlSerialize.
    public class ToolsTests
    {
        /// <summary>
        /// Builds a unique temp path from a GUID and creates the file only when text is given,
        /// writing UTF-8 with no byte-order mark so the exact-text check in `IniSettingsRoundTrip`
        /// starts at the first character.
        /// </summary>
        static string Temp(string ext, string text = null)
        {
            string f = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ext);
            if (text != null) File.WriteAllText(f, text, new UTF8Encoding(false));
            return f;
        }

        [Fact]
        public void IniSettingsRoundTrip()
        {
            string f = Temp(".inf", "; 设置\r\n[Sys]\r\nTitle = \"评分系统\" \r\n\r\n[Other]\r\nA=1\r\n");
            IniFiles ini = new IniFiles(f);
            // Section and key lookup ignore case, and the value comes back without its quotes or
            // surrounding spaces.
            Assert.Equal("评分系统", ini.ReadString("sys", "title", "x"));
            ini.WriteString("Sys", "比赛", "歌手大赛");
            ini.WriteInteger("Sys", "Count", 42);
            ini.WriteFloat("Sys", "Weight", 0.25f);
            ini.WriteBool("Sys", "Hide", true);
            ini.WriteARGB("Color", "Back", Color.FromArgb(128, 1, 2, 3));
            ini.WriteString("Sys", "Pw", "3,x,5");
            Assert.Equal("歌手大赛", ini.ReadString("Sys", "比赛", ""));
            Assert.Equal(42, ini.ReadInteger("Sys", "Count", 0));
            Assert.Equal(0.25f, ini.ReadFloat("Sys", "Weight", 0));
            Assert.True(ini.ReadBool("Sys", "Hide", false));
            Assert.Equal(Color.FromArgb(128, 1, 2, 3), ini.ReadARGB("Color", "Back", Color.Red));
            int[] pw = new int[4];
            ini.ReadIntegerArry("Sys", "Pw", ref pw, 9);
            // "3,x,5" read into four slots: the numbers fill their places, while the bad entry and
            // the missing fourth take the default 9.
            Assert.Equal(new[] { 3, 9, 5, 9 }, pw);
            // Other lines stay as they were; new keys go into their own section.
            Assert.Equal("; 设置\r\n[Sys]\r\nTitle = \"评分系统\" \r\n比赛=歌手大赛\r\nCount=42\r\nWeight=0.25\r\nHide=True\r\nPw=3,x,5\r\n\r\n[Other]\r\nA=1\r\n[Color]\r\nBack=128,1,2,3\r\n",
                File.ReadAllText(f));
            // A key differing only in case updates the existing `Count` line rather than adding a
            // new one.
            ini.WriteInteger("Sys", "count", 7);
            Assert.Equal(7, ini.ReadInteger("SYS", "Count", 0));
        }

        [Fact]
        public void IniMissingOrBadValuesGiveDefaults()
        {
            IniFiles ini = new IniFiles(Temp(".inf", "[S]\nN=abc\nC=1,2\n"));
            Assert.Equal(5, ini.ReadInteger("S", "N", 5));
            Assert.Equal(5, ini.ReadInteger("S", "None", 5));
            Assert.Equal(1.5f, ini.ReadFloat("T", "F", 1.5f));
            Assert.False(ini.ReadBool("S", "N", false));
            // Two parts are not a colour, so the default comes back.
            Assert.Equal(Color.Red, ini.ReadARGB("S", "C", Color.Red));
            int[] arr = { 7, 7 };
            ini.ReadIntegerArry("S", "None", ref arr, 0);
            // A missing key overwrites every slot with the default, replacing the 7s.
            Assert.Equal(new[] { 0, 0 }, arr);
            // With no text, `Temp` creates no file, so opening the path must throw.
            Assert.Throws<ApplicationException>(() => new IniFiles(Temp(".inf")));
            // The finalizer's flush must not end the process.
            ini = null;
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// Rows and columns count from 1; `Close(true)` saves the workbook.
        /// </summary>
        static void WriteBook(string f)
        {
            NPOIExcelWriter w = new NPOIExcelWriter();
            Assert.True(w.Open(f));
            Assert.True(w.Write(1, 1, "编号"));
            Assert.True(w.Write(1, 2, "姓名"));
            Assert.True(w.Write(2, 1, "1"));
            Assert.True(w.Write(2, 2, "张三"));
            Assert.True(w.Close(true));
        }

        [Fact]
        public void ExcelWrittenIsReadBackThroughNpoiAndExcel()
        {
            string f = Temp(".xls");
            WriteBook(f);
            NPOIExcelReader r = new NPOIExcelReader();
            Assert.True(r.Open(f, 1));
            Assert.True(r.GetValue(2, 2, out string s));
            Assert.Equal("张三", s);
            r.Close();

            IExcelReader x = new ExcelReader();
            Assert.True(x.Open(f, 1));
            Assert.Equal(2, x.RowsCount());
            Assert.Equal(2, x.ColsCount());
            Assert.True(x.GetValue(2, 2, out s));
            Assert.Equal("张三", s);
            object[,] v = x.GetValue("A1", "B2");
            // The range comes back indexed from 1, so [1,1] is A1 and [2,1] is A2.
            Assert.Equal("编号", v[1, 1]);
            Assert.Equal("1", v[2, 1]);
            // A path with no file behind it must make `Open` fail.
            Assert.False(new ExcelReader().Open(Temp(".xls"), 1));
        }

        [Fact]
        public void ExcelSaveReplacesALongerFile()
        {
            string f = Temp(".xls");
            NPOIExcelWriter w = new NPOIExcelWriter();
            Assert.True(w.Open(f));
            w.Write(1, 1, "x");
            // The file is padded to 300000 bytes while the writer is open; saving must replace it
            // whole, not overwrite in place, so the size drops under 100000.
            File.WriteAllBytes(f, new byte[300000]);
            Assert.True(w.Close(true));
            Assert.True(new FileInfo(f).Length < 100000);
        }

        /// <summary>
        /// Public nested type with a public field, as XML serialization needs.
        /// </summary>
        public class Note { public string Text; }

        [Fact]
        public void XmlFileKeepsLineBreaks()
        {
            string f = Temp(".xml");
            var xs = new Tools.Serialize.XmlSerialize();
            Assert.True(xs.SerializeXMLFile(new Note { Text = "line1\r\nline2" }, "utf-8", f));
            // The "\r\n" comes back as "\n", since XML line-end handling turns CR LF into LF.
            Assert.Equal("line1\nline2", xs.DeserializeXMLFile<Note>("utf-8", f).Text);
            // A file in another encoding holds the bytes its declaration names.
            Assert.True(xs.SerializeXMLFile(new Note { Text = "café" }, "iso-8859-1", f));
            Assert.Equal("café", xs.DeserializeXMLFile<Note>("iso-8859-1", f).Text);
        }
    }
}
