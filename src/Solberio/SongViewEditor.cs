/*
 * Turns mouse events on a song drawing panel into edits of the current song's chords and
 * multi-line symbols, and paints the song with a hover preview. DrawPanel lays the pages out and
 * stores the page layout, line height and chord hit rectangles. MouseMove reads those to move the
 * cursor chord or pick a line range, switching between chord and multi-symbol mode as the pointer
 * goes. Button presses and releases then add chords directly or open context menus. Each menu item
 * handler edits SongData, takes a snapshot and, apart from the multiplier and used-chord items,
 * ends in popUpMenu_Cancel, which drops the selection. Guitar chords of the song are wrapped in
 * MovingContainers that get every mouse move and are painted over the pages.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Solberio.Forms;
using Song.Model;
using SongDatabase.Services;
using SongDrawing;
using SongDrawing.ElementPaint;
using SongDrawing.PageInformation;

    namespace Solberio
    {
        /// <summary>
        /// One instance holds the editing session's state, and the mouse handlers and menu handlers
        /// share it. selectedAccord is set on a right press and read by the chord menu items.
        /// msRectangle, startLineMultiPos and linesOfMulti are set by mouse moves and read by the
        /// multi-symbol menu items.
        /// </summary>
        public class SongViewEditor
        {
            /// <summary>
            /// The mode MouseMove picks from what lies under the pointer: eChord over a chord
            /// position, eMultiSymbol over lyric lines. eNoEdit makes every mouse handler return at
            /// once, and eNone makes them do nothing.
            /// </summary>
            public enum InsertState
            {
                eNone,
                eChord,
                eMultiSymbol,
                eNoEdit
            }

            /// <summary>
            /// Picks the colour of the preview chord in DrawPanel: Normal leaves the default colour
            /// (null), Cursor is gray, Copy is blue and Selected is red. Copy is set on a
            /// right-button press, and in multi-symbol mode it makes a hovered multi-symbol follow
            /// the pointer.
            /// </summary>
            private enum eChordState
            {
                Normal,
                Cursor,
                Copy,
                Selected
            }

            private readonly SettingsManager settingsManager;
            private readonly ChordImage chordImage;
            private readonly SongUiManager songManager;
            private readonly SymbolManager symbolManager;

            /// <summary>
            /// Page layout from the most recent DrawPanel call. Every line and page hit test reads
            /// it, and DrawPanel replaces it as a whole under lyricsListMutex.
            /// </summary>
            private List<PageInfo> songPagesInfo = new List<PageInfo>();
            private eChordState curChordState = eChordState.Cursor;
            /// <summary>
            /// A named Mutex is a system-wide object, so every Mutex opened with this name refers
            /// to the same lock. Here it only wraps the swap of songPagesInfo in DrawPanel.
            /// </summary>
            private Mutex lyricsListMutex = new Mutex(false, "lyricsList_Mutex");
            /// <summary>
            /// Rebuilt by UpdateSong whenever the song's view parameters name another family or
            /// size. The previous font is disposed first.
            /// </summary>
            private Font lyricsFont = new Font("Arial", 10);
            private Brush lyricsBruch = Brushes.BlueViolet;
            private Font accordsFont = new Font("Arial", 10);
            private Brush accordsBruch = Brushes.BlueViolet;
            /// <summary>
            /// Hit rectangles of the chords drawn by the last DrawPanel. It is null until the first
            /// paint, and MouseMove_Chords skips the rectangle test while it is null.
            /// </summary>
            private List<ChordDrawingInformation> chordDrawingInformations;
            /// <summary>
            /// The cursor chord owned by songManager. MouseMove writes its Position, and setting
            /// Hide to true removes it from the preview. Adding, copying and moving all use its
            /// Position as the target.
            /// </summary>
            private Chord CurChord => this.songManager.CurAccord;
            /// <summary>
            /// The existing chord picked by a right press on its position. The Delete, Move,
            /// display and variation handlers read it, and popUpMenu_Cancel sets it back to null.
            /// </summary>
            private Chord selectedAccord = null;
            /// <summary>
            /// One container for each guitar chord of the song. UpdateSong fills the list, and the
            /// song-info handler adds to it.
            /// </summary>
            private List<MovingContainer> MovingContainers = new List<MovingContainer>();
            private SongData SongData => this.songManager.SongData;
            /// <summary>
            /// The existing multi-symbol under the pointer, or the one being copied or moved while
            /// curChordState is Copy. It also decides whether DrawPanel draws a dashed frame.
            /// </summary>
            private MultiSymbol msRectangle = null;
            /// <summary>
            /// First line of the multi-symbol range. It stays -1 until a left press or a copy-mode
            /// move sets it.
            /// </summary>
            private int startLineMultiPos = -1;
            /// <summary>
            /// Number of lines in the multi-symbol range, starting at startLineMultiPos.
            /// MouseMove_MultiSymbols never lets it drop below 1.
            /// </summary>
            private int linesOfMulti = 1;
            /// <summary>
            /// Anchor of the multi-symbol preview: the pointer's X and the top of its line.
            /// PointF.Empty means no preview is drawn.
            /// </summary>
            private PointF pntLyricsMulti;
            private ContextMenuStrip popUpMenuAction = new ContextMenuStrip();
            private bool leftMouseDown = false;
            private bool rightMouseDown = false;
            private ContextMenuStrip popUpMenuUsedChords = new ContextMenuStrip();
            /// <summary>
            /// Written by DrawSong.DrawAllPages through its ref argument. The chord and
            /// multi-symbol geometry helpers use it to measure lines.
            /// </summary>
            private float lineHeight = 0;
            /// <summary>
            /// Starts in chord mode. MouseMove changes it as soon as the pointer crosses lines or
            /// chord positions.
            /// </summary>
            private InsertState currentInsertState = InsertState.eChord;
            public InsertState CurrentInsertState { get => currentInsertState; set => currentInsertState = value; }

            public SizeF PaperSize => songManager.PaperSize;

            /// <summary>
            /// Both menus report Closed to the same handler, so cancelling by Escape or by clicking
            /// elsewhere ends the action the same way for either menu. The song-info handler is
            /// attached to the SongData object that songManager returns at construction time.
            /// </summary>
            public SongViewEditor(SymbolManager symbolManager, SongUiManager songManager, SettingsManager settingsManager, ChordImage chordImage)
            {
                this.settingsManager = settingsManager;
                this.chordImage = chordImage;
                this.songManager = songManager;
                this.symbolManager = symbolManager;

                popUpMenuAction.Closed += popUpMenu_Closed;
                popUpMenuUsedChords.Closed += popUpMenu_Closed;
                SongData.OnSongInfoChanged += SongData_OnSongInfoChanged;
            }

            /// <summary>
            /// Call after a song is loaded or its view parameters change. Each font is rebuilt only
            /// when its family or size differs, and the old font is disposed. The container list is
            /// then rebuilt from scratch, one container for each guitar chord.
            /// </summary>
            public void UpdateSong()
            {
                if (this.SongData.SongViewParams != null)  //Font
                {
                    if (lyricsFont.FontFamily.Name != SongData.SongViewParams.LyricsFontFamily || lyricsFont.Size != SongData.SongViewParams.LyricsSize)
                    {
                        lyricsFont.Dispose();
                        lyricsFont = new Font(SongData.SongViewParams.LyricsFontFamily, SongData.SongViewParams.LyricsSize);
                    }
                }
                if (this.SongData.SongViewParams != null)  //Font
                {
                    if (accordsFont.FontFamily.Name != SongData.SongViewParams.ChordsFontFamily || accordsFont.Size != SongData.SongViewParams.ChordsSize)
                    {
                        accordsFont.Dispose();
                        accordsFont = new Font(SongData.SongViewParams.ChordsFontFamily, SongData.SongViewParams.ChordsSize);
                    }
                }

                MovingContainers.Clear();

                foreach (GuitarChord g in this.SongData.GuitarChords)
                {
                    MovingContainers.Add(new MovingContainer(g));
                }
            }

            /// <summary>
            /// Adds a container for each guitar chord that no container wraps yet, comparing with
            /// ==. Containers are only added here; the list is rebuilt only in UpdateSong.
            /// </summary>
            private void SongData_OnSongInfoChanged(SongData songData, eSongInfoChange evInfo)
            {
                if (evInfo == eSongInfoChange.InfoGuitarChord)
                {
                    foreach (GuitarChord g in songData.GuitarChords)
                    {
                        bool test = false;
                        foreach (MovingContainer mc in MovingContainers)
                        {
                            if (mc.DropableItem == g)
                            {
                                test = true;
                                break;
                            }
                        }
                        if (!test)
                        {
                            MovingContainers.Add(new MovingContainer(g));
                        }
                    }


                }
            }

            /// <summary>
            /// Nothing happens in no-edit mode or while chords are hidden. Otherwise the flag is
            /// set first, so MouseMove treats further moves as a drag.
            /// </summary>
            public void LeftMouseDown(object sender, MouseEventArgs e)
            {
                DrawPrms dp = new DrawPrms(settingsManager);
                if (currentInsertState == InsertState.eNoEdit || dp.HideChords)
                {
                    return;
                }
                this.leftMouseDown = true;

                switch (currentInsertState)
                {
                    case InsertState.eChord:
                        // Adds a chord only while the cursor chord is visible and no chord sits at
                        // its position. A click on an existing chord therefore adds nothing. The
                        // General/AutoChords setting defaults to true and is passed on to
                        // AddChord.
                        if (!CurChord.Hide && this.SongData.GetChordFromPosition(CurChord.Position) == null)
                        {
                            this.SongData.AddChord(CurChord, settingsManager.GetBool("General/AutoChords", true));
                            SongData.TakeSnap();
                        }
                        break;
                    case InsertState.eMultiSymbol:
                        if (!SongData.SongViewParams.MultiDisable)
                        {
                            // Fixes the first line of a drag. MouseMove_MultiSymbols then grows
                            // linesOfMulti from this line as the pointer moves down.
                            this.startLineMultiPos = DrawSong.LineByCursor(new Point(e.X, e.Y), songPagesInfo);
                        }
                        break;
                    case InsertState.eNone:
                    default:
                        break;
                }
            }

            /// <summary>
            /// On an existing chord, its clone becomes the temporary chord and the chord becomes
            /// selectedAccord, ready for the copy, move or edit menu that RightMouseUp opens. On an
            /// empty position, the menu of chords already used in the song opens instead.
            /// </summary>
            public void RightMouseDown(object sender, MouseEventArgs e)
            {
                DrawPrms dp = new DrawPrms(settingsManager);
                if (currentInsertState == InsertState.eNoEdit || dp.HideChords)
                {
                    return;
                }
                rightMouseDown = true;
                if (currentInsertState == InsertState.eChord)
                {
                    Chord ch = this.SongData.GetChordFromPosition(CurChord.Position);
                    if (ch != null)
                    {
                        this.songManager.SetTemporaryChord((Chord)ch.Clone());
                        selectedAccord = ch;
                        this.curChordState = eChordState.Copy;
                    }
                    else
                    {

                        // Tries the menu with chord images first. If it fails, the text-only menu
                        // replaces whatever the image builder had added.
                        if (!CreatePopUpMenuUsedChords())
                        {
                            CreateSimplePopUpMenuUsedChords();
                        }
                        // sender must be the drawing Panel, and every menu in this class is shown
                        // 20 pixels to the right of the pointer.
                        popUpMenuUsedChords.Show((Panel)sender, new Point(e.X + 20, e.Y));
                        return;
                    }
                }
                // When multi-symbols are disabled the method returns here. A chord press has
                // already set Copy above, so only the multi-symbol path depends on this check.
                if (SongData.SongViewParams.MultiDisable)
                {
                    return;
                }
                this.curChordState = eChordState.Copy;

            }

            /// <summary>
            /// Ends a left drag. In multi-symbol mode, if a multiplier fits on lines
            /// startLineMultiPos to startLineMultiPos + linesOfMulti - 1, a menu of multipliers
            /// opens for that range.
            /// </summary>
            public void LeftMouseUp(object sender, MouseEventArgs e)
            {
                if (currentInsertState == InsertState.eNoEdit)
                {
                    return;
                }
                this.leftMouseDown = false;
                if (!SongData.SongViewParams.MultiDisable)
                {
                    if (currentInsertState == SongViewEditor.InsertState.eMultiSymbol && SongData.CanInsertMultiSymbol(startLineMultiPos, startLineMultiPos + linesOfMulti - 1))
                    {
                        foreach (ToolStripItem tsi in popUpMenuAction.Items)
                        {
                            tsi.Click -= popUpMenu_Delete;
                        }
                        popUpMenuAction.Items.Clear();
                        // With the default of 4, items x2, x3 and x4 take indexes 0 to 2, the
                        // separator index 3 and Cancel index 4. That is why Items[maxmv] is the
                        // Cancel item.
                        int maxmv = settingsManager.GetInt32("General/MaxMSValue", 4);
                        for (int i = 2; i <= maxmv; i++)
                        {
                            popUpMenuAction.Items.Add("x" + i);
                            popUpMenuAction.Items[i - 2].Click += popUpMenu_Multisymbol;
                        }
                        popUpMenuAction.Items.Add(new ToolStripSeparator());
                        popUpMenuAction.Items.Add("Cancel");
                        popUpMenuAction.Items[maxmv].Click += popUpMenu_Cancel;
                        popUpMenuAction.Show((Panel)sender, new Point(e.X + 20, e.Y));
                        // The mode goes back to chord mode at once. The multiplier handler reads
                        // only the stored start line and line count, and MouseMove leaves these
                        // alone while the menu is visible.
                        currentInsertState = InsertState.eChord;

                    }
                }
            }

            /// <summary>
            /// The multiplier comes from the item's text: ToolStripItem.ToString returns the text,
            /// so "x3" becomes 3. A snapshot is taken only when SongData accepts the symbol.
            /// </summary>
            public void popUpMenu_Multisymbol(object sender, System.EventArgs e)
            {
                if (SongData.AddMultiSymbol(Convert.ToInt32(sender.ToString().Replace("x", "")), startLineMultiPos, startLineMultiPos + linesOfMulti - 1))
                {
                    SongData.TakeSnap();
                }
            }

            /// <summary>
            /// Text fallback for the used-chords menu: one item per chord that
            /// ExcludeMultiplicityChords returns. Each item's Tag holds its chord for
            /// MenuUsedChords_Click.
            /// </summary>
            private void CreateSimplePopUpMenuUsedChords()
            {
                popUpMenuUsedChords.Items.Clear();
                var chords = SongData.ExcludeMultiplicityChords();
                int j = 0;
                foreach (Chord ch in chords)
                {
                    popUpMenuUsedChords.Items.Add(ch.ToString(symbolManager));
                    popUpMenuUsedChords.Items[j].Tag = ch;
                    popUpMenuUsedChords.Items[j++].Click += MenuUsedChords_Click;
                }
                popUpMenuUsedChords.Items.Add(new ToolStripSeparator());
                popUpMenuUsedChords.Items.Add("Cancel");
            }

            /// <summary>
            /// Builds the used-chords menu with a 120 by 30 image for each chord. ImageScalingSize
            /// is set to the same size so the images keep that size. Any exception while rendering
            /// a chord makes it return false, and the caller falls back to the text menu.
            /// </summary>
            private bool CreatePopUpMenuUsedChords()
            {
                ////Large chords
                Int32 cx = 120;
                Int32 cy = 30;

                // Detaches the click handler from the old items before they are dropped, so no old
                // item keeps pointing at MenuUsedChords_Click.
                foreach (ToolStripItem tsi in popUpMenuUsedChords.Items)
                {
                    tsi.Click -= MenuUsedChords_Click;
                }
                popUpMenuUsedChords.Items.Clear();
                popUpMenuUsedChords.ImageScalingSize = new System.Drawing.Size(cx, cy);
                var chords = this.SongData.ExcludeMultiplicityChords();
                int j = 0;
                foreach (Chord ch in chords)
                {
                    try
                    {
                        popUpMenuUsedChords.Items.Add(new ToolStripMenuItem(this.chordImage.GetChord(cx, cy, ch, this.SongData.SongViewParams, this.symbolManager)));
                    }
                    catch
                    {
                        return false; //Some global exception occurs - too many chords for show                    
                    }
                    popUpMenuUsedChords.Items[j].Tag = ch;
                    popUpMenuUsedChords.Items[j++].Click += MenuUsedChords_Click;
                }
                // The last item is an image of a cancel mark. It has no click handler, so choosing
                // it only closes the menu.
                popUpMenuUsedChords.Items.Add(new ToolStripMenuItem(this.chordImage.GetCancel(cx, cy, SongData.SongViewParams.ChordsColor)));
                popUpMenuUsedChords.BackColor = Color.LightGray;
                return true;
            }

            /// <summary>
            /// Adds a copy of the chosen chord, made with the Chord copy constructor, at the cursor
            /// position. The cursor was frozen when the menu opened, because MouseMove returns
            /// early while a menu is visible.
            /// </summary>
            private void MenuUsedChords_Click(Object sender, EventArgs e)
            {
                Chord newChord = new Chord((Chord)((ToolStripDropDownItem)sender).Tag);
                newChord.Position = CurChord.Position;
                this.SongData.AddChord(newChord, settingsManager.GetBool("General/AutoChords", true));
                SongData.TakeSnap();
            }

            /// <summary>
            /// Opens the menu that matches what the right press picked. In chord mode a menu opens
            /// only if RightMouseDown selected an existing chord. In multi-symbol mode it opens
            /// only if a multi-symbol was hovered.
            /// </summary>
            public void RightMouseUp(object sender, MouseEventArgs e)
            {
                if (currentInsertState == InsertState.eNoEdit)
                {
                    return;
                }
                this.rightMouseDown = false;
                switch (currentInsertState)
                {
                    case InsertState.eChord:
                        if (selectedAccord == null)
                        {
                            return;
                        }
                        // The position must be a valid index into the lyrics text. For 120
                        // characters of lyrics that means 0 to 119.
                        if (this.curChordState == eChordState.Copy && CurChord.Position >= 0 && CurChord.Position < this.SongData.Lyrics.Length)
                        {
                            foreach (ToolStripItem tsi in popUpMenuAction.Items)
                            {
                                tsi.Click -= popUpMenu_Delete;
                            }
                            popUpMenuAction.Items.Clear();
                            // Releasing on the same position as the selected chord offers edits of
                            // that chord. Releasing anywhere else offers to copy or move it to the
                            // release position.
                            if (selectedAccord.Position == CurChord.Position)
                            {
                                popUpMenuAction.Items.Add("&Delete").Click += popUpMenu_Delete;
                                bool diagram = selectedAccord.ChordDisplayType == eChordDisplayType.GuitarChord;
                                // The toggle item depends on the current display: a chord shown as
                                // a guitar diagram offers "Chord name" and switches to the simple
                                // form, and any other chord offers "Guitar diagram".
                                popUpMenuAction.Items.Add(diagram ? "Chord &name" : "&Guitar diagram").Click += diagram ? (EventHandler)popUpMenu_ToSimpleChord : popUpMenu_ToGuitarStrings;
                                // One numbered item per variation that the guitar chord manager
                                // knows for this chord. popUpMenu_GuitarVariations parses the text
                                // back into a zero-based index.
                                for (int v = 1; v <= MainForm.guitarChordManager.GetVariationNumber(selectedAccord); v++)
                                    popUpMenuAction.Items.Add(v.ToString()).Click += popUpMenu_GuitarVariations;
                                popUpMenuAction.Items.Add("&Edit guitar chord...").Click += popUpMenu_EditGuitarChord;
                                popUpMenuAction.Items.Add(new ToolStripSeparator());
                                popUpMenuAction.Items.Add("&Cancel").Click += popUpMenu_Cancel;
                            }
                            else
                            {
                                popUpMenuAction.Items.Add("&Copy").Click += popUpMenu_Copy;
                                popUpMenuAction.Items.Add("&Move").Click += popUpMenu_Move;
                                popUpMenuAction.Items.Add(new ToolStripSeparator());
                                popUpMenuAction.Items.Add("&Cancel").Click += popUpMenu_Cancel;
                            }

                            popUpMenuAction.Show((Panel)sender, new Point(e.X + 20, e.Y));
                        }
                        break;
                    case InsertState.eMultiSymbol:
                        if (msRectangle != null)
                        {
                            // A Graphics object for the panel is needed to measure the hovered
                            // symbol's rectangle. It is disposed after the menu items are built.
                            Graphics g = System.Drawing.Graphics.FromHwnd(((Panel)sender).Handle);
                            // A release inside the hovered symbol's own rectangle offers Delete.
                            // Delete takes index 0, the separator index 1 and Cancel index 2,
                            // which the fixed indexes below rely on.
                            if (GeometryHelper.PointInRectanle(new Point(e.X, e.Y), MultiSymbolPaint.GetXMultiSymbolRectangle(g,
                                new DrawPrms(settingsManager), SongData, msRectangle, lineHeight, songPagesInfo).ToRectangle()))
                            {
                                foreach (ToolStripItem tsi in popUpMenuAction.Items)
                                {
                                    tsi.Click -= popUpMenu_Delete;
                                }
                                popUpMenuAction.Items.Clear();
                                popUpMenuAction.Items.Add("&Delete");
                                popUpMenuAction.Items[0].Click += popUpMenu_Delete;
                                popUpMenuAction.Items.Add(new ToolStripSeparator());
                                popUpMenuAction.Items.Add("&Cancel");
                                popUpMenuAction.Items[2].Click += popUpMenu_Cancel;
                            }
                            else
                            {
                                foreach (ToolStripItem tsi in popUpMenuAction.Items)
                                {
                                    tsi.Click -= popUpMenu_Delete;
                                }
                                popUpMenuAction.Items.Clear();
                                // Copy and Move are judged at the line under the release point,
                                // using the current linesOfMulti as the height of the range.
                                int lineNum = DrawSong.LineByCursor(new Point(e.X, e.Y), songPagesInfo);
                                // i is the index of the next item so that each Click lands on the
                                // right item. With both Copy and Move, Copy is 0, Move 1, the
                                // separator 2 and Cancel 3.
                                int i = 0;
                                bool copyPresent = false;
                                if (SongData.CanInsertMultiSymbol(lineNum, lineNum + linesOfMulti - 1))
                                {
                                    popUpMenuAction.Items.Add("&Copy");
                                    popUpMenuAction.Items[i++].Click += popUpMenu_Copy;
                                    copyPresent = true;
                                }

                                // Move is also offered whenever Copy is. Otherwise it is offered
                                // only if SongData agrees that the hovered symbol can move to that
                                // range.
                                if (copyPresent || SongData.CanMoveMultiSymbol(msRectangle, lineNum, lineNum + linesOfMulti - 1))
                                {
                                    popUpMenuAction.Items.Add("&Move");
                                    popUpMenuAction.Items[i++].Click += popUpMenu_Move;

                                    popUpMenuAction.Items.Add(new ToolStripSeparator());
                                    i++;
                                    popUpMenuAction.Items.Add("&Cancel");
                                    popUpMenuAction.Items[i++].Click += popUpMenu_Cancel;
                                }
                            }
                            g.Dispose();
                            popUpMenuAction.Show((Panel)sender, new Point(e.X + 20, e.Y));
                        }
                        break;
                    case InsertState.eNone:
                    default:
                        break;
                }
                // The preview is drawn in the default colour until a menu handler calls
                // popUpMenu_Cancel, which sets Cursor again. Every release in edit mode ends here.
                this.curChordState = eChordState.Normal;
            }

            /// <summary>
            /// In chord mode it adds the cursor chord at its current position. In multi-symbol mode
            /// it adds a new symbol with the hovered symbol's value and line count, starting at
            /// startLineMultiPos.
            /// </summary>
            public void popUpMenu_Copy(object sender, EventArgs e)
            {
                switch (currentInsertState)
                {
                    case InsertState.eChord:
                        SongData.AddChord(CurChord, settingsManager.GetBool("General/AutoChords", true));
                        SongData.TakeSnap();
                        break;
                    case InsertState.eMultiSymbol:
                        SongData.AddMultiSymbol(msRectangle.Value, startLineMultiPos, startLineMultiPos + msRectangle.LinesCount - 1);
                        SongData.TakeSnap();
                        break;
                    case InsertState.eNone:
                    default:
                        break;
                }
                popUpMenu_Cancel(sender, e);
            }

            /// <summary>
            /// A chord is deleted only while the cursor still sits on the selected chord's
            /// position; any other position throws. The deleted multi-symbol reference is cleared
            /// so DrawPanel stops framing it.
            /// </summary>
            public void popUpMenu_Delete(object sender, EventArgs e)
            {
                switch (currentInsertState)
                {
                    case InsertState.eChord:
                        if (selectedAccord.Position == CurChord.Position)
                        {
                            SongData.DeleteChord(selectedAccord);
                            SongData.TakeSnap();
                        }
                        else
                        {
                            throw new Exception("Delete proccess must be supplied with corect chords");
                        }
                        break;
                    case InsertState.eMultiSymbol:
                        if (msRectangle != null)
                        {
                            SongData.DeleteMultiSymbol(msRectangle);
                            msRectangle = null;
                            SongData.TakeSnap();
                        }
                        break;
                    case InsertState.eNone:
                    default:
                        break;
                }
                popUpMenu_Cancel(sender, e);
            }

            public void popUpMenu_Move(object sender, EventArgs e)
            {
                switch (currentInsertState)
                {
                    case InsertState.eChord:
                        // Keeps note, bass, symbol and transposition of the selected chord and
                        // changes only its position, to the cursor's.
                        SongData.ChangeChord(selectedAccord, selectedAccord.Note, selectedAccord.Bass, selectedAccord.Symbol, CurChord.Position, selectedAccord.Transposition, false);
                        SongData.TakeSnap();
                        break;
                    case InsertState.eMultiSymbol:
                        int endLine = startLineMultiPos + (msRectangle.LinesCount - 1);
                        msRectangle.StartLine = startLineMultiPos;
                        msRectangle.EndLine = endLine;
                        SongData.TakeSnap();
                        break;
                    case InsertState.eNone:
                    default:
                        break;
                }
                popUpMenu_Cancel(sender, e);
            }

            public void popUpMenu_GuitarVariations(object sender, EventArgs e)
            {
                // Item "1" stands for variation 0.
                int variation = Convert.ToInt32(((ToolStripItem)sender).Text) - 1;
                UpdateSelectedChordGuitarStrings(variation);
                SongData.TakeSnap();
                popUpMenu_Cancel(sender, e);
            }

            public void popUpMenu_ToGuitarStrings(object sender, EventArgs e)
            {
                switch (currentInsertState)
                {
                    case InsertState.eChord:
                        // Loads the variation stored for the chord into its string data before the
                        // display type is switched to a diagram.
                        UpdateSelectedChordGuitarStrings(MainForm.guitarChordManager.GetVariation(selectedAccord));
                        selectedAccord.ChordDisplayType = eChordDisplayType.GuitarChord;
                        SongData.TakeSnap();
                        break;
                    case InsertState.eNone:
                        break;
                    case InsertState.eMultiSymbol:
                        break;

                }
                popUpMenu_Cancel(sender, e);
            }

            public void popUpMenu_ToSimpleChord(object sender, EventArgs e)
            {
                switch (currentInsertState)
                {
                    case InsertState.eChord:
                        selectedAccord.ChordDisplayType = eChordDisplayType.SimpleChord;
                        SongData.TakeSnap();
                        break;
                    case InsertState.eNone:
                        break;
                    case InsertState.eMultiSymbol:
                        break;

                }
                popUpMenu_Cancel(sender, e);
            }

            public void popUpMenu_EditGuitarChord(object sender, EventArgs e)
            {
                // Opens the guitar chord dialog modally for the selected chord. Only a result of
                // OK writes the variation chosen there and takes a snapshot, but the action is
                // cancelled either way.
                if (CustomizeGuitarChordForm.Show(null, symbolManager, MainForm.guitarChordManager, selectedAccord, out int variation) == DialogResult.OK)
                {
                    UpdateSelectedChordGuitarStrings(variation);
                    SongData.TakeSnap();
                }
                popUpMenu_Cancel(sender, e);
            }

            /// <summary>
            /// Common end of every menu action: it drops the selected chord, discards the temporary
            /// chord and sets the preview colour back to gray.
            /// </summary>
            public void popUpMenu_Cancel(object sender, EventArgs e)
            {
                selectedAccord = null;
                songManager.ResetTemporaryChord();
                this.curChordState = eChordState.Cursor;
            }

            private void popUpMenu_Closed(object sender, ToolStripDropDownClosedEventArgs e)
            {
                // A click elsewhere in the application or Escape cancels. Choosing an item closes
                // the menu with another reason, and the item handler cancels by itself.
                if (e.CloseReason == ToolStripDropDownCloseReason.AppClicked || e.CloseReason == ToolStripDropDownCloseReason.Keyboard)
                {
                    popUpMenu_Cancel(sender, e);
                }
            }

            /// <summary>
            /// The result is the state reported by the moving containers. While any container
            /// reports a state, the chord and multi-symbol hit tests are skipped. The panel is
            /// invalidated on each handled move so the preview follows the pointer.
            /// </summary>
            public eUserState MouseMove(object sender, MouseEventArgs e)
            {
                DrawPrms dp = new DrawPrms(settingsManager);
                Panel drawPanel = sender as Panel;

                // lineHeight stays 0 until DrawPanel has laid out the pages through the ref
                // argument, and the hit tests below depend on it.
                // While a menu of the editor is open the moves are not for the paper (on .NET the open
                // menu holds them back; Mono passes them on): the menu acts on the position and lines
                // the mouse chose before it opened.
                if (currentInsertState == InsertState.eNoEdit || dp.HideChords || lineHeight == 0 || drawPanel == null
                    || popUpMenuAction.Visible || popUpMenuUsedChords.Visible)
                {
                    return eUserState.None;
                }

                Graphics g = System.Drawing.Graphics.FromHwnd(drawPanel.Handle);


                //Check MovingContainers
                eUserState mvContainerState = MouseMove_MovingContainers(e);

                if (mvContainerState == eUserState.None)
                {
                    if (!MouseMove_Chords(e, g))
                    {
                        // While a button is held in chord mode, the cursor chord stays visible
                        // even off a chord position. Otherwise it is hidden and the pointer is
                        // tested against lines for multi-symbols.
                        if (currentInsertState != InsertState.eChord || !IsMouseButtonPressed)
                        {
                            CurChord.Hide = true;

                            if (!SongData.SongViewParams.MultiDisable)
                            {
                                MouseMove_MultiSymbols(e, g);
                            }

                        }
                    }
                }

                g.Dispose();
                drawPanel.Invalidate();
                return mvContainerState;
            }

            /// <summary>
            /// Picks the multi-symbol range and preview anchor for the line under the pointer. A
            /// left drag grows the range, a copy-mode move carries the hovered symbol's range, and
            /// a plain hover only previews or frames a symbol.
            /// </summary>
            private void MouseMove_MultiSymbols(MouseEventArgs e, Graphics g)
            {
                int lineNum = DrawSong.LineByCursor(new Point(e.X, e.Y), songPagesInfo);
                var lyricsArr = SongData.Lyrics.Split('\n');
                // Limits the line so the range still fits in the lyrics. For 10 lines (0 to 9) and
                // a hovered symbol 3 lines high, the limit is 7; with no hovered symbol it is 9.
                lineNum = Math.Min(lineNum, lyricsArr.Length - 1 - (msRectangle == null ? 0 : (msRectangle.LinesCount - 1)));
                bool test = false;
                if (leftMouseDown)
                {
                    if (startLineMultiPos != lineNum)
                    {
                        int start = PageInfo.PageByLine(songPagesInfo, startLineMultiPos);
                        int end = PageInfo.PageByLine(songPagesInfo, lineNum);
                        // A drag that reaches another page leaves the range and anchor unchanged,
                        // so the range never spans pages.
                        if (start != end)
                        {
                            test = true; //Pri prehode v drug stolpec je slabo videti
                        }
                    }
                }

                if (!test)
                {

                    if (!leftMouseDown)
                    {
                        linesOfMulti = 1;
                        int lineNumPage = PageInfo.PageByLine(songPagesInfo, lineNum);
                        if (lineNumPage == -1)
                        {
                            pntLyricsMulti = PointF.Empty;
                        }
                        else
                        {
                            RectangleF r = songPagesInfo[lineNumPage].LinesRegion[lineNum - songPagesInfo[lineNumPage].StartingLine];
                            float pntf = r.Top;
                            if (pntf == -1)
                            {
                                pntLyricsMulti = PointF.Empty;
                            }
                            else
                            {
                                pntLyricsMulti = new PointF(e.X, pntf);
                            }
                        }
                    }
                    // In copy mode the hovered symbol's range follows the pointer and keeps its
                    // height. startLineMultiPos becomes the line that Copy and Move will use.
                    if (curChordState == eChordState.Copy && msRectangle != null)
                    {
                        linesOfMulti = msRectangle.LinesCount;
                        this.startLineMultiPos = lineNum;
                    }
                    else
                    {
                        if (leftMouseDown && lineNum >= startLineMultiPos)
                        {
                            linesOfMulti = lineNum - startLineMultiPos + 1;
                        }
                        int takeLine = leftMouseDown ? startLineMultiPos : lineNum;
                        // Shrinks the range one line at a time until SongData accepts it, stopping
                        // at 1 line. If even one line is refused, the anchor is cleared and no
                        // preview is drawn.
                        do
                        {
                            if (SongData.CanInsertMultiSymbol(takeLine, takeLine + linesOfMulti - 1))
                            {
                                break;
                            }
                            linesOfMulti--;
                        } while (linesOfMulti > 1);
                        if (!SongData.CanInsertMultiSymbol(takeLine, takeLine + linesOfMulti - 1))
                        {
                            pntLyricsMulti = PointF.Empty;
                        }
                    }

                    if (curChordState != eChordState.Copy)
                    {
                        msRectangle = null;
                    }

                    // While the right button is held, the hovered symbol is kept, so the press can
                    // carry it. Symbols whose EndLine lies past the last lyric line are not
                    // tested.
                    if (!rightMouseDown)
                    {
                        foreach (var msTest in SongData.MultiSymbols)
                        {
                            if (msTest.EndLine < lyricsArr.Length && GeometryHelper.PointInRectanle(new Point(e.X, e.Y), MultiSymbolPaint.GetXMultiSymbolRectangle(g, new DrawPrms(settingsManager),
                                SongData, msTest, lineHeight, songPagesInfo).ToRectangle()))
                            {
                                msRectangle = msTest;
                                if (leftMouseDown)
                                {
                                    break;
                                }
                                else
                                {
                                    // Hovering an existing symbol without a drag hides the
                                    // insertion preview, leaving only its dashed frame.
                                    pntLyricsMulti = PointF.Empty;
                                    break;
                                }
                            }
                        }

                    }

                    currentInsertState = InsertState.eMultiSymbol;
                }
            }

            /// <summary>
            /// Returns true when the cursor chord moved to a position under the pointer, and
            /// switches to chord mode. A drag in multi-symbol mode skips this, so crossing chord
            /// positions does not end the drag.
            /// </summary>
            private bool MouseMove_Chords(MouseEventArgs e, Graphics g)
            {
                bool retVal = false;
                bool test = currentInsertState != InsertState.eMultiSymbol || !IsMouseButtonPressed;
                if (chordDrawingInformations != null & test)
                {
                    // A drawn chord under the pointer wins: the cursor snaps to that chord's
                    // position. Only when none is hit is a position computed from the text, where
                    // -1 means no position.
                    ChordDrawingInformation cdi = chordDrawingInformations.Where<ChordDrawingInformation>((u) =>
                    { return u.Location.Contains(e.Location); }).FirstOrDefault<ChordDrawingInformation>();

                    if (cdi != null)
                    {
                        CurChord.Position = cdi.Chord.Position;
                        currentInsertState = InsertState.eChord;
                        retVal = true;
                    }
                    else
                    {
                        int lastPos = DrawSong.ChordPositionByCursor(g, new Point(e.X, e.Y), SongData, lineHeight, songPagesInfo);
                        if (lastPos != -1)
                        {
                            CurChord.Position = lastPos;
                            currentInsertState = InsertState.eChord;
                            retVal = true;
                        }
                    }
                }

                return retVal;
            }

            private eUserState MouseMove_MovingContainers(MouseEventArgs e)
            {
                eUserState retErr = eUserState.None;
                foreach (MovingContainer mc in this.MovingContainers)
                {
                    // Button code passed to each container: 0 for no button, -1 for left, 1 for
                    // right and 2 for any other button or combination of buttons.
                    int typeMove = (e.Button == MouseButtons.None) ? 0 :
                        e.Button == MouseButtons.Left ? -1 :
                        e.Button == MouseButtons.Right ? 1 : 2;
                    eUserState err = mc.MouseMove(e.Location, typeMove);
                    // Every container gets the move. When several report a state, the last one in
                    // the list decides the result.
                    if (err != eUserState.None)
                    {
                        retErr = err;
                    }
                }
                return retErr;
            }
            /// <summary>
            /// Paints all pages and the current preview, then publishes the new layout for the
            /// mouse handlers. It returns the size from DrawAllPages, or an empty size when no song
            /// parameters are available.
            /// </summary>
            public SizeF DrawPanel(Graphics g)
            {
                if (SongData == null || SongData.SongViewParams == null || settingsManager == null)
                {
                    return SizeF.Empty;
                }

                Color? drawColor = null;

                switch (this.curChordState)
                {
                    case eChordState.Normal: //Black
                        break;
                    case eChordState.Cursor:
                        drawColor = Color.Gray;
                        break;
                    case eChordState.Copy:
                        drawColor = Color.Blue;
                        break;
                    case eChordState.Selected:
                        drawColor = Color.Red;
                        break;
                    default:
                        drawColor = Color.Pink;
                        break;
                }

                List<ChordDrawingInformation> myChordDrawingInformations = new List<ChordDrawingInformation>();

                DrawPrms dpSettings = new DrawPrms(settingsManager);
                // The drawing area is the paper minus its margins. Paper 210 wide with left and
                // right margins of 20 and 15 leaves a width of 175.
                RectangleF layout = new RectangleF(
                    SongData.SongViewParams.PaperMargins.Left
                    , SongData.SongViewParams.PaperMargins.Top,
                    this.PaperSize.Width - SongData.SongViewParams.PaperMargins.Left - SongData.SongViewParams.PaperMargins.Right,
                    this.PaperSize.Height - SongData.SongViewParams.PaperMargins.Top - SongData.SongViewParams.PaperMargins.Bottom);

                // Page layout and chord rectangles are collected into new lists and published only
                // at the end. Until then the hit tests keep using the previous layout.
                SizeF retVal = DrawSong.DrawAllPages(g, dpSettings, SongData, symbolManager, PaperSize, layout,
                    myChordDrawingInformations, out List<PageInfo> tempSongPagesInfo, ref lineHeight, songManager.IsShareware);


                foreach (MovingContainer mc in this.MovingContainers)
                {
                    mc.Paint(g);
                }
                int pageForContinue = PageInfo.PageByChordPosition(tempSongPagesInfo, CurChord.Position);
                // The page lookup tests the point one unit below the stored line top, then the
                // anchor is set back so the stored value does not change.
                this.pntLyricsMulti.Y++;
                int pageForMultiSymbol = PageInfo.PageByPoint(tempSongPagesInfo, pntLyricsMulti.ToPoint());
                this.pntLyricsMulti.Y--;


                // When a chord already sits at the cursor position, that chord is drawn in the
                // state colour instead of the cursor chord.
                Chord emptyChords = CurChord;
                Chord ch = SongData.GetChordFromPosition(CurChord.Position);
                if (ch != null)
                {
                    emptyChords = ch;
                }


                if (currentInsertState == InsertState.eChord && pageForContinue != -1)
                {
                    ChordPaint.PaintChord(g, dpSettings, SongData, lineHeight, symbolManager, emptyChords, drawColor, tempSongPagesInfo[pageForContinue], SongData.SongViewParams);
                }
                if (currentInsertState == InsertState.eMultiSymbol && pntLyricsMulti != PointF.Empty && pageForMultiSymbol != -1)
                {
                    MultiSymbolPaint.DrawMultiplierSymbol(g, dpSettings, SongData, curChordState == eChordState.Copy && msRectangle != null ? Brushes.Blue : null,
                                        pntLyricsMulti, msRectangle == null ? -1 : msRectangle.Value, startLineMultiPos,
                                        linesOfMulti, lineHeight, !(curChordState == eChordState.Copy && msRectangle != null), tempSongPagesInfo[pageForMultiSymbol]);
                }
                //Draw selected multi symbols
                if (msRectangle != null)
                {
                    Pen pen = new Pen(Brushes.Gray);
                    pen.DashPattern = new float[4] { 10F, 3F, 3F, 3F };
                    // The frame is measured with the layout of the previous paint, because the new
                    // layout is assigned only below.
                    g.DrawRectangle(pen, MultiSymbolPaint.GetXMultiSymbolRectangle(g, dpSettings, SongData, msRectangle, lineHeight, this.songPagesInfo).ToRectangle());
                    pen.Dispose();
                }
                lyricsListMutex.WaitOne();
                songPagesInfo = tempSongPagesInfo;
                lyricsListMutex.ReleaseMutex();
                // The chord rectangles are replaced without the mutex; only the page list swap is
                // guarded.
                chordDrawingInformations = myChordDrawingInformations;

                return retVal;
            }

            /// <summary>
            /// Takes the guitar chord for CurChord in variation vrf and writes its strings into
            /// selectedAccord. The menus offering this only open while the cursor sits on the
            /// selected chord's position.
            /// </summary>
            private void UpdateSelectedChordGuitarStrings(int vrf = 0)
            {
                BaseChord bc = MainForm.guitarChordManager.GetGuitarChord(CurChord, vrf);
                selectedAccord.UpdateGuitarStrings(bc);
            }

            /// <summary>
            /// True while either button is down between a press and its release. MouseMove and both
            /// hit-test methods use it to tell a drag from a hover.
            /// </summary>
            public bool IsMouseButtonPressed => leftMouseDown || rightMouseDown;
        }
    }
