/*
 * Contract to save and load by file name, exposing two string properties.
 */
namespace InterfaceClass
{
    public interface ISaveCtrl
    {
        string typeStr{get;set;}
        string spriteStr { get; set; }
        void saveFile(string fileName);
        void loadFile(string fileName);
    }
}
