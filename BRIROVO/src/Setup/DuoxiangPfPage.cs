/*
 * Settings for a scoring page with an on-screen keypad, stored through the Config base: three page
 * flags, the score font and color, layout offsets, and per-key fonts and colors. SetDefault fills
 * the object-typed members, while the bools and ints keep their field defaults.
 */
using System.Drawing;
using RallaVel;
using Driver;
using Tools;
using Tools.Serialize;
using Templet;
using System.Windows.Forms;
using MyControls;

namespace Setup
{
    public class DuoxiangPfPageSetup : Config
    {

        /// <summary>隐藏对象姓名</summary>
        public bool HideDxname;

        /// <summary>隐藏环节姓名</summary>
        public bool HideHjname;

        /// <summary>隐藏选手上下选择按键</summary>
        public bool HidePageupdownButton;

        /// <summary>字符分分数棋代</summary>
        public TextFont ZfenFont;

        /// <summary>字符分的分数颜色</summary>
        public ColorF Zfenfontcolor;

        /// <summary>键盘上的键设置</summary>
        public KeyBoardSetup Keyboardcf;

        /// <summary>分数面板上边距</summary>
        public int FenshuPanelTopoffset = 179;
        /// <summary>分数面板、键盘行边界</summary>
        public int FenshuPanelInterRowspan =10;

        /// <summary>键盘上边距</summary>
        public int KeyboardTopOffset = 179;

        /// <summary>
        /// Calls KeyBoardSetup.SetDefault so the nested keypad gets defaults too; the three flags
        /// stay false, and the offsets keep 179, 10 and 179.
        /// </summary>
        public override void SetDefault()
        {
            ZfenFont = new TextFont("宋体", 36, FontStyle.Bold);
            Zfenfontcolor = new ColorF(Color.Red);

            Keyboardcf = new KeyBoardSetup();
            Keyboardcf.SetDefault();
        }
    }


    public class KeyBoardSetup : Config
    {
        public ColorF KeyboardBackcolor;
        public KeySetup NumberKeycfg;
        public KeySetup ClearKeycfg;
        public KeySetup DotKeycfg;

        /// <summary>
        /// All three keys use bold 宋体 at size 72 on a Wheat background; number keys are black, and
        /// the clear and dot keys are blue.
        /// </summary>
        public override void SetDefault()
        {
            KeyboardBackcolor = new ColorF(Color.Wheat);
            NumberKeycfg = new KeySetup();
            NumberKeycfg.KeyFont = new TextFont("宋体", 72, FontStyle.Bold);
            NumberKeycfg.KeyColor = new ColorF(Color.Black);
            NumberKeycfg.BackColor = new ColorF(Color.Wheat);

            ClearKeycfg = new KeySetup();
            ClearKeycfg.KeyFont = new TextFont("宋体", 72, FontStyle.Bold);
            ClearKeycfg.KeyColor = new ColorF(Color.Blue);
            ClearKeycfg.BackColor = new ColorF(Color.Wheat);

            DotKeycfg = new KeySetup();
            DotKeycfg.KeyFont = new TextFont("宋体", 72, FontStyle.Bold);
            DotKeycfg.KeyColor = new ColorF(Color.Blue);
            DotKeycfg.BackColor = new ColorF(Color.Wheat);
        }
    }

    /// <summary>
    /// Not a Config, so it has no SetDefault; its fields stay null until an owner such as
    /// KeyBoardSetup.SetDefault assigns them.
    /// </summary>
    public class KeySetup
    {
        public TextFont KeyFont;
        public ColorF KeyColor;
        public ColorF BackColor;
    }

 
}
