/*
 * Reads and writes values in one existing INI file through the Windows private-profile functions,
 * with typed accessors (numbers, bools, ARGB colours, integer lists) layered over the raw string
 * calls. Every typed read goes through ReadString and falls back to its default when the text is
 * missing or unparsable, and every write goes through WriteString as text. The path helpers store
 * files that sit under known folders below the application directory as bare names, and turn those
 * names back into full paths on read. Section and key listings parse the zero-separated byte
 * buffers the API fills.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Collections.Specialized;
using System.Drawing;

namespace Templet
{
    public class IniFiles
    {
        /// <summary>  /// 写入INI文件  /// </summary>  /// <param name="section">节点名称[如[TypeName]]</param>  /// <param name="key">键</param>  /// <param name="val">值</param>  /// 
        /// <param name="filePath">文件路径</param>  
        /// 
	[DllImport("kernel32")]
	private static extern bool WritePrivateProfileString(string section, string key, string val, string filePath);
	/// <summary>
	/// 读取INI文件
	/// </summary>
	/// <param name="section">节点名称</param>
	/// <param name="key">键</param>
	/// <param name="def">值</param>
	/// <param name="retVal">stringbulider对象</param>
	/// <param name="size">字节大小</param>
	/// <param name="filePath">文件路径</param>
	[DllImport("kernel32")]
	private static extern int GetPrivateProfileString(string section, string key, string def, Byte[] retVal, int size, string filePath);
	/// <summary>
	/// 文件路径
	/// </summary>
	public string FileName;

	/// <summary>
	/// 构造方法
	/// </summary>
	public IniFiles(string AFileName)
	{
		// 判断文件是否存在
		if (!File.Exists(AFileName))
        {
			throw (new ApplicationException("Ini文件不存在"));
        }
        //必须是完全路径，不是相对路径
        FileName = AFileName;
	}

	#region
	/// <summary>
	/// 写INI文件 Write WString
	/// </summary>
	public void WriteString(string Section, string Ident, string Value)
	{
		// A false return becomes an exception here, whereas DeleteKey and UpdateFile call the same
		// API and ignore its result.
		if (!WritePrivateProfileString(Section, Ident, Value, FileName))
		{
			throw (new ApplicationException("写Ini文件出错"));
		}
	}

	/// <summary>
	/// 读取INI文件
	/// </summary>
	public string ReadString(string Section, string Ident, string Default)
	{
		// The size passed is 511, the array's upper bound, so longer values come back cut short.
		// bufLen counts the copied bytes without the terminating zero, so only those bytes are
		// decoded.
		Byte[] Buffer = new Byte[512];
		int bufLen = GetPrivateProfileString(Section, Ident, Default, Buffer, Buffer.GetUpperBound(0),FileName);
		//必须设定0（系统默认的代码页）的编码方式，否则无法支持中文
		string s = Encoding.GetEncoding(0).GetString(Buffer,0,bufLen);
		return s;
	}

	public float ReadFloat(string Section, string Ident, float Default)
    {
		// The default goes to the API as text, so a missing key parses back to Default. Both this
		// parse and WriteFloat's ToString use the current culture.
		string intStr = ReadString(Section, Ident, Convert.ToString(Default));
        try
        {
			return (float)Convert.ToDouble(intStr);

		}
        catch(Exception ex)
        {
			Console.WriteLine(ex.Message);
			return Default;
        }
    }

	public void WriteFloat(string Section, string Ident, float value)
	{
		WriteString(Section, Ident, value.ToString());
	}

	public int ReadInteger(string Section, string Ident, int Default)
    {
        string intStr = ReadString(Section, Ident, Convert.ToString(Default));
        try
        {
			// Non-numeric or out-of-range text writes the message to the console and falls back to
			// Default.
			return (int)int.Parse(intStr);
        }
        catch (Exception ex)
        {
			Console.WriteLine(ex.Message);
			return Default;
        }
    }

	public void WriteInteger(string Section, string Ident, int Value)
	{
		WriteString(Section, Ident, Value.ToString());
	}

	public bool ReadBool(string Section, string Ident, bool Default)
    {
		try
        {
			string s = ReadString(Section, Ident, Default.ToString());
			// bool.Parse accepts True or False in any letter case, matching what WriteBool stores.
			return bool.Parse(s);
        }
		catch(Exception ex)
        {
			Console.WriteLine(ex.Message);
			return Default;
        }
    }

	public void WriteBool(string Section, string Ident, bool Value)
    {
		WriteString(Section, Ident, Convert.ToString(Value));
    }

	public Color ReadARGB(string Section, string Ident, Color defaultclr)
    {
		// Stored as four decimal bytes, A,R,G,B, for example 255,0,128,255. Fewer than four parts,
		// or a part above 255, throws inside the try and yields defaultclr.
		string s = ReadString(Section, Ident,null);
		if(string.IsNullOrEmpty(s))
        {
			return defaultclr;
        }
        try
        {
			string[] csAry = s.Split(',');
			System.Drawing.Color tempColor = Color.FromArgb(int.Parse(csAry[0]), int.Parse(csAry[1]), int.Parse(csAry[2]), int.Parse(csAry[3]));
			return tempColor;

		}
        catch(Exception ex)
        {
			Console.WriteLine(ex.Message);
			return defaultclr;
        }
		

		
	}
	public void WriteARGB(string Section, string Ident, Color clr)
    {
		string tempstr = "{0},{1},{2},{3}";
		// Alpha comes first, in the same order ReadARGB hands the parts to Color.FromArgb.
		string colorStr = string.Format(tempstr, clr.A, clr.R, clr.G, clr.B);
		WriteString(Section,Ident, colorStr);
    }

	/// <summary>
	/// The default is passed to the API, so a key present with an empty value gives an empty
	/// string, not deffileName. A colon as the second character marks a drive path such as
	/// C:\a.png, which is returned as is. Any other name, such as logo.png, becomes
	/// StartupPath\sys\syspicture\logo.png.
	/// </summary>
	public string ReadPictureFileNme(string Section, string Ident, string deffileName)
    {
		string filename = ReadString(Section, Ident, deffileName);
        if (string.IsNullOrEmpty(filename))
        {
			return "";
        }
        if (filename.IndexOf(':') == 1)
        {
			return filename;
        }
        else
        {
			string fpath = Application.StartupPath + "\\sys\\syspicture\\";
			filename = fpath + filename;
			return filename;
        }
    }
	/// <summary>
	/// Inverse of ReadPictureFileNme. A full path whose folder equals StartupPath\sys\syspicture
	/// exactly, case included, is stored as its bare file name; anything else is stored verbatim.
	/// Either way, a read returns the same full path.
	/// </summary>
	public void WritePictureFileNme(string Section, string Ident, string fileName)
    {
		if (fileName.IndexOf(':') == 1)//表明是定义的完整的地址
        {
			string preFilePath = Application.StartupPath + "\\sys\\syspicture";
			string dirctory= System.IO.Path.GetDirectoryName(fileName);
			if(dirctory==preFilePath)//系统已知路径下
            {
				dirctory = System.IO.Path.GetFileName(fileName);
				WriteString(Section, Ident, dirctory);
				return;
			}
			WriteString(Section, Ident, fileName);

		}
        else
        {
			WriteString(Section, Ident, fileName);
		}
    }

	/// <summary>
	/// Unlike the picture reader, an empty stored value is replaced by deffileName before the drive
	/// check, so the default is also expanded under sys\tpl.
	/// </summary>
	public string ReadTplFileNme(string Section, string Ident, string deffileName)
    {
		string filename = ReadString(Section, Ident, "");
		if (string.IsNullOrEmpty(filename))
		{
			filename = deffileName;
		}
		if (filename.IndexOf(':') == 1)
		{
			return filename;
		}
		else
		{
			string fpath = Application.StartupPath + "\\sys\\tpl\\";
			filename = fpath + filename;
			return filename;
		}
	}
	public void WriteTplFileNme(string Section, string Ident, string fileName)
	{
		if (fileName.IndexOf(':') == 1)//表明是定义的完整的地址
		{
			string preFilePath = Application.StartupPath + "\\sys\\tpl";
			string dirctory = System.IO.Path.GetDirectoryName(fileName);
			if (dirctory == preFilePath)//系统已知路径下
			{
				dirctory = System.IO.Path.GetFileName(fileName);
				WriteString(Section, Ident, dirctory);
				return;
			}
			WriteString(Section, Ident, fileName);

		}
		else
		{
			WriteString(Section, Ident, fileName);
		}
    }
	/// <summary>
	/// Resolves names against the caller's syspath. When both the stored value and the default are
	/// empty, the empty string is returned rather than syspath plus a separator.
	/// </summary>
	public string ReadPathFileName(string syspath,string Section, string Ident, string deffileName)
    {
        string filename = ReadString(Section, Ident, "");
        if (string.IsNullOrEmpty(filename))
        {
            filename = deffileName;
        }
        if (filename.IndexOf(':') == 1)
        {
            return filename;
        }
        else
        {
            if (string.IsNullOrEmpty(filename))
            {
                return filename;
            }
            filename = syspath + "\\" + filename;
            return filename;
        }
    }
	public void WritePathFileName(string syspath,string Section, string Ident, string fileName)
    {
        // The folder test against syspath ignores letter case; WriteSoundFile does the same, while
        // the picture and template writers compare exactly.
        if (fileName.IndexOf(':') == 1)//表明是定义的完整的地址
        {
            string preFilePath = syspath;
            string dirctory = System.IO.Path.GetDirectoryName(fileName);
            if (string.Compare(syspath, dirctory, true) == 0)//系统已知路径下
            {
                dirctory = System.IO.Path.GetFileName(fileName);
                WriteString(Section, Ident, dirctory);
                return;
            }
            WriteString(Section, Ident, fileName);

        }
        else
        {
            WriteString(Section, Ident, fileName);
        }
    }

	public string ReadSoundFile(string Section, string Ident, string deffileName)
	{
		string filename = ReadString(Section, Ident, "");
		if (string.IsNullOrEmpty(filename))
		{
			filename = deffileName;
		}
		if (filename.IndexOf(':') == 1)
		{
			return filename;
		}
		else
		{
			string fpath = Application.StartupPath + "\\sys\\sysmusic\\";
			filename = fpath + filename;
			return filename;
		}
	}
	public void WriteSoundFile(string Section, string Ident, string fileName)
	{
		if (fileName.IndexOf(':') == 1)//表明是定义的完整的地址
		{
			string preFilePath = Application.StartupPath + @"\sys\sysmusic";
			string dirctory = System.IO.Path.GetDirectoryName(fileName);
			if (string.Compare(preFilePath, dirctory, true) == 0)//系统已知路径下
			{
				dirctory = System.IO.Path.GetFileName(fileName);
				WriteString(Section, Ident, dirctory);
				return;
			}
			WriteString(Section, Ident, fileName);

		}
		else
		{
			WriteString(Section, Ident, fileName);
		}
    }


	/// <summary>
	/// Fills the caller's array in place, and the array's length, not the stored list, decides how
	/// many values are set. For example, 1,x,3 into five slots with defItemValue 0 gives 1,0,3,0,0:
	/// x fails TryParse, and the finally block fills the missing tail. Extra stored entries are
	/// ignored, and a missing key sets every slot to the default.
	/// </summary>
	public void ReadIntegerArry(string Section, string Ident, ref int[] arry,int defItemValue)
    {
		string str = this.ReadString(Section, Ident, null);
        if (string.IsNullOrEmpty(str))
        {
			for (int i = 0; i < arry.Length; i++)
            {
				arry[i] = defItemValue;
            }
			return;
        }

		int index=0;
        try
        {
			string[] arrry = str.Split(',');
			while (index < arrry.Length && index < arry.Length)
			{
				if (!int.TryParse(arrry[index], out arry[index]))
				{
					arry[index] = defItemValue;
				}
				index++;
			}
        }
        catch
        {
        }
        finally
        {
			for (; index < arry.Length; index++)
			{
				arry[index] = defItemValue;

			}
		}
		
    }

	/// <summary>
	/// Ident Values
	/// </summary>
	/// <param name="Section"></param>
	/// <param name="Idents"></param>
	public void ReadSection(string Section, StringCollection Idents)
	{
		// With a null key, the API lists every key name in the section, each ended by a zero byte.
		Byte[] Buffer = new Byte[16384];

		int bufLen = GetPrivateProfileString(Section, null, null, Buffer,
			Buffer.GetUpperBound(0), FileName);
		GetStringsFromBuffer(Buffer, bufLen, Idents);
	}

	/// <summary>
	/// Splits on zero bytes and skips empty runs, so the list's closing extra zero adds nothing.
	/// For example, the bytes a 0 b c 0 0 give a and bc. A name that has no zero before bufLen is
	/// dropped.
	/// </summary>
	private void GetStringsFromBuffer(Byte[] Buffer, int bufLen, StringCollection Strings)
	{
		Strings.Clear();
		if (bufLen != 0)
		{
			int start = 0;
			for (int i = 0; i < bufLen; i++)
			{
				if ((Buffer[i] == 0) && ((i - start) > 0))
				{
					//1.必须设定0（系统默认的代码页）的编码方式，否则无法支持中文
					//2. 不管是ASCII还是Unicode编码的INI文件,都不能解决读取的问题
					string s = Encoding.GetEncoding(0).GetString(Buffer, start, i - start);
					Strings.Add(s);
					start = i + 1;
				}
			}
		}
	}

	/// <summary>  
	/// Section names
	/// </summary>  
	/// <param name="SectionList"></param>  
	public void ReadSections(StringCollection SectionList)
	{
		//Note:must be 65535 length if data is big
		Byte[] Buffer = new Byte[65535];
		int bufLen = 0;
		// With a null section and key, the API lists all section names in the same zero-separated
		// form.
		bufLen = GetPrivateProfileString(null, null, null, Buffer, Buffer.GetUpperBound(0), FileName);
		GetStringsFromBuffer(Buffer, bufLen, SectionList);
	}

	/// <summary>  
	/// Ident Values
	/// </summary>  
	/// <param name="Section"></param>  
	/// <param name="Values"></param>  
	public void ReadSectionValues(string Section, NameValueCollection Values)
	{
		// Reads the key names first, then calls ReadString once per key, so every value is subject
		// to ReadString's 511-byte limit.
		StringCollection KeyList = new StringCollection();
		ReadSection(Section, KeyList);
		Values.Clear();
		foreach (string key in KeyList)
		{
			Values.Add(key, ReadString(Section, key, ""));
		}
	}

	public void EraseSection(string Section)
	{
		// A null key asks the API to remove the whole section.
		if (!WritePrivateProfileString(Section, null, null, FileName))
		{
			throw (new ApplicationException("无法清除Ini文件中的Section"));
		}
	}

	public void DeleteKey(string Section, string Ident)
	{
		// A null value asks the API to remove the key; any failure is ignored.
		WritePrivateProfileString(Section, Ident, null, FileName);
	}

	public void UpdateFile()
	{
		// Three nulls ask Windows to flush its cached copy of the file to disk.
		WritePrivateProfileString(null, null, null, FileName);
	}

	/// <summary>
	/// Loads the whole section's key list and matches Ident exactly, letter case included.
	/// </summary>
	public bool ValueExists(string Section, string Ident)
	{
		StringCollection Idents = new StringCollection();
		ReadSection(Section, Idents);
		return Idents.IndexOf(Ident) > -1;
	}

	~IniFiles()
	{
		// Runs the flush at finalization, on the garbage collector's thread, at a time the program
		// does not control.
		UpdateFile();
	}
	#endregion
}
}
