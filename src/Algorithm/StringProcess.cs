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
        C15,
        C20,
        C25,
        C30,
        C35,
        C40,
        C45,
        C50,
        C55,
        C60,
        C65,
        C70,
        C75,
        C80,
        C10,
        UserDefine
    }

}
