using System.Drawing;
using System.Runtime.InteropServices;
using Song.Public;

namespace Song.Model
{
	[ComVisible(true)]
	public class GuitarChord : BaseChord, IPageItem
	{
		/// <summary>
		/// Default size limits are 10x80 minimum and 800x800 maximum. Each instance can change them
		/// through the properties.
		/// </summary>
		private Size minSize = new Size(10, 80);
		private Size maxSize = new Size(800, 800);

		/// <summary>
		/// Initializes a new instance of the <see cref="GuitarChord"/> class.
		/// </summary>
		public GuitarChord() : base()
		{ }

		private GuitarChord(GuitarChord guitarChord) : base(guitarChord)
		{
			this.minSize = guitarChord.minSize;
			this.maxSize = guitarChord.maxSize;
			this.Rectangle = guitarChord.Rectangle;
		}

		/// <summary>
		/// The copy is made through the private constructor, which copies what the base
		/// constructor copies and the place and size limits on the page.
		/// </summary>
		public override object Clone()
		{
			return new GuitarChord(this);
		}

		public Size MinSize
		{
			get
			{
				return minSize;
			}

			set
			{
				minSize = value;
			}
		}

		public Size MaxSize
		{
			get
			{
				return maxSize;
			}

			set
			{
				maxSize = value;
			}
		}

		public Rectangle Rectangle
		{
			get;
			set;
		}
	}
}
