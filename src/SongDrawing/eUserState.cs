namespace SongDrawing
{
    /// <summary>
    /// What the mouse does with an item placed on the page; MainForm picks the cursor from it.
    /// Horizontal is a top or bottom edge (resized up and down), Vertical a left or right edge,
    /// Diagonial the top-left or bottom-right corner, BackDiagonial the other two corners.
    /// </summary>
    public enum eUserState
    {
        None,
        Hover,
        Drag,
        HoverResizingDiagonial,
        HoverResizingBackDiagonial,
        HoverResizingHorizontal,
        HoverResizingVertical
    }
}
