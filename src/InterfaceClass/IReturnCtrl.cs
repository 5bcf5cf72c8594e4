/*
 * Contract for a handler that reacts when a return button is clicked.
 */
namespace InterfaceClass
{
    public interface IReturnCtrl
    {
        void returnBtnClicked();
    }
}
