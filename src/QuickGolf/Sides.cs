/*
 * Which edge Tools.FindEdgeMeshs picks: leftmost or rightmost, ties going to the topmost.
 */
namespace QuickGolf
{
    public enum Sides
    {
        LeftTop,
        RightTop
    }
}
