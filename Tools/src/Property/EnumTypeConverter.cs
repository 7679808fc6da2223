/*
 * Lets enums show up in property grids and bound lists under descriptive captions instead of
 * member names. Members carry EnumPropertyAttribute, a description attribute with an extra
 * IsSliper flag. EnumTypeConverter<T> scans T once in its constructor and keeps the attributed
 * members and their captions in parallel lists. It uses those lists to offer a closed drop-down of
 * captions and to map between captions and values in both directions, and subclasses can narrow
 * the kept members through the SetFilter and Filter hooks.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using System.Collections.Generic;
using System.Globalization;

namespace Tools.Property {
    /// <summary>
    /// 自定义枚举特性
    /// </summary>
    public class EnumPropertyAttribute : System.ComponentModel.DescriptionAttribute {
        private bool m_isSliper;
        public EnumPropertyAttribute() : base() {

        }

        public EnumPropertyAttribute(string description, bool isSliper = false)
            : base(description) {
            m_isSliper = isSliper;
        }

        public bool IsSliper {
            get { return m_isSliper; }
        }

        #region 反射获取自定义属性
        /// <summary>
        /// Walks the enum's public members for the field named Fieldname and returns its first
        /// attribute whose exact type is EnumPropertyAttribute. Subclasses of the attribute do not
        /// match, and null comes back when either the field or the attribute is missing.
        /// </summary>
        public static EnumPropertyAttribute GetEnumPropertyAttribute(Type enumtype, string Fieldname) {
            if (!enumtype.IsEnum) {
                throw new System.ArgumentException("T must be an enumerated type");
            }

            MemberInfo[] mi = enumtype.GetMembers();//获取枚举的成员信息

            foreach (MemberInfo memberInfo in mi) {
                if (memberInfo.MemberType == MemberTypes.Field && memberInfo.Name==Fieldname) {
                    object[] at = memberInfo.GetCustomAttributes(false);//获取枚举可能的自定义属性
                    foreach (object a in at) {
                        if (a.GetType() == typeof(EnumPropertyAttribute)) {
                            var ao = (EnumPropertyAttribute)a;
                            return ao;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Finds the field by the value's name, so value must be a single named member. A member
        /// without the attribute yields its plain name.
        /// </summary>
        public static string GetEnumPropertyAttributeDesc(Enum value) {
            var str = value.ToString();
            var field = value.GetType().GetField(str);

            var objs = (EnumPropertyAttribute[])field.GetCustomAttributes(typeof(EnumPropertyAttribute), false);
            if (objs != null && objs.Length > 0) {
                str = objs[0].Description;
            }
            else {
                str = value.ToString();
            }
            return str;
        }
        #endregion
    }
    /// <summary>
    /// 自定义枚举类型作为属性的类型转换器
    /// </summary>
    public class EnumTypeConverter<T> : System.ComponentModel.TypeConverter {

        protected Type m_EnumType;
        protected List<EnumPropertyAttribute> EnumPropertyAttributes;
        protected List<string> EnumItemPropertyDescriptionStrings;//枚举DescriptionAttribute描述
        protected List<object> EnumItems;
        protected object m_OldEnumItem;

        /// <summary>
        /// The lists follow GetMembers order. Index i in EnumPropertyAttributes,
        /// EnumItemPropertyDescriptionStrings and EnumItems always refers to the same member, and
        /// members without the attribute are left out of all three.
        /// </summary>
        public EnumTypeConverter() {
            m_EnumType = typeof(T);

            if (!m_EnumType.IsEnum) {
                throw new System.ArgumentException("T must be an enumerated type");
            }

            EnumPropertyAttributes = new List<EnumPropertyAttribute>();
            EnumItemPropertyDescriptionStrings = new List<string>();
            EnumItems = new List<object>();
            MemberInfo[] mi = m_EnumType.GetMembers();//获取枚举的成员信息
            // Runs before the scan. Like Filter, it executes inside the base constructor, so an
            // override sees only the derived class's field initializers, not its constructor body.
            SetFilter();
            foreach (MemberInfo memberInfo in mi) {
                if (memberInfo.MemberType == MemberTypes.Field) {
                    object[] at = memberInfo.GetCustomAttributes(false);//获取枚举可能的自定义属性
                    foreach (object a in at) {
                        if (a.GetType() == typeof(EnumPropertyAttribute)) {
                            var enumvalue = Enum.Parse(m_EnumType, memberInfo.Name);
                            Filter((EnumPropertyAttribute)a, enumvalue);
                            break;
                        }
                    }
                }
            }
        }

        protected virtual void SetFilter() {

        }


        /// <summary>
        /// The default keeps every attributed member. An override that skips the base call drops
        /// that member from all three lists together, keeping them aligned.
        /// </summary>
        protected virtual void Filter(EnumPropertyAttribute ao, object enumValue) {
            EnumPropertyAttributes.Add(ao);
            EnumItemPropertyDescriptionStrings.Add(ao.Description);
            EnumItems.Add(enumValue);
        }
        /// <summary>
        /// Same lookup as EnumPropertyAttribute.GetEnumPropertyAttributeDesc.
        /// </summary>
        public static string GetEnumPropertyAttributeDesc(Enum value) {
            var str = value.ToString();
            var field = value.GetType().GetField(str);

            var objs = (EnumPropertyAttribute[])field.GetCustomAttributes(typeof(EnumPropertyAttribute), false);
            if (objs != null && objs.Length > 0) {
                str = objs[0].Description;
            }
            else {
                str = value.ToString();
            }
            return str;
        }

        /// <summary>
        /// IndexOf compares boxed values, so value must be a boxed T. Other types, members left out
        /// by the constructor, and members flagged IsSliper all give the fixed text Invalid
        /// EnumValue.
        /// </summary>
        public string GetEnumPropertyDescriptionByEnumValue(object value) {
            if (value.GetType() == typeof(T)) {
                if (!typeof(T).IsEnum) {
                    throw new System.ArgumentException("T must be an enumerated type");
                }
                int index = EnumItems.IndexOf(value);
                if (index < 0 || EnumPropertyAttributes[index].IsSliper) {
                    return "Invalid EnumValue";
                }
                else {
                    return EnumItemPropertyDescriptionStrings[index];
                }
            }
            else {
                return "Invalid EnumValue";
            }
        }

        /// <summary>
        /// 将属性表格中可选择的枚举属性列表转成绑定控件需要的类型
        /// 该控件指的是：devexpress中的bandedgridview
        /// winfrom中的dataGridView等
        /// </summary>
        public List<KeyValuePair<Enum, string>> ToListForBind() {
            // Pairs keep the constructor's list order, so a bound list shows the same captions, in
            // the same order, as the property grid.
            var kvlist = new List<KeyValuePair<Enum, string>>();
            for (int i = 0; i < EnumItems.Count; i++) {
                kvlist.Add(new KeyValuePair<Enum, string>((Enum)EnumItems[i], EnumItemPropertyDescriptionStrings[i]));
            }
            return kvlist;
        }

        #region 属性表格中的编辑方式
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context) {
            return true;
        }
        /// <summary>
        /// The grid lists captions rather than enum values, and ConvertFrom turns the chosen
        /// caption back into its value.
        /// </summary>
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
            return new StandardValuesCollection(this.EnumItemPropertyDescriptionStrings);
        }
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) {
            // Exclusive limits the grid to the listed captions, with no free text.
            return true;
        }
        #endregion

        #region 属性表格中的编辑方式
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
            return true;
        }
        /// <summary>
        /// Captions must match exactly, and the first member with that caption wins when two share
        /// it. Unmatched strings and non-strings fall through to the base converter.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) {
            if (value.GetType() == typeof(string)) {
                var _ss = (string)value;
                //给字符串反向找自定义属性说明
                for (int i = 0; i < EnumItemPropertyDescriptionStrings.Count; i++) {
                    if (EnumItemPropertyDescriptionStrings[i] == _ss) {
                        return EnumItems[i];
                    }
                }
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
            return true;
        }
        /// <summary>
        /// Compares the value's name with the kept members and returns the matching caption. A
        /// member without a caption, or a null value whose exception is swallowed, falls through to
        /// the base conversion.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
            try {
                var _es = value.ToString();
                for (int i = 0; i < EnumItems.Count; i++) {
                    if (string.Compare(_es, EnumItems[i].ToString()) == 0) {
                        var es = EnumItemPropertyDescriptionStrings[i];
                        return es;
                    }
                }
            }
            catch (Exception) {
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
        #endregion
    }
}
