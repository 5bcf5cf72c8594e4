/*
 * Contract for controllers holding a SceneMode and handling an extend button.
 */
using UnityEngine;

namespace InterfaceClass
{
    public interface IExtendCtrl
    {
        SceneMode mode { get; set; }
        void extendBtnClicked();
    }
}
