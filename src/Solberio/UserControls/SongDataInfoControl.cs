/*
 * A WinForms user control that edits five song text fields and reports them through events.
 * SetInfo and GetInfo copy values in and out through the properties, which read and write the text
 * boxes directly. The action button raises OnChangeInfo with the current values. When
 * ChangeOnTheFly is set, every edit in any of the five boxes raises it as well. The cancel button
 * raises OnCancelChanges, and the ShowCancel and ShowAction properties hide buttons and recentre
 * the visible ones.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Solberio.UserControls
{
  public partial class SongDataInfoControl : UserControl
  {
    public delegate void ChangeInfo(object sender, string title, string artist, string author, string composer, string kind);

    public delegate void CancelChanges();

    public enum UcInfoAction { Create, Edit }

    public bool ChangeOnTheFly { get => changeOnTheFly; set => changeOnTheFly = value; }

    [Browsable(true)]
    [DefaultValue(UcInfoAction.Create)]
    public UcInfoAction Action
    {
      get => action;
      set
      {
        action = value;
        // Only the caption differs between the two modes; the click raises the same OnChangeInfo
        // event in both.
        switch (action)
        {
          case UcInfoAction.Create:
            btnAction.Text = "Create";
            break;
          case UcInfoAction.Edit:
            btnAction.Text = "Change";
            break;
        }
      }
    }

    [Browsable(true)]
    [DefaultValue(true)]
    public bool ShowCancel
    {
      get => showCancel;
      set
      {
        showCancel = value;
        btnCancel.Visible = showCancel;
        // Positions are recomputed from the control's current width each time a button is shown or
        // hidden.
        RearangeButtons();
      }
    }

    [Browsable(true)]
    [DefaultValue(true)]
    public bool ShowAction
    {
      get => showAction;
      set
      {
        showAction = value;
        btnAction.Visible = showAction;
        RearangeButtons();
      }
    }

    public string Title { get => txtTitle.Text; set => txtTitle.Text = value; }

    public string Artist { get => txtArtist.Text; set => txtArtist.Text = value; }

    public string Author { get => txtAthor.Text; set => txtAthor.Text = value; }

    public string Composer { get => txtComposer.Text; set => txtComposer.Text = value; }

    public string Kind { get => txtKind.Text; set => txtKind.Text = value; }

    public SongDataInfoControl()
    {
      this.InitializeComponent();
    }

    public void SetInfo(string title, string artist, string author, string composer, string kind)
    {
      this.Title = title;
      this.Artist = artist;
      this.Author = author;
      this.Composer = composer;
      this.Kind = kind;
    }

    public void GetInfo(ref string title, ref string artist, ref string author, ref string composer, ref string kind)
    {
      title = this.Title;
      artist = this.Artist;
      author = this.Author;
      composer = this.Composer;
      kind = this.Kind;

    }

    public event ChangeInfo OnChangeInfo;

    private void FireChangeInfo(object sender, string title, string artist, string author, string composer, string kind)
    {
      // The sender parameter is not used; handlers always receive this control as sender.
      if (OnChangeInfo != null)
        OnChangeInfo(this, title, artist, author, composer, kind);
    }

    public event CancelChanges OnCancelChanges;

    private void FireCancelChanges()
    {
      OnCancelChanges?.Invoke();
    }

    private bool changeOnTheFly = false;
    private UcInfoAction action = UcInfoAction.Create;
    private bool showCancel = true;
    private bool showAction = true;

    private void OnAnyTextChanged(object sender, EventArgs e)
    {
      // Off by default, so only the action button raises the event. When it is on, SetInfo raises
      // one event for each field whose text actually changes.
      if (this.changeOnTheFly)
        this.FireChangeInfo(this, this.Title, this.Artist, this.Author, this.Composer, this.Kind);
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
      this.FireChangeInfo(this, this.Title, this.Artist, this.Author, this.Composer, this.Kind);
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
      this.FireCancelChanges();
    }

    private void RearangeButtons()
    {
      // Integer division splits the spare width into three equal gaps. Example: width 235 and two
      // 107-wide buttons give (235 - 214) / 3 = 7, so the action button sits at 7 and cancel at
      // 7*2 + 107 = 121.
      int dist = ((this.Width - (btnAction.Width + btnCancel.Width)) / 3);
      if (this.ShowCancel && this.ShowAction)
      {
        this.btnAction.Left = dist;
        this.btnCancel.Left = dist*2 + this.btnAction.Width;
      }
      else if (this.ShowCancel)
      {
        // With one button the control centres it, e.g. (235 - 107) / 2 = 64. If neither is shown,
        // nothing moves.
        this.btnCancel.Left = (this.Width - this.btnCancel.Width) / 2;
      }
      else if (this.ShowAction)
      {
        this.btnAction.Left = (this.Width - this.btnAction.Width) / 2;
      }
    }

    private void ucSongDataInfo_Load(object sender, EventArgs e)
    {
      // Runs at load so the layout uses the control's width at that time.
      this.RearangeButtons();
    }
  }
}
