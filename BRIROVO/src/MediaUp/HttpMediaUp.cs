/*
 * Declares an upload progress callback that returns bool, a list item button callback, and the
 * upload states from Nothing to Over.
 */
namespace MediaUp
{
    public delegate bool HttpUpTimuMediaProgressHander(HttpUpTimuMedia sender,long sendcount,long totalcount);
    public delegate void MediaListViewItemOptButtonClick(MediaListViewItem listviewitem);
    public enum UpMediaStatus {
        Nothing=0,
        Wait = 1,
        Uping = 2,
        Over = 3
    };
}
