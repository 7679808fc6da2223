// Stand-in for the vendor licence library (JSPr.RegApp and its registration dialog Regfrm).
// It always refuses: the program is told it runs unlicensed, the licence read fails and a key
// typed into the dialog is refused. Nothing here can register the program.
using System;
using System.Windows.Forms;

namespace JSPr
{
    public static class RegApp
    {
        public static int InitRunEnvironment(SetRegAppRight setRegAppRight)
        {
            setRegAppRight?.Invoke(Apptype.Noexe);
            return 0;
        }

        public static int GetUserLinceinfo(ref UserLinceinfo userLinceinfo)
        {
            return -1;
        }
    }

    public class Regfrm : Form
    {
        private TextBox txtKey = new TextBox();
        private Button btnReg = new Button();

        public Regfrm(Apptype apptype)
        {
            Text = "注册";
            ClientSize = new System.Drawing.Size(320, 80);
            txtKey.SetBounds(12, 12, 296, 23);
            btnReg.SetBounds(233, 44, 75, 25);
            btnReg.Text = "注册";
            btnReg.Click += (s, e) => MessageBox.Show(this, "注册码无效", Text);
            Controls.Add(txtKey);
            Controls.Add(btnReg);
        }
    }
}
