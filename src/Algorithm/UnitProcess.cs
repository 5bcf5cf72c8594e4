/*
 * Declares mass and length unit enums, each numbered from zero.
 */
using UnityEngine;

namespace Algorithm
{
    public enum MassUnit {
        g=0,
        kg,
        t,
        lb,
        lt,
        st
    }
    public enum LengthUnit {
        mm=0,
        cm,
        dm,
        m,
        inch,
        ft
    }

}
