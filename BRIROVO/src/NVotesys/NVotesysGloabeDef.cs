namespace NVotesys
{
    /*
     * 项目分类
     */
    public enum DxCategory
    {
        /// <summary>
        /// all = -1 lies outside the real categories 0 to 4.
        /// </summary>
        all = -1,
        tpiao = 0,//投票  ----多果 单果
        dti = 1,//导生评分或选择    --教案----社团
        biaojue = 2,//表决/通过  ---评比  
        yian = 3,//议案 ---献金
        dfeng = 4//得分 --登台
    } ;

    public enum DxCateSubType
    {
        /// <summary>
        /// no = -1 marks no subtype; real subtypes start at 0.
        /// </summary>
        no = -1,//无
        sSelect = 0,//单选
        mSelect = 1,//多选
        directScore = 2,//buttnum
        gradeScore = 3,//buttnum
    } ;
}
