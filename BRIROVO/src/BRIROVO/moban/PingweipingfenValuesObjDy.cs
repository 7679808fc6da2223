/*
 * Shows a random number, produced from a judge's real first score, in one or two score display
 * objects. SetTmpObj supplies the objects and the real scores, and ChangeMxzfSuijishow draws the
 * number and writes it out.
 */
using System;

namespace BRIROVO.moban
{
    class PingweipingfenValuesObjDy
    {
        Tools.Suijishu.RandomWeisuiji m_RandomMxfcer;
        PingweipingfenValuesObj m_tmpobj;
        PingweipingfenValuesObj m_tmpobj2;
        HPScore m_real_hpscore;
        /// <summary>
        /// Must be called before ChangeMxzfSuijishow, which dereferences these fields; each call
        /// also starts a fresh random generator.
        /// </summary>
        public void SetTmpObj(PingweipingfenValuesObj tmpobj, PingweipingfenValuesObj tmpobj2, HPScore real_hpscore)
        {
            m_RandomMxfcer= new Tools.Suijishu.RandomWeisuiji();

            m_tmpobj = tmpobj;
            m_tmpobj2 = tmpobj2;
            m_real_hpscore = real_hpscore;

        }

        /// <summary>
        /// Returns false without drawing when the stage has no Mx entries.
        /// </summary>
        public bool ChangeMxzfSuijishow()
        {
            if (m_tmpobj.Huanjie.MxList.Count > 0)
            {
                int scidx = 0;
                // Only score index 0 is used. Convert.ToInt32 rounds halves to even, so 86.5 gives
                // 86 and 87.5 gives 88 before the value goes to GetRandomValue.
                double scvl = m_real_hpscore.GetScore(scidx, m_tmpobj.Pingwei.Idx);
                int maxv = Convert.ToInt32(scvl);
                int suijis;
                m_RandomMxfcer.GetRandomValue( maxv,out suijis);
               
                System.Drawing.Color fcolor = m_tmpobj.get_mxfc_tpl_fcolor(scidx);

                m_tmpobj.UpdateValues_socre(scidx, suijis.ToString(), fcolor);
                // The second object is optional and gets the same text and color.
                if (m_tmpobj2 != null)
                {
                    m_tmpobj2.UpdateValues_socre(scidx, suijis.ToString(), fcolor);
                }
                return true;
            }
            else
            {
                return false;
            }
            
        }
        public bool ChangeSuijiSortZiHouefen()
        {
           
            return false;
        }
    }
}
