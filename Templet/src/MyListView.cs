/*
 * A ListView that takes keyboard focus whenever its scroll bars are used, by watching for the
 * Win32 scroll messages before normal processing.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Templet
{
	/// <summary>
	/// 滚动时获取焦点的 ListView。
	/// </summary>
	public class MyListView : System.Windows.Forms.ListView
	{
		private System.ComponentModel.Container components;
		/// <summary>
		/// These are the Win32 WM_HSCROLL and WM_VSCROLL message codes, sent when a horizontal or
		/// vertical scroll bar is operated.
		/// </summary>
		const int WM_HSCROLL = 0x114;
		const int WM_VSCROLL = 0x115;

		public MyListView()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region 组件设计器生成的代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

        protected override void WndProc(ref Message msg)
        {
            // Focus is requested before the base handler processes the scroll, and the message is
            // then passed on unchanged.
            if (msg.Msg == WM_VSCROLL ||msg.Msg== WM_HSCROLL)
                this.Focus();
           base.WndProc(ref msg);
        }
	}
}
