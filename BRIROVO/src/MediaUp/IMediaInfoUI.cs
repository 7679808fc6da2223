/*
 * Callbacks through which a media UI refreshes upload status, progress and message.
 */
namespace MediaUp
{
    public interface IMediaInfoUI
    {
        void Upstatuschange();
        void UpProgresschange();
        void Upmsgchange();
    }
}
