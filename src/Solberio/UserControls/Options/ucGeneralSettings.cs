/*
 * Binds the General options page to the settings store. Load copies four stored values, with
 * defaults, into the check boxes and number box, then hands the store to the song folder picker.
 * Each control's change handler writes its new value straight back under the same key, so there is
 * no separate save step.
 */
using SongDatabase.Services;
using System;
using System.Windows.Forms;

namespace Solberio.UserControls.Options
{
  public partial class ucGeneralSettings : UserControl
  {
    private SettingsManager settingsManager;

    public ucGeneralSettings(SettingsManager settingsManager)
    {
      this.InitializeComponent();

      this.settingsManager = settingsManager;

    }

    #region FormLoad
    private void ucGeneralSettings_Load(object sender, System.EventArgs e)
    {
      // Setting Checked raises CheckedChanged only when the value differs. That handler then
      // writes the same value back to the store.
      this.chkShowStartup.Checked = settingsManager.GetBool("General/StartUpPage", true);
      this.chkAutoChords.Checked = settingsManager.GetBool("General/AutoChords", true);
      this.chkSuppressDPI.Checked = settingsManager.GetBool("General/SuppressDPIWarning", false);

      // The stored number must lie within the box's range (minimum 2, default maximum 100),
      // because NumericUpDown.Value throws outside it. The default of 4 fits.
      this.txtMaxMSVaalue.Value = (decimal)settingsManager.GetInt32("General/MaxMSValue", 4);

      this.ucSetSongFolder1.SettingsManager = settingsManager;

    }
    #endregion


    #region other UI Events
    private void chkShowStartup_CheckedChanged(object sender, System.EventArgs e)
    {
      settingsManager.SetBool("General/StartUpPage", this.chkShowStartup.Checked);
    }

    private void chkAutoChords_CheckedChanged(object sender, System.EventArgs e)
    {
      settingsManager.SetBool("General/AutoChords", this.chkAutoChords.Checked);
    }
    private void chkSuppressDPI_CheckedChanged(object sender, System.EventArgs e)
    {
      settingsManager.SetBool("General/SuppressDPIWarning", this.chkSuppressDPI.Checked);
    }

    private void txtMaxMSVaalue_ValueChanged(object sender, System.EventArgs e)
    {
      settingsManager.SetInt32("General/MaxMSValue", (int)this.txtMaxMSVaalue.Value);
    }
    #endregion

  }
}
