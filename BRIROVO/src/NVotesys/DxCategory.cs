/*
 * Maps among DxCategory values, their positions in a display order, their Chinese display names,
 * the sub-type names, and device question-type codes. DxDriver chooses a table by category, a row
 * by sub-type and a column by driver type. It returns -1 for any combination the tables or the
 * checks do not cover.
 */
using System.Windows.Forms;

namespace NVotesys
{
    class DxCategorySort
    {
        /// <summary>
        /// Position i in the display order holds the integer value of a DxCategory: position 0
        /// gives the category whose value is 2, and position 2 gives value 3.
        /// </summary>
        public static int[] Sortidx = {2,0,3,1,4};
        public static DxCategory GetDxCategoryBySortidx(int sortidx)
        {
            // An out-of-range position falls back to DxCategory.all.
            if (sortidx < 0 || sortidx >= Sortidx.Length)
            {
                return DxCategory.all;
            }
            return (DxCategory)Sortidx[sortidx];
        }
        public static int GetSortidxByDxCategory(DxCategory caty)
        {
            // This is the inverse of the lookup above by linear search. A category whose value is
            // not in Sortidx also returns 0, the same answer as the category at position 0.
            for (int i = 0; i < Sortidx.Length; i++)
            {
                if ((int)caty == Sortidx[i])
                {
                    return i;
                }
            }
            return 0;
        }
    }
    class DxCategoryNames
    {
        static string[] CategoryNames = {"数字表决","答题","字母表决","3项表决","打分"};
        public static string GetName(DxCategory dxcategory)
        {
            // The array is indexed by the enum's integer value. GetName and GetDxCategory agree
            // only if tpiao to dfeng have values 0 to 4 in the array's order, and any value
            // outside 0 to 4 throws IndexOutOfRangeException.
            int num = (int)dxcategory;
            return CategoryNames[num];
        }
        /// <summary>
        /// Unrecognized names map to DxCategory.all.
        /// </summary>
        public static DxCategory GetDxCategory(string categoryname)
        {
            if (categoryname == "数字表决")
            {
                return DxCategory.tpiao;
            }
            if (categoryname == "答题")
            {
                return DxCategory.dti;
            }
            if (categoryname == "字母表决")
            {
                return DxCategory.biaojue;
            }
            if (categoryname == "3项表决")
            {
                return DxCategory.yian;
            }
            if (categoryname == "打分")
            {
                return DxCategory.dfeng;
            }
            return DxCategory.all;
        }

    }
    class DxCateSubTypeNames
    {
        static string[] names = { "单选", "多选", "直接打分", "等级打分"};
        public static  string GetName(DxCateSubType type)
        {
            // As with GetName above, the enum value indexes names directly, so only values 0 to 3
            // are valid; GetDxCateSubType returns no for unknown names.
            int num = (int)type;
            return names[num];
        }
        public static DxCateSubType GetDxCateSubType(string name)
        {
            if (name == "单选")
            {
                return DxCateSubType.sSelect;
            }
            if (name == "多选")
            {
                return DxCateSubType.mSelect;
            }
            if (name == "直接打分")
            {
                return DxCateSubType.directScore;
            }
            if (name == "等级打分")
            {
                return DxCateSubType.gradeScore;
            }
            return DxCateSubType.no;
        }

    }
    class DxDriver
    {
        /// <summary>
        /// In each table, row 0 serves sSelect, or directScore for dfeng, and row 1 serves mSelect,
        /// or gradeScore for dfeng. Columns 0, 1 and 2 serve RF219, RF218 and RF217; -1 marks a
        /// combination with no code.
        /// </summary>
        static int[,] tpiao_QT = {{8,rf21x.RF21X_QT_Number,-1},
                                       {7,-1,-1}};
        static int[,] dti_QT = {{ 0,rf21x.RF21X_QT_Single,rf21x.RF21X_QT_Single},
                                           { 4,rf21x.RF21X_QT_Multiple,rf21x.RF21X_QT_Multiple} };
        static int[,] biaojue_QT = { { 0, rf21x.RF21X_QT_Single, rf21x.RF21X_QT_Single}, 
                                             { 4, rf21x.RF21X_QT_Multiple, rf21x.RF21X_QT_Multiple} };
        static int[,] yian_QT = { { 11, -1, -1 }, 
                                            {-1,-1,-1 } };
        static int[,] dfeng_QT = { { 8, rf21x.RF21X_QT_Number, rf21x.RF21X_QT_Number }, 
                                             { 0, rf21x.RF21X_QT_Single, rf21x.RF21X_QT_Single } };
        public static int GetDxDriverQT(int DriverType, DxCategory dxcategory, DxCateSubType subtype)
        {
            // DxCategory.all skips the tables and returns a fixed code per driver type.
            if (dxcategory == DxCategory.all)
            {
                if (DriverType == rf21x.RF21X_DT_RF219)
                {
                    return 0;
                }
                if (DriverType == rf21x.RF21X_DT_RF218)
                {
                    return rf21x.RF21X_QT_Single;
                }
                if (DriverType == rf21x.RF21X_DT_RF217)
                {
                    return (rf21x.RF21X_QT_Single);
                }
                return -1;
            }
            // The driver type chooses the table column; an unknown driver type returns -1 before
            // any table is read.
            int driveloc=0;
            if (DriverType == rf21x.RF21X_DT_RF219)
            {
                driveloc = 0;
            }
            else if (DriverType == rf21x.RF21X_DT_RF218)
            {
                driveloc = 1;
            }
            else if (DriverType == rf21x.RF21X_DT_RF217)
            {
                driveloc = 2;
            }
            else
            {
                return -1;
            }
            // As an example, dti with mSelect on RF218 reads dti_QT[1,1], which is
            // rf21x.RF21X_QT_Multiple.
            if (dxcategory == DxCategory.tpiao)
            {
                if (subtype == DxCateSubType.sSelect)
                {
                    return tpiao_QT[0,driveloc];
                }
                else if(subtype==DxCateSubType.mSelect)
                {
                    return tpiao_QT[1,driveloc];
                }
                return -1;
            }
            if (dxcategory == DxCategory.dti)
            {
                if (subtype == DxCateSubType.sSelect)
                {
                    return dti_QT[0, driveloc];
                }
                else if (subtype == DxCateSubType.mSelect)
                {
                    return dti_QT[1, driveloc];
                }
                return -1;
            }
            if (dxcategory == DxCategory.biaojue)
            {
                if (subtype == DxCateSubType.sSelect)
                {
                    return biaojue_QT[0, driveloc];
                }
                else if (subtype == DxCateSubType.mSelect)
                {
                    return biaojue_QT[1, driveloc];
                }
                return -1;
            }
            if (dxcategory == DxCategory.yian)
            {
                if (subtype == DxCateSubType.sSelect)
                {
                    return yian_QT[0, driveloc];
                }
                else if (subtype == DxCateSubType.mSelect)
                {
                    return yian_QT[1, driveloc];
                }
                return -1;
            }
            // dfeng checks only directScore and gradeScore, so sSelect or mSelect here return -1.
            if (dxcategory == DxCategory.dfeng)
            {
                if (subtype == DxCateSubType.directScore)
                {
                    return dfeng_QT[0, driveloc];
                }
                else if (subtype == DxCateSubType.gradeScore)
                {
                    return dfeng_QT[1, driveloc];
                }
                return -1;
            }

            return -1;
        }

    }

}
