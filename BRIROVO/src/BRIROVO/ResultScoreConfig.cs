/*
 * Holds the score-counting settings as static fields read from the ScoreCount section of the
 * program's ini file. It also looks up how many highest and lowest scores a given round detail
 * drops.
 */
using System;
using System.Collections.Generic;

using Tools;
using System.Xml.Serialization;

namespace BRIROVO
{
    /// <summary>
    /// 结果呈现配置
    /// </summary>
    class ResultScoreConfig
    {  
        /// <summary>
        /// 计算最高分最低分的个数
        /// </summary>
        public static int Removescore = 1;
        /// <summary>
        /// 打分数统计法
        /// </summary>
        public static ScoreCountType ScoreCountType = ScoreCountType.sum;
        public static void Load()
        {
            Removescore = Program.sysIni.iniFiles.ReadInteger("ScoreCount", "Removescore", 1);
            // Only a stored value of 1 is cast to ScoreCountType. A value of 0, a negative number
            // or any other number falls back to sum.
            int tmp = Program.sysIni.iniFiles.ReadInteger("ScoreCount", "ScoreCountType", 0);
            if (tmp == 1)
            {
                ScoreCountType = (ScoreCountType)tmp;
            }
            else
            {
                ScoreCountType = ScoreCountType.sum;
            }
        }
        public static void Save()
        {

        }
        /// <summary>
        /// 获取环节明细中去掉最高分最低分的个数
        /// </summary>
        static public int GetMx_removeMaxMinScoreCount(List<Huanjie> hjlist, int hjidx, int hjmxidx)
        {
            // Both indexes are range-checked against the round list and that round's MxList, so a
            // negative or out-of-range index yields 0 instead of throwing.
            if(hjidx>=0&&hjidx<hjlist.Count&&hjmxidx>=0&&hjmxidx<hjlist[hjidx].MxList.Count)
            {
                return hjlist[hjidx].MxList[hjmxidx].removeMaxMinScoreCount;
            }
            return 0;
        }
    }
}
