/*
 * Contract for controllers that handle a clear button click.
 */
using UnityEngine;

namespace InterfaceClass
{
    public interface IClearCtrl
    {
        void clearBtnClicked();
    }
}
