/*
 * Defines two enums: four image styles and three scene modes.
 */
using System.Xml.Serialization;

namespace InterfaceClass
{
    public enum ImageSyle
    {
        GameImage1,
        GameImage2,
        GameImage3,
        HelpImage
    }

    /// <summary>
    /// Members take implicit values 0, 1 and 2.
    /// </summary>
    public enum SceneMode
    {
        InputData,
        SmallResultOutput,
        BigResultOutput
    }
}
