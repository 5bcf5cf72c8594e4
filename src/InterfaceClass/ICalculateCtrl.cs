using UnityEngine;

namespace InterfaceClass
{
    public interface ICalculateCtrl
    {
        /// <summary>
        /// 设定计算的输入要素
        /// </summary>
        void setInstructElements();
        /// <summary>
        /// 执行计算文件的按钮
        /// </summary>
        void calculateBtnClicked();
    }
}
