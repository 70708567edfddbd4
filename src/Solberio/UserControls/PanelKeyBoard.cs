/*
 * Draws a one-octave piano keyboard of seven white and five black keys, upright or turned
 * sideways, and uses it to pick the current chord's note or bass note. Mouse moves and left clicks
 * only record a point and request a repaint, so OnPaint does all hit testing and applies a click
 * on the next paint. That paint writes the clicked key's note into CurChord, clears the pending
 * click, and raises OnSelectNote if the note differs from its value when the paint began. The Bass
 * flag chooses whether Note or Bass is read and written, and Pitch chooses sharp or flat names for
 * the black keys.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Song.Model;
using Song.Services;

namespace Solberio.UserControls
{


	internal class PanelKeyBoard : DoubleBufferPanel
	{
		#region class obj
		public delegate void SelectNote(object sender, eNote note);

		public enum eRotate : int
		{
			eNone = 0,
			eLeft = 1,
			eRight = 2,
		}
		#endregion


		#region var

		Song.Model.SymbolManager symbolManager = null;

		Song.Model.Chord curChord = null;
		bool bass = false;
		Point curCursorPoint = new Point(0, 0);
		/// <summary>
		/// Pending left-click position; it equals nullPoint when no click is waiting for the next
		/// paint.
		/// </summary>
		Point selectedPoint = new Point(-10, -10);
		Point nullPoint = new Point(-10,-10);
		Song.Model.eNotePitch pitch = Song.Model.eNotePitch.Sharp;
		eRotate rotate = eRotate.eNone;
		/// <summary>
		/// Bounds on the key area's width-to-height ratio; OnPaint shrinks and centres the area to
		/// stay between them.
		/// </summary>
		float minRatio = 2.0f;
		float maxRatio = 3.5f;
		#endregion
		#region prop
		public PanelKeyBoard()
		{

			symbolManager = Program.GetService<Song.Model.SymbolManager>();
		}
		public Song.Model.Chord CurChord
		{
			get { return curChord; }
			set
			{
				curChord = value;
				Invalidate();

			}
		}
		public Song.Model.eNotePitch Pitch
		{
			get { return pitch; }
			set
			{
				pitch = value;

				// Respells the chord's note, or its bass in bass mode, through FNote to the newly
				// chosen spelling.
				if (curChord != null)
				{
					if (bass)
					{
						curChord.Bass = pitch == eNotePitch.Sharp ? FNote.ToSharp(curChord.Bass) : FNote.ToFlat(curChord.Bass);
					}
					else
					{
						curChord.Note = pitch == eNotePitch.Sharp ? FNote.ToSharp(curChord.Note) : FNote.ToFlat(curChord.Note);
					}
				}
				this.Invalidate();
			}
		}

		[Browsable(true)]
		[DefaultValue(eRotate.eNone)]
		public eRotate Rotate
		{
			get
			{
				return rotate;
			}
			set
			{

				// Swaps width and height only when moving between upright and sideways; going from
				// left to right keeps the size.
				if ((value == eRotate.eNone && (rotate == eRotate.eLeft || rotate == eRotate.eRight))
					|| ((value == eRotate.eLeft || value == eRotate.eRight) && rotate == eRotate.eNone))
				{
					int width = this.Width;
					this.Width = this.Height;
					this.Height = width;
				}
				rotate = value;
				Invalidate();
			}
		}
		[Browsable(true)]
		[DefaultValue(false)]
		public bool Bass
		{
			get
			{
				return bass;
			}
			set
			{
				bass = value;
			}
		}

		public event SelectNote OnSelectNote;
		private void FireSelectNote(eNote note)
		{
			if (OnSelectNote != null)
			{
				OnSelectNote(this, note);
			}
			else
			{
				// A handler must be attached before any click changes the note; otherwise the
				// paint that applies the click throws here.
				throw new Exception("Set the selectNoteEvent");
			}
		}
		#endregion
		#region Func
		/// <summary>
		/// Uses strict comparisons, so a point exactly on an edge, such as the line between two
		/// adjacent white keys, lies in neither rectangle.
		/// </summary>
		private bool PointInRectangle(Rectangle rect, Point pt)
		{
			if (pt.X > rect.X && pt.X < (rect.X + (rect.Width)) && pt.Y > rect.Y && pt.Y < (rect.Y + (rect.Height)))
			{
				return true;
			}
			return false;
		}
		#endregion

		#region Events Overrides

		 protected override void OnPaint(PaintEventArgs e)
		{
			int border = 3;

			Rectangle rect0 = new Rectangle(border, border, this.Width - 2 * border, this.Height - 2 * border);

			// The note as it stood when the paint began, compared at the end to decide whether
			// OnSelectNote fires.
			eNote cursel = eNote.C;

			if (curChord != null)
				 cursel = bass ? curChord.Bass : curChord.Note;
			
			float ratio = (float)rect0.Width / rect0.Height;
			// Sideways, the keyboard's length runs along the height, so the ratio is held between the
			// inverse limits.
			bool sideways = rotate == eRotate.eLeft || rotate == eRotate.eRight;
			float max = sideways ? 1 / minRatio : maxRatio;
			float min = sideways ? 1 / maxRatio : minRatio;

			// Example: a 706 by 106 control gives a 700 by 100 area with ratio 7, above 3.5, so
			// the width becomes 350 and X becomes 178; white keys are then 50 wide, black keys 33
			// wide and 65 tall.
			if (ratio > max)
			{
				rect0.Width = (int)(rect0.Height * max);
				rect0.X = (this.Width - rect0.Width) / 2;
			}
			else if (ratio < min)
			{
				rect0.Height = (int)(rect0.Width / min);
				rect0.Y = (this.Height - rect0.Height) / 2;
			}

			int rectx = rect0.X;
			int recty = rect0.Y;
			int wWidth = rect0.Width / 7;
			int wHeight = rect0.Height;
			int bWidth = 2 * wWidth / 3;
			int bHeight = wHeight * 13 / 20;

			
			base.OnPaint(e);

			Font font;
			if (rotate == eRotate.eLeft || rotate == eRotate.eRight)
			{
				wWidth = rect0.Height / 7;
				wHeight = rect0.Width;
				bWidth = 2 * wWidth / 3;
				bHeight = wHeight * 13 / 20;
				if (rotate == eRotate.eLeft)
				{
					// Turned left, C starts at the bottom and later keys step upward; turned
					// right, they start at the top and step downward.
					recty = rect0.Y + rect0.Height - wWidth;
				}
				
					// Font size is a quarter of a white key's width; below 4 pixels that is zero,
					// which is not a valid font size, so no font is passed.
					if (wWidth / 4 == 0)
						font = null;
					else
						font = new Font("Arial", wWidth / 4);
			}else{
				
				if (wWidth / 4 != 0)
					font = new Font("Arial", wWidth / 4);
				else font = null;
			}

			eNote[] firstgroup = new eNote[] { eNote.C,eNote.D,eNote.E,eNote.F,eNote.G,eNote.A,eNote.B};
			KeyNote[] WhiteKeyNotes = new KeyNote[7];
			for (int i = 0; i < 7; i++)
			{    
				bool selected = (curChord != null && (bass ? curChord.Bass == firstgroup[i] : curChord.Note == firstgroup[i]));
				if (rotate == eRotate.eNone)
				{
					Rectangle rect = new Rectangle(rectx, recty, wWidth, wHeight);
					// With a pending click the hit test replaces the chord-based selection for
					// every key, so a click outside all keys selects none of them.
					if (selectedPoint != nullPoint)
					{
						selected = PointInRectangle(rect, selectedPoint);
					}
					WhiteKeyNotes[i] = new KeyNote(KeyNote.eKeyKind.White, firstgroup[i], symbolManager, rect, PointInRectangle(rect, curCursorPoint), selected, rotate);
					rectx += wWidth;
				}
				else if (rotate == eRotate.eLeft)
				{
					Rectangle rect = new Rectangle(rectx, recty, wHeight, wWidth);
					if (selectedPoint != nullPoint)
					{
						selected = PointInRectangle(rect, selectedPoint);
					}
					WhiteKeyNotes[i] = new KeyNote(KeyNote.eKeyKind.White, firstgroup[i], symbolManager, rect, PointInRectangle(rect, curCursorPoint), selected, rotate);
					recty -= wWidth;
				}
				else if (rotate == eRotate.eRight)
				{
					Rectangle rect = new Rectangle(rectx, recty, wHeight, wWidth);
					if (selectedPoint != nullPoint)
					{
						selected = PointInRectangle(rect, selectedPoint);
					}
					WhiteKeyNotes[i] = new KeyNote(KeyNote.eKeyKind.White, firstgroup[i], symbolManager, rect, PointInRectangle(rect, curCursorPoint), selected, rotate);
					recty += wWidth;
				}
				// A click on a black key also lands inside a white key, but the black-key loop
				// below writes later, so the black note wins.
				if (curChord != null)
				{
					if (selected != false && !this.bass)
					{
						curChord.Note = firstgroup[i];
					}
					else if(curChord != null)
					{
						if (selected)
						{
							if (bass)
							{
								curChord.Bass = firstgroup[i];
							}
						}
					}
				}
			}

			if (rotate == eRotate.eLeft)
			{
				recty = rect0.Height - wWidth;
			}
			else if (rotate == eRotate.eRight)
			{	
				rectx = rect0.X + rect0.Width - bHeight;
			}

			eNote[] secondgroup;
			if (pitch == eNotePitch.Sharp)
			{
				secondgroup = new eNote[] {eNote.Cd, eNote.Dd, eNote.Fd, eNote.Gd, eNote.Ad };
			}
			else
			{
				secondgroup = new eNote[] { eNote.Db, eNote.Eb, eNote.Gb, eNote.Ab, eNote.Bb};
			}

			KeyNote[] bKeyNotes = new KeyNote[5];
			for (int i = 0; i < 5; i++)
			{ 
				// Turned right, the black keys keep the start set above, along the right edge.
				if (rotate != eRotate.eRight)
					rectx = rect0.X;
				recty = rect0.Y;
				bool selected = (curChord != null && (bass ? curChord.Bass == secondgroup[i] : curChord.Note == secondgroup[i]));
				// From the third black key on, adds one extra white-key width to skip the gap
				// between E and F.
				int iCount = (i > 1) ? 2 : 1;

				if (rotate == eRotate.eNone)
				{
					// Centres the key on a white-key boundary: with white keys 50 wide and black
					// keys 33 wide, F sharp at i 2 starts 50 times 4 minus 16, or 184, around the
					// F-G line at 200.
					rectx += (wWidth * (i + iCount) - bWidth / 2);

					Rectangle rect = new Rectangle(rectx, recty, bWidth, bHeight);
					if (selectedPoint != nullPoint)
					{
						selected = PointInRectangle(rect, selectedPoint);
					}
					bKeyNotes[i] = new KeyNote(KeyNote.eKeyKind.Black, secondgroup[i], symbolManager, rect, PointInRectangle(rect, curCursorPoint), selected, rotate);
					
				}
				else if (rotate == eRotate.eLeft)
				{
					recty += (rect0.Height - wWidth * (i + iCount) - bWidth / 2);

					Rectangle rect = new Rectangle(rectx, recty, bHeight, bWidth);
					if (selectedPoint != nullPoint)
					{
						selected = PointInRectangle(rect, selectedPoint);
					}
					bKeyNotes[i] = new KeyNote(KeyNote.eKeyKind.Black, secondgroup[i], symbolManager, rect, PointInRectangle(rect, curCursorPoint), selected, rotate);
				}
				else if (rotate == eRotate.eRight)
				{
					recty += (wWidth * (i + iCount) - bWidth / 2);

					Rectangle rect = new Rectangle(rectx, recty, bHeight, bWidth);
					if (selectedPoint != nullPoint)
					{
						selected = PointInRectangle(rect, selectedPoint);
					}
					bKeyNotes[i] = new KeyNote(KeyNote.eKeyKind.Black, secondgroup[i], symbolManager, rect, PointInRectangle(rect, curCursorPoint), selected, rotate);
				}

				if (curChord != null)
				{
					if (selected != false && !this.bass)
					{
						curChord.Note = secondgroup[i];
					}
					else if (curChord != null)
					{
						if (selected)
						{
							if (bass)
							{
								curChord.Bass = secondgroup[i];
							}
						}
					}
				}
			}

			for (int i = 0; i < 5; i++)
			{
				// Black keys overlap white ones, so a hovered or selected black key clears hover
				// and selection on every white key.
				if (bKeyNotes[i].MouseOver)
				{
					for (int j = 0; j < 7; j++)
					{
						WhiteKeyNotes[j].MouseOver = false;
					}
				}
				if (bKeyNotes[i].Selected)
				{
					for (int j = 0; j < 7; j++)
					{
						WhiteKeyNotes[j].Selected = false;
					}
				}
			}

			// Draw order matters: plain white keys first, a hovered white key over them, then
			// black keys on top of both.
			for (int i = 0; i < 7; i++)
			{
				if (WhiteKeyNotes[i].MouseOver == false)
				{
					WhiteKeyNotes[i].Font = font;
					WhiteKeyNotes[i].Draw(e.Graphics);
				}
			}

			for (int i = 0; i < 7; i++)
			{
				if (WhiteKeyNotes[i].MouseOver)
				{
					WhiteKeyNotes[i].Font = font;
					WhiteKeyNotes[i].Draw(e.Graphics);
				}
			}

			for (int i = 0; i < 5; i++)
			{
				bKeyNotes[i].Font = font;
				bKeyNotes[i].Draw(e.Graphics);
			}
			if (font != null)
				font.Dispose();

			// Clears the pending click so later paints take the selection from the chord again.
			selectedPoint = nullPoint;

			if (curChord != null)
			{
				// Fires only when this paint changed the note, so hover repaints raise nothing.
				if ((bass && cursel != curChord.Bass) || (!bass && cursel != curChord.Note))
				{
					FireSelectNote(bass ? curChord.Bass : curChord.Note);
				}
			}
        }

		protected override void OnMouseMove(MouseEventArgs e)
		{
			 
			 base.OnMouseMove(e);
			 curCursorPoint.X = e.X;
			 curCursorPoint.Y = e.Y;
			 this.Invalidate();
		}
		protected override void OnMouseDown(MouseEventArgs e)
		{
			 base.OnMouseDown(e);
			 if (e.Button == MouseButtons.Left)
			 {
				 // Only recorded here; the hit test and chord update happen in the next OnPaint.
				 selectedPoint.X = e.X;
				 selectedPoint.Y = e.Y;
				 this.Invalidate();
			 }
		}
		#endregion

	}
}
