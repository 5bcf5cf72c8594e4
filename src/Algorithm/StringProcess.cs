/*
 * Declares enums for earthquake types, steel bar types and concrete types; nothing here processes
 * strings.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Algorithm
{
    public enum EarthquakeType {
        One = 0,
        Two,
        Three,
        Four,
        None
    }


    public enum SteelBarType
    {
        HPB300 = 0,
        HRB335,
        HRB400,
        HRB500,
        UserDefine
    }

    public enum ConcreteType
    {
        C15 = 15,
        C20 = 20,
        C25 = 25,
        C30 = 30,
        C35 = 35,
        C40 = 40,
        C45 = 45,
        C50 = 50,
        C55 = 55,
        C60 = 60,
        C65 = 65,
        C70 = 70,
        C75 = 75,
        C80 = 80,
        C10 = 10,
        /// <summary>
        /// C10 is listed last with value 10, so UserDefine takes 11, not 81.
        /// </summary>
        UserDefine
    }

}
