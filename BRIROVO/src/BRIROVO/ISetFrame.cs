/*
 * Names the settings tabs and declares a handler that is told which tab changed.
 */
using System.Windows.Forms;
using Common;
using BRIROVO;
namespace BRIROVO
{
    public enum emSetTab
    {
        setTabYingjian,
        setTabXianshimoban,
        setTabJishiqi,
        setTabFenshu,
        setTabPHB,
        setTabFenshuTongji
    }
    public delegate void SetFrmChangeHander(emSetTab setTabType);
}
