/*
 * Score and input-state lists matched by index; the constructor creates both empty, so neither
 * starts null.
 */
using System;
using System.Collections.Generic;

namespace PPTcomcs.ZJPcmd
{
    public class PwPf
    {
        public List<String> PFBox;                  //评分
        public List<String> PFBoxInput;              //评分输入状态

        public PwPf()
        {
            PFBox = new List<string>();
            PFBoxInput = new List<string>();
        }
    }
}
