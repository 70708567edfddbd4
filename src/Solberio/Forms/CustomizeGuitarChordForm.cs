/*
 * A modal editor that lets the user place notes, open (O) and muted (X) marks and a barre on a
 * guitar chord diagram, and pick or add variations of a chord. Show builds the form, Load fetches
 * the chord's current variation into curGuitarChord, and the toolbar buttons set
 * guitarChordAction. Each mouse move turns the pointer into a string and fret in the mouse fields,
 * the paint handler draws the chord plus a red preview from those fields, and a click writes them
 * into curGuitarChord. Paint stores sv.GuitarLineHeight and hit testing reads it, so both use the
 * same geometry. On OK Show saves the GuitarChordManager to GuitarChords.xml; otherwise it reloads
 * the manager from that file.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Solberio;
using Solberio.Properties;
using Solberio.UserControls;
using nsSongData;
using SongDatabase.Services;
using SongDrawing;
using SongDrawing.ElementPaint;
using SongDrawing.PageInformation;

namespace Solberio.Forms
{

# region Constructor

  public partial class CustomizeGuitarChordForm : Form
  {
    private readonly SettingsManager settingsManager;
    /// <summary>
    /// Supplies AppFolder, the folder where Show saves or reloads GuitarChords.xml.
    /// </summary>
    private readonly Common.AppConfiguration config;

    public CustomizeGuitarChordForm(SettingsManager settingsManager,
                                    SongDatabaseX songDatabase, Song.Model.SymbolManager symbolManager,
                                    GuitarChordManager guitarChordManager, Song.Model.Chord curChord,
                                    Common.AppConfiguration config)
    {
      this.InitializeComponent();

      // Set the reference to the application configuration object.
      this.config = config;

      this.settingsManager  = settingsManager;
      this.songDatabase     = songDatabase;
      this.symbolManager    = symbolManager;
      this.guitarChordManager = guitarChordManager;
      if(curChord == null)
      {
        this.curChord = new Song.Model.Chord();
      }
      else
      {
        this.curChord = curChord;
        // A given chord is edited alone with the chord picker hidden; with null, an empty Chord is
        // edited and the picker stays visible.
        this.pnlLeft.Visible = false;
      }

      this.chordInput.Dock = DockStyle.Fill;
      pnlLeft.Controls.Add(this.chordInput);

      // Add numbers for the Position pulldown.
      for(int i = 1; i <= 20; ++i)
      {
        // Items 1..20 sit at indices 0..19, so index = GuitarPosition - 1 in both directions.
        this.toolCmbPositions.Items.Add(i);
      }
    }

    /// <summary>
    /// Field initializers run before the constructor body, so this control exists when the
    /// constructor docks it into pnlLeft.
    /// </summary>
    private readonly ChordInputControl chordInput = new ChordInputControl();

# endregion

# region Form event handlers

    private void frmCustomizeGuitarChord_Load(object sender, EventArgs e)
    {
      // Without a database the chord picker is neither initialized nor subscribed, so
      // OnChordChanged never fires.
      if(this.songDatabase != null)
      {
        this.chordInput.Initialize();
        this.chordInput.OnChordChanged += this.chordInput_OnChordChanged;
      }

      // Must run before UpdateToolbarUI, which reads curGuitarChord.GuitarPosition.
      curGuitarChord = guitarChordManager.GetGuitarChord(this.curChord, guitarChordManager.GetVariation(this.curChord));
      UpdateToolbarUI();
      UpdateVariations();
    }

    /// <summary>
    /// UpdateToolbarUI runs before UpdateVariations; setting the variations selection then reloads
    /// curGuitarChord through its handler, which resets the position combo again.
    /// </summary>
    private void chordInput_OnChordChanged(object sender)
    {
      UpdateToolbarUI();
      UpdateVariations();
      this.pnlDraw.Invalidate();
    }

    private void pnlDraw_Paint(object sender, PaintEventArgs e)
    {
      PageInfo pageInfo = new PageInfo(RectangleF.Empty); 

      DrawPrms dp = new DrawPrms(1f, false);

      // The fretboard height tracks the panel: a 454-pixel-high panel gives 354. The resize
      // handler repaints so this stays current.
      this.sv.GuitarLineHeight = this.pnlDraw.ClientRectangle.Height - 100;

      GuitarChordPaint.Paint(curGuitarChord, e.Graphics, this.StartingPoint, dp, this.sv, ref pageInfo);

      Graphics g = e.Graphics;
      // The red preview is drawn over the finished chord and depends on the active tool.
      if(this.guitarChordAction == GuitarChordAction.eNote && this.mouseGuitarPosition != -1)
      { // Strings

        GuitarChordPaint.DrawNote(curGuitarChord, g, this.StartingPoint, dp, this.sv, 
                                  Brushes.Red, this.mouseGuitarNote, this.mouseGuitarPosition);

      }
      else if(this.guitarChordAction == GuitarChordAction.eO ||
              this.guitarChordAction == GuitarChordAction.eX)
      { // O/X
        // O and X marks belong only to row 0, above the first fret.
        if(this.mouseGuitarPosition == 0)
        {
          GuitarChordPaint.DrawOX(curGuitarChord, this.StartingPoint, dp, this.sv, g,
                                  this.guitarChordAction == GuitarChordAction.eO ? "O" : "X", 
                                  Brushes.Red, this.mouseGuitarNote);
        }
      }
      else if(this.guitarChordAction == GuitarChordAction.eMpare)
      {// Barre  

        // Solids
        if(this.curGuitarChord.GuitarStrings.ContainsKey(this.mouseGuitarNote) &&
            this.curGuitarChord.GuitarStrings[this.mouseGuitarNote] == mouseGuitarPosition)
        {
          // When the hovered string already has a note at the hovered fret, that note is redrawn
          // in gray under the red barre preview.
          GuitarChordPaint.DrawNote(curGuitarChord, g, this.StartingPoint, dp, this.sv, 
                                    Brushes.Gray, this.mouseGuitarNote, this.mouseGuitarPosition);
        }

        // Mpare               
        GuitarChordPaint.DrawBarre(curGuitarChord, this.StartingPoint, dp, this.sv, g, Brushes.Red,
                                   this.mouseMpareNotes, this.mouseMparePosition);
      }
    }

    /// <summary>
    /// Handle mouse movement on the chord based on the mouse pointer action.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void pnlDraw_MouseMove(object sender, MouseEventArgs e)
    {
      // Determine the distances between the string/fret rectangles.

      RectangleF rectFretboard;  // Constants
      int sw, sh, BorderX;

      // GetDrawingConstants needs a Graphics; one is made from the panel handle on each move and
      // disposed straight away.
      Graphics g = Graphics.FromHwnd(this.pnlDraw.Handle);
      GuitarChordPaint.GetDrawingConstants(
          this.curGuitarChord, g,
          this.StartingPoint,
          this.sv.GuitarLineHeight,
          out rectFretboard, out sw, out sh, out BorderX);
      g.Dispose();

      // These defaults stand unless the pointer falls inside the active tool's area, so a pointer
      // elsewhere leaves position -1 and no preview.
      this.mouseGuitarPosition = -1;
      this.mouseGuitarNote = Song.Model.GuitarString.e2;

      if(this.guitarChordAction == GuitarChordAction.eNote)
      {// String action on the Fretboard 
        // Half a border of slack on each side. Example with X=100, sw=20, BorderX=10: x=95 gives
        // (95-100+5)/20=0, string 0; x=115 gives 1; x=204 gives 5.45, string 5, so six strings are
        // reachable.
        if(e.X + BorderX / 2 >= rectFretboard.X && e.X < rectFretboard.X + sw * 5 + BorderX / 2)
        {
          this.mouseGuitarNote =
              (Song.Model.GuitarString)(int)((e.X - rectFretboard.X + BorderX / 2) / sw);
          // Example with Y=60, sh=30, BorderX=10: y=70 gives (10+5-15)/30+1=1, fret 1; y=60 gives
          // 0.67, so 0. The int cast truncates toward zero, so results between -1 and 1 all become
          // 0.
          this.mouseGuitarPosition =
              (int)((e.Y - rectFretboard.Y + BorderX / 2 - sh / 2) / sh + 1);
          // Results above 5 and exactly 0 become -1, so the click handler does not place a note
          // there.
          if(this.mouseGuitarPosition > 5 || this.mouseGuitarPosition == 0)
            this.mouseGuitarPosition = -1;
        }
      }
      
      if(this.guitarChordAction == GuitarChordAction.eO ||
         this.guitarChordAction == GuitarChordAction.eX)
      {// O/X action
        // Unlike the note and barre tools, there is no border slack and no clamping; paint and
        // click act only when the result is 0.
        if(e.X >= rectFretboard.X && e.X < rectFretboard.X + sw * 5)
        {
          this.mouseGuitarNote =
              (Song.Model.GuitarString)(int)((e.X - rectFretboard.X + BorderX / 2) / sw);
          this.mouseGuitarPosition =
              (int)((e.Y - rectFretboard.Y + BorderX / 2 - sh / 2) / sh + 1);
        }
      }
      
      if(this.guitarChordAction == GuitarChordAction.eMpare)
      { // Mpare (barre) action
        if(e.X + BorderX / 2 >= rectFretboard.X && e.X < rectFretboard.X + sw * 5 + BorderX / 2)
        {
          this.mouseGuitarNote =
              (Song.Model.GuitarString)(int)((e.X - rectFretboard.X + BorderX / 2) / sw);
          this.mouseGuitarPosition =
              (int)((e.Y - rectFretboard.Y + BorderX / 2 - sh / 2) / sh + 1);
          if(this.mouseGuitarPosition > 5 || this.mouseGuitarPosition == 0)
          {
            this.mouseGuitarPosition = -1;
          }

          // While a barre is pending, its end string follows the pointer so the preview stretches
          // as the mouse moves.
          if(this.mouseMparePosition > 0)
            this.mouseMpareNotes[1] = this.mouseGuitarNote;
        }
      }
      
      pnlDraw.Invalidate();
    }

    private void pnlDraw_MouseClick(object sender, MouseEventArgs e)
    {
      if(this.guitarChordAction == GuitarChordAction.eNote)
      { // Notes on the Fretboard.
        // Setting the value adds the string or replaces its fret, so a string holds one fret at
        // most.
        if (this.mouseGuitarPosition > 0)
        {
          this.curGuitarChord.GuitarStrings[this.mouseGuitarNote] = this.mouseGuitarPosition;
        }
      }
      else 
      {
        if(this.guitarChordAction == GuitarChordAction.eO ||
           this.guitarChordAction == GuitarChordAction.eX)
        { // O/X notes.
          if(this.mouseGuitarPosition == 0)
          {
            // GuitarStrings uses 0 for O and -1 for X. A mark is refused on a string inside the
            // barre's span: with a barre over strings 1 and 4, O on string 2 is ignored and O on
            // string 5 is set.
            if(this.curGuitarChord.MpareGuitarPosition == -1 ||
               Math.Min((int)this.curGuitarChord.MpareGuitarString[0], (int)this.curGuitarChord.MpareGuitarString[1]) >
               (int)this.mouseGuitarNote ||
               Math.Max((int)this.curGuitarChord.MpareGuitarString[0], (int)this.curGuitarChord.MpareGuitarString[1]) <
               (int)this.mouseGuitarNote )
                 
            {
              this.curGuitarChord.GuitarStrings[this.mouseGuitarNote] =
                  (this.guitarChordAction == GuitarChordAction.eO ? 0 : -1);
            }
          }
        }
        else if(this.guitarChordAction == GuitarChordAction.eMpare)
        { // Barre
          // A value of 0 means no barre is in progress. The first click stores the fret and start
          // string; off the frets it leaves 0. The second click sets only the end string, commits
          // a copy of both ends at the first fret, and resets this to 0.
          if(this.mouseMparePosition == 0)
          {   
            this.mouseMparePosition = Math.Max(this.mouseGuitarPosition, 0);
            this.mouseMpareNotes[0] = this.mouseGuitarNote;
          }
          else
          {
            mouseMpareNotes[1] = mouseGuitarNote;
            this.curGuitarChord.MpareGuitarPosition = this.mouseMparePosition;
            // Without the copy, the next barre's mouse moves would write mouseMpareNotes[1] into
            // this chord's barre.
            this.curGuitarChord.MpareGuitarString = (Song.Model.GuitarString[])mouseMpareNotes.Clone();
            this.mouseMparePosition = 0;
          }
        }
      }

      // Check the Strings - O - X notes belong to Mpare.
      GuitarChordPaint.CheckBarre(ref this.curGuitarChord);
      // Repaints after the barre check, so the panel shows the state that check left.
      pnlDraw.Invalidate();
    }

# endregion

# region Toolbars

    private void toolStringNote_Click(object sender, EventArgs e)
    {
      this.guitarChordAction = GuitarChordAction.eNote;
      this.UpdateToolbarUI();
    }

    private void toolO_Click(object sender, EventArgs e)
    {
      this.guitarChordAction = GuitarChordAction.eO;
      this.UpdateToolbarUI();
    }

    private void toolX_Click(object sender, EventArgs e)
    {
      this.guitarChordAction = GuitarChordAction.eX;
      this.UpdateToolbarUI();
    }

    private void toolMpare_Click(object sender, EventArgs e)
    {
      // The barre tool does not clear mouseMparePosition, so a barre begun earlier is still
      // pending when this tool is picked again.
      this.guitarChordAction = GuitarChordAction.eMpare;
      this.UpdateToolbarUI();
    }

    private void toolMpareDelete_Click(object sender, EventArgs e)
    {
      // -1 is the no-barre value tested by the O/X click; MpareGuitarString keeps its old ends.
      this.curGuitarChord.MpareGuitarPosition = -1;
      pnlDraw.Invalidate();
    }

    /// <summary>
    /// Setting the position index fires toolCmbPositions_SelectedIndexChanged, which writes the
    /// same position back and repaints.
    /// </summary>
    private void UpdateToolbarUI()
    {
      this.toolStringNote.Checked = (this.guitarChordAction == GuitarChordAction.eNote);
      this.toolO.Checked          = (this.guitarChordAction == GuitarChordAction.eO);
      this.toolX.Checked          = (this.guitarChordAction == GuitarChordAction.eX);
      this.toolMpare.Checked      = (this.guitarChordAction == GuitarChordAction.eMpare);

      // Update the position combo.
      this.toolCmbPositions.SelectedIndex = this.curGuitarChord.GuitarPosition - 1;
    }

    /// <summary>
    /// The list is the variation numbers, then "Add new..." last: 3 variations give 1, 2, 3, "Add
    /// new..."; none gives 1, "Add new...". Selecting the chord's variation fires the handler,
    /// which loads that variation into curGuitarChord.
    /// </summary>
    private void UpdateVariations()
    {
      this.toolCmbVariations.Items.Clear();
      int numVariation = this.guitarChordManager.GetVariationNumber(this.curChord);
      if(numVariation == 0)
        this.toolCmbVariations.Items.Add(1);
      for(int i = 0; i < numVariation; ++i)
        this.toolCmbVariations.Items.Add(i + 1);
      this.toolCmbVariations.Items.Add("Add new...");

      // Select the variation of the current chord.
      this.toolCmbVariations.SelectedIndex = guitarChordManager.GetVariation(curChord);
    }

    private void toolCmbVariations_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Set while this handler changes its own selection, so the nested event returns at once.
      if(bSkipOnTextChanged) return;

      int n = this.toolCmbVariations.SelectedIndex;
      // Covers a list with no selection, such as after it is cleared.
      if(n < 0)
        return;

      // Assumption:
      // Always add a new variation ONLY at the end of the combobox contents.
      // You can NEVER add a variation to whatever place is in between the 
      // current combobox content.
      if(n == toolCmbVariations.Items.Count - 1)
      { // Add a new variation at the end of the combobox.
        Song.Model.GuitarChord guitarChord = new Song.Model.GuitarChord();
        guitarChordManager.AddGuitarChord(this.curChord, guitarChord);
        // Example: items 1, 2, "Add new..." with index 2 picked; the new chord is added, "3" is
        // inserted at 2 and "Add new..." moves to 3, so index 2 now loads the new variation.
        this.toolCmbVariations.Items.Insert(n,(n+1).ToString());

        // The flag stays set until the position combo is updated below, so the reselection does
        // not run this handler again.
        bSkipOnTextChanged = true;
        this.toolCmbVariations.SelectedIndex = n;
      }
      // Update the UI with the new chord.
      this.curGuitarChord = guitarChordManager.GetGuitarChord(this.curChord, n);
      pnlDraw.Invalidate();

      // The positions handler does not check this flag; it still runs and writes the same position
      // back.
      bSkipOnTextChanged = true;
      this.toolCmbPositions.SelectedIndex = curGuitarChord.GuitarPosition - 1;
      bSkipOnTextChanged = false;
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
      // Setting DialogResult closes the modal form and Show receives this value.
      this.DialogResult = DialogResult.OK;
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
      this.DialogResult = DialogResult.Cancel;
    }

    private void frmCustomizeGuitarChord_Resize(object sender, EventArgs e)
    {
      // Paint derives the fretboard height from the panel size, so a resize needs a full repaint.
      pnlDraw.Invalidate();
    }

    private void toolExportPng_Click(object sender, EventArgs e)
    {
      // The bitmap has the panel's size, and the chord is drawn without the hover preview.
      using (var temp = new Bitmap(this.pnlDraw.Width, this.pnlDraw.Height))
      {
        using (Graphics g = Graphics.FromImage(temp))
        {

          g.Clear(Color.White);

          PageInfo pageInfo  = new PageInfo(RectangleF.Empty);
          DrawPrms dp        = new DrawPrms(1f, false);
          // Uses sv as last set by the panel paint, so the export matches the on-screen fretboard
          // height.
          GuitarChordPaint.Paint(this.curGuitarChord, g, this.StartingPoint, dp, this.sv, ref pageInfo);

        }

        using (SaveFileDialog save = new SaveFileDialog() {
                  Title = "Export chord",
                  Filter = "Bitmap file (*.bmp) | *.bmp"
               })
        {
          save.FileName = "MyChord.bmp";
          if(save.ShowDialog() == DialogResult.OK)
          {
            temp.Save(save.FileName, System.Drawing.Imaging.ImageFormat.Bmp);
          }
        }
      }
    }

    private void toolCmbPositions_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Index 4 gives position 5; an empty selection, index -1, gives 0.
      this.curGuitarChord.GuitarPosition = this.toolCmbPositions.SelectedIndex + 1;
      pnlDraw.Invalidate();
    }

# endregion

# region Static entry functions

    public static DialogResult Show(SongDatabaseX songDatabase, Song.Model.SymbolManager symbolManager,
                                   GuitarChordManager guitarChordManager, Song.Model.Chord curChord,
                                   out int vrf)
    {
      var frm = new CustomizeGuitarChordForm(Program.GetService<SettingsManager>(), songDatabase, symbolManager, guitarChordManager, curChord, Program.GetService<Common.AppConfiguration>());
      DialogResult dr = frm.ShowDialog();
      // Without OK, vrf stays 0.
      vrf = 0;
      if(dr == DialogResult.OK)
      {
        // The variation combo index, which is also the index passed to GetGuitarChord.
        vrf = frm.toolCmbVariations.SelectedIndex;
        // Save it to the xml
        guitarChordManager.Save(frm.config.AppFolder + "\\GuitarChords.xml");
      }
      else
      { // Reload back
        // Reloading drops unsaved changes held by the manager, such as variations added in this
        // dialog.
        guitarChordManager.Load(frm.config.AppFolder + "\\GuitarChords.xml");
      }
      return dr;
    }

# endregion

  }
}
