/*
 * Platform hook that shows a short message to the user.
 */
namespace ZentaRen.Tools
{
    public interface IToast
    {
        void Show(string message);
    }
}
