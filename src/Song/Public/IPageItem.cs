using System.Drawing;

namespace Song.Public
{
    /// <summary>An item placed freely on the page (a guitar chord box).</summary>
    public interface IPageItem
    {
        Rectangle Rectangle { get; set; }
        Size MinSize { get; set; }
        Size MaxSize { get; set; }
    }

    /// <summary>An item that spans lyric lines.</summary>
    public interface ILineItem
    {
    }

    /// <summary>An item placed at a lyric character.</summary>
    public interface ICharacterItem
    {
    }
}
