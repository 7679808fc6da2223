namespace DriverQWvs
{
    /// <summary>
    /// 按键音灯灭显示特效
    /// </summary>
    public enum JFPDisplaytexiao
	{
     
        /// <summary>
        /// Values start at 3.
        /// </summary>
        pamadeng= 3,
        shanshuo=4

	};
    /// <summary>
    /// 计时操作
    /// </summary>
    public enum JSTimeOpt
    {
        reset=0,
        start=1,
        suspend=2,
        resume=3
    }
    /// <summary>
    /// 计时类型
    /// </summary>
    public enum JSTimeType
    {
         /// <summary>
         /// Counts from 1, while TjType in SessionParamFeaturesBitEx uses 0 for counting up.
         /// </summary>
         up=1,
         down=2
    }
    
    /// <summary>
    /// led颜色
    /// </summary>
    public enum LEDColor
    {
        closeall=0,
        openall=1,
        read=2,
        green=3,
        blue=4
    }
}
