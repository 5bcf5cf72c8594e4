/*
 * Contract exposing a settable list of selected Unity GameObjects.
 */
using System.Collections.Generic;
using UnityEngine;

namespace InterfaceClass
{
    public interface ISelectedCtrl
    {
        List<GameObject> selectedItems { get; set; } 
    }
}
