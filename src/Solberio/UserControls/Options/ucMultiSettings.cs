/*
 * Edits the multi-symbol fields of a shared SongViewParams object in place. Each handler writes
 * its field, calls SetInterface to redraw the controls from the params, and raises
 * OnUpdateMultiSymbol so a subscriber can redraw. MultiPosition values 0, 1 and 2 map to the three
 * radio buttons.
 */
using SongDatabase.Services;
using System;
using System.Windows.Forms;

namespace Solberio.UserControls.Options
{
  public partial class ucMultiSettings : UserControl
  {
    private SongViewParams songViewParams;
    #region events
    public delegate void UpdateMultiSymbol();

    public event UpdateMultiSymbol OnUpdateMultiSymbol;

    /// <summary>
    /// The null check is needed because invoking an event with no subscribers would throw. During
    /// the constructor none are attached yet.
    /// </summary>
    private void FireUpdateMultiSymbol()
    {
      if (OnUpdateMultiSymbol != null)
        OnUpdateMultiSymbol();
    }

    #endregion
    #region constructors


    public ucMultiSettings(SongViewParams songViewParams)
    {
      InitializeComponent();
      this.songViewParams = songViewParams;
      SetInterface();

    }
    #endregion
    #region details
    /// <summary>
    /// Changing Checked here raises the CheckedChanged handlers, which call back into this method.
    /// The nested pass writes the same params values, so it changes nothing more. For position 2
    /// the slider is disabled and shows 0, but MultiOffset keeps its stored value.
    /// </summary>
    private void SetInterface()
    {
      this.radioEndOfApply.Checked = songViewParams.MultiPosition == 0;
      this.radioEndOfAll.Checked = songViewParams.MultiPosition == 1;
      this.radioEndOfPage.Checked = songViewParams.MultiPosition == 2;
      this.chkDisable.Checked = songViewParams.MultiDisable;
      this.chkHats.Checked = songViewParams.MultiHat;
      if (songViewParams.MultiPosition == 2)
      {
        this.trackSpace.Enabled = false;
        this.trackSpace.Value = 0;
      }
      else
      {
        this.trackSpace.Enabled = true;
        this.trackSpace.Value = songViewParams.MultiOffset;
      }

    }

    #endregion
    #region ui events
    private void radioEndOfApply_CheckedChanged(object sender, EventArgs e)
    {
      UpdatePosition();
    }

    private void radioEndOfAll_CheckedChanged(object sender, EventArgs e)
    {
      UpdatePosition();
    }

    private void radioEndOfPage_CheckedChanged(object sender, EventArgs e)
    {
      UpdatePosition();
    }

    private void chkDisable_CheckedChanged(object sender, EventArgs e)
    {
      this.songViewParams.MultiDisable = chkDisable.Checked;
      SetInterface();
      this.FireUpdateMultiSymbol();
    }

    /// <summary>
    /// A radio click raises CheckedChanged on the button being cleared as well as the one being
    /// set, so this can run twice. Each pass reads whichever button is checked; if none is,
    /// MultiPosition stays unchanged.
    /// </summary>
    private void UpdatePosition()
    {
      if (radioEndOfApply.Checked)
        this.songViewParams.MultiPosition = 0;
      else if (radioEndOfAll.Checked)
        this.songViewParams.MultiPosition = 1;
      else if (radioEndOfPage.Checked)
        this.songViewParams.MultiPosition = 2;

      SetInterface();
      this.FireUpdateMultiSymbol();
    }

    private void trackSpace_Scroll(object sender, ScrollEventArgs e)
    {

      this.songViewParams.MultiOffset = this.trackSpace.Value;
      SetInterface();
      this.FireUpdateMultiSymbol();
    }
    #endregion

    private void chkHats_CheckedChanged(object sender, EventArgs e)
    {
      this.songViewParams.MultiHat = this.chkHats.Checked;
      SetInterface();
      this.FireUpdateMultiSymbol();
    }
  }
}
