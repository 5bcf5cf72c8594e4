/*
 * Holds application-wide settings as static members. Plain fields hold animation timing, file name
 * and zoom sensitivity. The flags and Decimal are properties whose setters persist to PlayerPrefs:
 * bools as bool.ToString() text ("True"/"False"), and Decimal as an int forwarded to
 * MathTools.Decimal. loadPlayPrefs restores them at start-up by writing the backing storage
 * directly, so loading never writes back. isAutoSave and isShowPageNumber report false unless
 * isSeniorAccount is true, and the unit strings are empty while isShowUnit is false.
 */
using Algorithm;
using UnityEngine;

namespace InterfaceClass
{
    public static class SettingParas
    {
        /// <summary>
        /// 官方主页网址
        /// </summary>
        public static string officialUrl = "http://www.official-page.example/home";
        /// <summary>
        /// 动画时间间隔
        /// </summary>
        public static float delayInterval = 0;
        /// <summary>
        /// 动画运动时长
        /// </summary>
        public static float duration = 0.5f;
        /// <summary>
        /// 解释器教学的视角淡化时间 
        /// </summary>
        public static float fadeTime = 20.0f;
        /// <summary>
        /// 文件存储的名字 
        /// </summary>
        public static string fileName = string.Empty;
        /// <summary>
        /// 鼠标滚动灵敏度
        /// </summary>
        public static float zoomSensitivity = 200f;

        /// <summary>
        /// Units are shown by default; the other flags start false until loadPlayPrefs finds a
        /// stored value.
        /// </summary>
        private static bool m_isShowUnit = true;

        private static bool m_isSeniorAccount;
        private static bool m_isAutoSave;
        private static bool m_isShowPageNumber;
        public static bool isSeniorAccount 
        { 
            get => m_isSeniorAccount;
            set
            {
                m_isSeniorAccount = value;
                // value.ToString() stores "True" or "False", the exact text loadPlayPrefs compares
                // against.
                PlayerPrefs.SetString("isSeniorAccount", value.ToString());
            }
        }
        public static bool isAutoSave
        {
            get
            {
                // Gated by the account flag: a stored true still reads as false for a non-senior
                // account.
                if (!isSeniorAccount) return false;
                return m_isAutoSave;
            }
            set
            {
                // The choice is kept and persisted even for a non-senior account and takes effect
                // once isSeniorAccount becomes true.
                m_isAutoSave = value;
                PlayerPrefs.SetString("isAutoSave", value.ToString());
            }
        }
        public static bool isShowUnit
        {
            get => m_isShowUnit;
            set
            {
                m_isShowUnit = value;
                PlayerPrefs.SetString("isShowUnit", value.ToString());
            }
        }
        /// <summary>
        /// 保留的系数
        /// </summary>
        public static int Decimal
        {
            // There is no local field; MathTools.Decimal is the storage, so a change made directly
            // there shows here but is not saved to PlayerPrefs.
            get => MathTools.Decimal;
            set
            {
                MathTools.Decimal = value;
                PlayerPrefs.SetInt("Decimal", value);
            }
        }
        /// <summary>
        /// 面板1-显示页码
        /// </summary>
        public static bool isShowPageNumber
        {
            get
            {
                // Same gating as isAutoSave: false whenever isSeniorAccount is false.
                if (!isSeniorAccount) return false;
                return m_isShowPageNumber;
            }
            set
            {
                m_isShowPageNumber = value;
                PlayerPrefs.SetString("isShowPageNumber", value.ToString());
            }
        }
        /// <summary>
        /// 加载设置参数
        /// </summary>
        public static void loadPlayPrefs()
        {
            // Missing keys keep the current defaults. Any stored string other than exactly "True"
            // loads as false.
            if (PlayerPrefs.HasKey("isSeniorAccount"))
            {
                if (PlayerPrefs.GetString("isSeniorAccount") == "True")
                {
                    m_isSeniorAccount = true;
                }
                else
                {
                    m_isSeniorAccount = false;
                }
            }
            if (PlayerPrefs.HasKey("isAutoSave"))
            {
                if (PlayerPrefs.GetString("isAutoSave") == "True")
                {
                    m_isAutoSave = true;
                }
                else
                {
                    m_isAutoSave = false;
                }
            }
            if (PlayerPrefs.HasKey("isShowPageNumber"))
            {
                if (PlayerPrefs.GetString("isShowPageNumber") == "True")
                {
                    m_isShowPageNumber = true;
                }
                else
                {
                    m_isShowPageNumber = false;
                }
            }
            if (PlayerPrefs.HasKey("isShowUnit"))
            {
                if (PlayerPrefs.GetString("isShowUnit") == "True")
                {
                    m_isShowUnit = true;
                }
                else
                {
                    m_isShowUnit = false;
                }
            }
            if(PlayerPrefs.HasKey("Decimal"))
            {
                // Goes straight to MathTools.Decimal, skipping the Decimal setter so nothing is
                // re-saved.
                MathTools.Decimal = PlayerPrefs.GetInt("Decimal");
            }
        }
        /// <summary>
        /// 尺寸单位
        /// </summary>
        public static string sizeUnitStr
        {
            get
            {
                // With isShowUnit false, callers get an empty string and can append it
                // unconditionally.
                if (isShowUnit)
                    return UnitTools.SectionSizeUnit.ToString();
                return string.Empty;
            }
        }
        /// <summary>
        /// 截面性能单位
        /// </summary>
        public static string propertyUnitStr
        {
            get
            {
                if (isShowUnit)
                    return UnitTools.SectionPropertyUnit.ToString();
                return string.Empty;
            }
        }
    }   
}
