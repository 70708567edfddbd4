/*
 * Lets the user edit the current chord that the song UI manager holds. The root and bass keyboards
 * set its Note and Bass, the symbol tree sets its Symbol, and the sharp/flat toggles choose how
 * each keyboard spells notes. Each edit refreshes the preview panel and raises OnChordChanged.
 * Clicks on the tree or keyboards raise OnModeChanged with that control's Tag. Favorite symbol IDs
 * are kept in settings under "Chords/Favorite" and shown as copies under a "Favorites" node at the
 * top of the tree.
 */
using System;
using System.Collections.Specialized;
using System.Windows.Forms;
using Song.Model;

namespace Solberio.UserControls
{
	public partial class ChordInputControl : UserControl
	{
		public delegate void ChordChanged(object sender);
		public delegate void ModeChanged(object sender, string mode);
		public event ModeChanged OnModeChanged;
		private readonly SongUiManager songManager;
		private readonly SymbolManager symbolManager;
		private readonly SongDatabase.Services.SettingsManager settings;
		/// <summary>
		/// The node under the mouse, set on every MouseMove; the two favorite menu handlers act on
		/// this node rather than on the selected one, and do nothing while it is null.
		/// </summary>
		private TreeNode theCurrentNode;
		/// <summary>
		/// First root node of the tree, holding copies of favorite symbols keyed by symbol ID.
		/// </summary>
		private TreeNode favNode;

		public ChordInputControl()
		{
			this.songManager = Program.GetService<SongUiManager>();
			this.symbolManager = Program.GetService<SymbolManager>();
			this.settings = Program.GetService<SongDatabase.Services.SettingsManager>();
			InitializeComponent();
			// Runs after InitializeComponent because it needs the child controls to exist.
			SetMouseEvents(Controls);
		}

		private void FireModeChanged(string mode)
		{
			if (OnModeChanged != null)
				OnModeChanged(this, mode);
		}

		public event ChordChanged OnChordChanged;
		private void FireChordChanged()
		{
			if (OnChordChanged != null)
				OnChordChanged(this);
		}

		public void Initialize()
		{
			FillListSymbols();
			UpdateAccordLabel();
			UpdateSelectedAccord();
		}

		/// <summary>
		/// Read fresh from the song manager on each use, so edits go to whatever chord it currently
		/// holds; this can be null.
		/// </summary>
		private Chord CurChord { get { return songManager.CurAccord; } }

		private void SetMouseEvents(Control.ControlCollection controls)
		{
			foreach (Control cnt in controls)
			{
				if (cnt.Controls.Count > 0)
					SetMouseEvents(cnt.Controls);

				// Re-raising each nested control's MouseLeave as this control's own lets listeners
				// see the pointer leaving any child.
				cnt.MouseLeave += cnt_MouseLeave;
			}
		}

		void cnt_MouseLeave(object sender, EventArgs e)
		{
			OnMouseLeave(e);
		}

		private void FillListSymbols()
		{
			StringCollection favorites = settings.GetStringCollection("Chords/Favorite");

			favNode = treeSymbols.Nodes.Add("Favorites");

			// Each non-empty list becomes one category node named by its first symbol's
			// ComplexityCategory; category nodes get no key, only text.
			foreach (var list in symbolManager.GetAllSymbolsForUI(false))
			{
				if (list.Count > 0)
				{
					TreeNode node = treeSymbols.Nodes.Add(list[0].ComplexityCategory);
					foreach (ChordSymbol s in list)
					{
						node.Nodes.Add(s.ID, s.NameForUI);
						node.Nodes[s.ID].ContextMenuStrip = menuStripAddToFavorite;

						if (favorites.Contains(s.ID))
						{
							favNode.Nodes.Add(s.ID, s.NameForUI);
							favNode.Nodes[s.ID].ContextMenuStrip = menuStripRemoveFromFavorite;
						}
					}
				}
			}

			// Index 0 is the Favorites node, so only favorites start expanded.
			if (treeSymbols.Nodes.Count > 0)
				treeSymbols.Nodes[0].ExpandAll();
		}

		private void menuItemRemoveFromFavorite_Click(object sender, EventArgs e)
		{
			if (theCurrentNode == null)
				return;

			string key = "Chords/Favorite";

			if (settings.RemoveFromStringCollection(key, theCurrentNode.Name))
			{
				settings.Save();
				favNode.Nodes.Remove(theCurrentNode);
				theCurrentNode = null;
			}
		}

		private void menuItemAddToFavorites_Click(object sender, EventArgs e)
		{
			if (theCurrentNode == null)
				return;

			StringCollection favorites = settings.GetStringCollection("Chords/Favorite");

			string key = "Chords/Favorite/fav_";

			// Picks the first free numbered key: with fav_1 and fav_2 set, the probe stops at 3
			// and writes fav_3.
			if (favorites == null)
				key += "0";
			else
			{
				int i = 1;
				while (!string.IsNullOrEmpty(settings.Get(key + i, string.Empty, false)))
					++i;

				key += i;
			}

			// Skips a symbol already in the favorites collection, so no duplicate node is added.
			if (favorites == null || !favorites.Contains(theCurrentNode.Name))
			{
				settings.SetString(key, theCurrentNode.Name);

				settings.Save();

				favNode.Nodes.Add(theCurrentNode.Name, theCurrentNode.Text);
				favNode.Nodes[theCurrentNode.Name].ContextMenuStrip = menuStripRemoveFromFavorite;

				treeSymbols.Invalidate();
			}
		}

