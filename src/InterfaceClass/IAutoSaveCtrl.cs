/*
 * Contract for controllers that automatically save and load a file in the format named by typeStr,
 * or create a new one.
 */
using UnityEngine;

namespace InterfaceClass
{
    public interface IAutoSaveCtrl
    {

        /// <summary>
        /// 该想要保存的文件格式
        /// </summary>
        string typeStr { get; set; }
        /// <summary>
        /// 自动保存文件是否存在
        /// </summary>
        bool isAutoFileExist { get;  }
        void autoSaveFile();
        void autoLoadFile();
        void createNewFile();
    }
}
