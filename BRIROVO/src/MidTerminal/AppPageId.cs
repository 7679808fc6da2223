/*
 * Gives each app page a fixed number from 0 to 3.
 */
using System.Xml.Serialization;
using Common;
using JSPr;
using System.Windows.Forms;
using BRIROVO;
using BRIROVO.Midsrv;
namespace MidTerminal
{
    public enum AppPageId
    {
        pwpage=0,//评委页
        loginpage=1,//登录页
        downpage=2,//下载页
        dxpag=3  //对象页
    }
}
