/*
 * Shared enumerations and code values. The error type and check item enums carry display names
 * through EnumExtention.NameAttribute, which GetName returns when results are written out. The
 * string constants include the cover type code that CheckBook compares with a value read from the
 * area sheet. ConvertOptionSizeType turns text into an OptionSizeTypes member, falling back to
 * None.
 */
using System;

namespace ObriTix.Common
{
    public class Constants
    {
        public enum ErrorTypes
        {
            [EnumExtention.NameAttribute("なし")]
            None,
            [EnumExtention.NameAttribute("ワーニング")]
            Worning,
            [EnumExtention.NameAttribute("エラー")]
            Error,
            [EnumExtention.NameAttribute("システムエラー")]
            SystemError
        }
        public enum CheckItems
        {
            [EnumExtention.NameAttribute("なし")]
            None,
            [EnumExtention.NameAttribute("強制終了")]
            ForcedTermination,
            [EnumExtention.NameAttribute("対象チェック")]
            Target,
            [EnumExtention.NameAttribute("シート存在チェック")]
            SheetExist,
            [EnumExtention.NameAttribute("半角数字チェック")]
            IsDigit,
            [EnumExtention.NameAttribute("半角英数字チェック")]
            IsAlphaAndDigit,
            [EnumExtention.NameAttribute("文字列長チェック")]
            Length,
            [EnumExtention.NameAttribute("定数チェック")]
            Constant,
            [EnumExtention.NameAttribute("関連チェック")]
            CrossCheck,
            [EnumExtention.NameAttribute("存在チェック")]
            Exists,
            [EnumExtention.NameAttribute("連番チェック")]
            Serial,
            [EnumExtention.NameAttribute("未入力チェック")]
            NoInput,
            [EnumExtention.NameAttribute("重複チェック")]
            Duplicate,
            [EnumExtention.NameAttribute("計算式チェック")]
            Formula,
        }

        /// <summary>
        /// None is -1, below the structure values 0 to 2.
        /// </summary>
        public enum StructTypes
        {
            [EnumExtention.NameAttribute("なし")]
            None = -1,
            [EnumExtention.NameAttribute("構成Type")]
            Normal = 0,
            [EnumExtention.NameAttribute("構成TypeWH1")]
            Wh1 = 1,
            [EnumExtention.NameAttribute("構成TypeWH2")]
            Wh2 = 2
        }

        /// <summary>
        /// These members have no NameAttribute, so GetName on them returns the member name itself,
        /// e.g. "Ph".
        /// </summary>
        public enum OptionSizeTypes
        {
            None,
            w1,
            h1,
            w2,
            h2,
            Ph
        }

        public const string CALC_SUBJECT_NEW = "1";
        public const string CALC_SUBJECT_COVER = "2";
        public const string CALC_SUBJECT_DOUBLE = "3";
        public const string CALC_SUBJECT_DOUBLE_INNER_WINDOW = "4";
        /// <summary>
        /// CheckBook requires the specific frame sheet when the area sheet's cover type equals this
        /// code.
        /// </summary>
        public const string CALC_SUBJECT_SPECIFIC = "5";

        public const string BUILDING_METHOD_WOODEN_HOUSE = "1";
        public const string BUILDING_METHOD_NON_WOODEN_HOUSE = "2";

        public const string SECRET_OFF = "t";
        public const string SECRET_ON = "c";

        /// <summary>
        /// Null or empty gives None without parsing. Otherwise the value is parsed case-sensitively
        /// by member name, so "Ph" gives Ph while "ph" fails and becomes None. Numeric text is also
        /// accepted by Enum.TryParse, so "3" gives w2.
        /// </summary>
        public static OptionSizeTypes ConvertOptionSizeType(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return OptionSizeTypes.None;
            }

            if (!Enum.TryParse(value, out OptionSizeTypes type))
            {
                type = OptionSizeTypes.None;
            }
            return type;
        }
    }
}
