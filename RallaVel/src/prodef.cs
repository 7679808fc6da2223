/*
 * Integer codes shared by the protocol wrapper. Header values go in ptype to select a device
 * family, and command values go in pcmd within that family. Command values are reused across
 * families, so a pcmd only has meaning together with its ptype.
 */
namespace RallaVel
{
    public class prodef
    {
        /// <summary>
        /// Copied character by character into each outgoing header's objClassName by
        /// Protocol.FullObjName, which needs the target array to be at least one longer than this.
        /// </summary>
        public const string OBJCLASSNAME="XXX";// 对象类名称 PROTOCOL_OBJ_CLASS_NAME
        public const int PEND=13;

        /// <summary>
        /// Header values for ptype. They must stay distinct from one another, since ConvertToCOBJ
        /// and SendPobj branch on ptype before pcmd.
        /// </summary>
        public const int PWHEAD=35;// #define PWHEAD 
        public const int PSHEAD=36;
        public const int PSHEAD_SORCE = 38;//单表决器
        public const int PMSHEAD = 39;//磨砂头
        public const int PINMSHEAD = 40;//编辑器
        public const int PQMSHEAD = 32;

        public const int PWCMD_SORCE=49; // PWHEAD
        public const int PWCMD_SORCEMA6=50; // PWHEAD
        public const int PWCMD_ElECTION=51; // PWHEAD
        public const int PWCMD_VOTEON = 52; // PWHEAD
        public const int PWCMD_SUDENT_DATA = 53; // PWHEAD

        public const int PWCMD_VOTEON_SIGNIN=1;
        public const int PWCMD_VOTEON_SAGREE=2;
        public const int PWCMD_VOTEON_OBJECTION=3;
        public const int PWCMD_VOTEON_ABSTAINED=4;
        public const int PWCMD_VOTEON_SATISFIED=5;
        public const int PWCMD_VOTEON_NEARLY_SATISFIED=6;
        public const int PWCMD_VOTEON_DISSATISFIED=7;


        public const int PWCMD_VOTEON_NO_CHOICE=0;

        /* 无线表决器命令头定义*/
        public const int PSCMD_SET_NUMBER = 49;		            	/*设置无线表决器的号码*/	
        /// <summary>
        /// Equal to PSCMD_SET_NUMBER, so a reply carrying it cannot be told apart from the set
        /// command and decodes as CPSCMD_NUMBER_OBJ_SG.
        /// </summary>
        public const int PSCMD_SET_NUMBER_SUCCESS = 49;	                	/*设置无线表决器的号码成功*/	
        public const int PSCMD_GET_NUMBER = 50;	                	/*获取无线表决器的号码*/
        public const int PSCMD_SET_FREQUENCYBAND = 51;	            	/*设置无线表决器的通道*/	
        /// <summary>
        /// Also 49, so under PSHEAD such a reply decodes through the number case, not the
        /// frequency-band case.
        /// </summary>
        public const int PSCMD_SET_FREQUENCYBAND_SUCCESS = 49;            	/*设置无线表决器的通道成功*/	
        public const int PSCMD_GET_FREQUENCYBAND = 52;	            	/*获取无线表决器的通道*/
       
        
        /* 单表决器的命令定义*/
        public const int PSHEAD_SORCE_CMD_SETSORCERANG = 49;				        	/*设置分数的取值范围*/

        public const int ONEHEAD25 = 37;      //问卷命令头

        /* 磨砂头模块的命令定义*/
        public const int PMSCMD_SET_FREQUENCYBAND = 49;	            	/*设置磨砂头的通道*/	
        /// <summary>
        /// The success and reply codes equal the request codes, so replies decode through the same
        /// cases as the requests.
        /// </summary>
        public const int PMSCMD_SET_FREQUENCYBAND_SUCCESS = 49;            	/*设置磨砂头的通道成功*/	
        public const int PMSCMD_GET_FREQUENCYBAND_SEND = 50;	            	/*获取磨砂头的通道发送命令*/	
        public const int PMSCMD_GET_FREQUENCYBAND_REV = 50;	            	/*获取磨砂头的通道返回命令*/	


        /* 编辑器的命令定义*/
        public const int PINMSCMD_IN_SET = 49;	            		/*设置键盘模式独立模式0,联网模式1*/	
        /// <summary>
        /// 48 for exit, one below PINMSCMD_IN_SET; both decode to CPINMSCMD_WORK_MODE.
        /// </summary>
        public const int PINMSCMD_EXIT_SET = 48;	            		/*设置键盘模式独立模式0,联网模式1*/	
        public const int PINMSCMD_SUCCESS = 49;	            		/*成功*/	
        public const int PINMSCMD_ENTER_DOWNDATA = 52;	            	/*	进入数据导入*/
        public const int PINMSCMD_OUT_DOWNDATA = 53;	            	/*	退出数据导入*/

        /* 模块状态的命令定义*/
        public const int PQMSCMD_STATE = 49;		/*	设置或者获取当前模块状态*/
        /// <summary>
        /// Values for CPQMSCMD_STATE_OBJ.state; ConvertToCOBJ copies state without comparing it to
        /// them.
        /// </summary>
        public const int PQMSCMD_STATE_WORK = 1;		/*	当前模块为工作状态*/
        public const int PQMSCMD_STATE_SET = 2;		/*	当前模块为设置状态*/

    }
}