		public void UpdateAccordLabel()
		{
			pnlChordPreview.ShowChord(CurChord, symbolManager);
		}

		public void UpdateSelectedAccord()
		{
			if (CurChord == null)
				return;

			pnlKeyboardRoot.CurChord = CurChord;
			pnlKeyboardBass.CurChord = CurChord;

			// Searches every level by key; the match can be the copy under Favorites.
			TreeNode[] tn = treeSymbols.Nodes.Find(CurChord.Symbol, true);

			if (tn.Length > 0)
				treeSymbols.SelectedNode = tn[0];

		}

		private void treeSymbols_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			if (CurChord == null)
				return;

			// Category nodes have an empty Name, so only symbol leaves change the chord.
			if (e.Node.Name != "")
			{
				CurChord.Symbol = e.Node.Name;
				UpdateSelectedAccord();
				UpdateAccordLabel();
			}
		}

		private void treeSymbols_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// Also reached when UpdateSelectedAccord sets SelectedNode to a different node, so
			// that programmatic selection changes the symbol and raises OnChordChanged too.
			if (!string.IsNullOrEmpty(e.Node.Name) && CurChord != null)
			{
				CurChord.Symbol = e.Node.Name;
				UpdateAccordLabel();
				FireChordChanged();
			}
		}

		private void lblRoot_Click(object sender, EventArgs e)
		{

		}

		private void pictureBoxRoot_Click(object sender, EventArgs e)
		{

		}

		private void PnlKeyBoardRoot_OnSelectNote(object sender, eNote note)
		{
			// Picking a root also resets the bass to the same note; CurChord is not checked for
			// null here.
			CurChord.Note = note;
			CurChord.Bass = note;
			pnlKeyboardBass.CurChord = CurChord;
			UpdateAccordLabel();
			FireChordChanged();
		}

		private void PnlKeyBoardBass_OnSelectNote(object sender, eNote accord)
		{
			CurChord.Bass = accord;
			UpdateAccordLabel();
			FireChordChanged();
		}

		private void treeSymbols_MouseMove(object sender, MouseEventArgs e)
		{
			theCurrentNode = treeSymbols.GetNodeAt(e.X, e.Y);

			if (theCurrentNode == null)
			{
				treeSymbols.Cursor = Cursors.Default;
				treeSymbols.HotTracking = false;
				return;
			}

			// Only leaves, which are symbols, get the hand cursor and hot tracking.
			if (theCurrentNode.Nodes.Count == 0)
			{
				treeSymbols.Cursor = Cursors.Hand;
				treeSymbols.HotTracking = true;
			}
			else
			{
				treeSymbols.Cursor = Cursors.Default;
				treeSymbols.HotTracking = false;
			}
		}

		private void OnInsertModeChanged(object sender, EventArgs e)
		{
			// The tree and both keyboards carry the Tag "Chords", which becomes the mode string.
			FireModeChanged(((Control)sender).Tag.ToString());
		}

		internal void Redraw()
		{
			UpdateAccordLabel();
			pnlKeyboardRoot.Invalidate();
			pnlKeyboardBass.Invalidate();
		}

		private void pnlRootSharp_Click(object sender, EventArgs e)
		{
			pnlRootSharp.Selected = true;
			pnlRootFlat.Selected = false;
			pnlKeyboardRoot.Pitch = eNotePitch.Sharp;

			// Root spelling also switches the bass spelling; the bass handler refreshes and fires
			// too, so OnChordChanged is raised twice.
			pnlBassSharp_Click(null, null);

			UpdateAccordLabel();
			FireChordChanged();
		}

		private void pnlRootFlat_Click(object sender, EventArgs e)
		{
			pnlRootSharp.Selected = false;
			pnlRootFlat.Selected = true;
			pnlKeyboardRoot.Pitch = eNotePitch.Flat;

			pnlBassFlat_Click(null, null);

			UpdateAccordLabel();
			FireChordChanged();
		}

		private void pnlBassSharp_Click(object sender, EventArgs e)
		{
			pnlBassSharp.Selected = true;
			pnlBassFlat.Selected = false;
			pnlKeyboardBass.Pitch = eNotePitch.Sharp;

			UpdateAccordLabel();
			FireChordChanged();
		}

		private void pnlBassFlat_Click(object sender, EventArgs e)
		{
			pnlBassSharp.Selected = false;
			pnlBassFlat.Selected = true;
			pnlKeyboardBass.Pitch = eNotePitch.Flat;

			UpdateAccordLabel();
			FireChordChanged();
		}
	}
}
