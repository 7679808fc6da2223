/*
 * SortbyZongFen is an alias of zf, and ScoreCountType chooses between sum and average.
 */
using Common;
namespace BRIROVO
{
    public enum PHBSortKey
    {
        zf,
        dxid,
        SortbyZongFen = zf
    };
    public enum ScoreCountType
    {
        sum,
        average
    }
}
