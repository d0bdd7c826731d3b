/*
 * Platform hook that opens a WhatsApp chat with a given number.
 */
namespace ZentaRen.Tools
{
    public interface IWhatsApp
    {
        void OpenChat(string numero);
    }
}
