/*
 * Delegate types for panel painting, moving a form to a point, and page-down and page-up events.
 */
namespace JSPr.newpanel
{
    public delegate void MyPaint();
    public delegate void OnFromMove(int x, int y);
    public delegate void OnPageDown();
    public delegate void OnPageUp();
}
