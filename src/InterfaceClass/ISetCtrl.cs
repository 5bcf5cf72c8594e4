/*
 * Declares ISetCtrl, an interface with no members.
 */
namespace InterfaceClass
{
    public interface ISetCtrl
    {
    }
}
