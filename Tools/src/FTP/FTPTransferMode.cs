/*
 * Lists the two FTP transfer modes: binary and ASCII.
 */
using System.Net.Sockets;
using System.Windows.Forms;	    	


namespace Tools.FTP
{
	public enum FTPTransferMode
	{
		Binary,
		ASCII
	}
}
