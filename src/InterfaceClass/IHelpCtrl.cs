/*
 * Declares IHelpCtrl, an interface with no members.
 */
namespace InterfaceClass
{
    public interface IHelpCtrl
    {
    }
}
