/*
 * Asks for one name: the title and an optional starting name are shown on Load, and OnUpdateName
 * passes the result to the owner. OK sends the typed text but refuses an empty box, while Cancel
 * sends string.Empty. An empty name reaching a subscriber therefore means the user cancelled.
 */
using System;
using System.Windows.Forms;

namespace Solberio.UserControls.Options
{
  public partial class ucNameSet : UserControl
  {

    public delegate void UpdateName(string name);

    public event UpdateName OnUpdateName;
    private string title;
    private string name;

    private void FireUpdateName(string name)
    {
      if (OnUpdateName != null)
        OnUpdateName(name);
    }

    public ucNameSet(string title, string name = "")
    {
      InitializeComponent();
      this.title = title;
      this.name = name;

    }

    private void ucNameSet_Load(object sender, EventArgs e)
    {
      lblTitle.Text = title;
      // An existing name is preselected so typing replaces it.
      if (name != string.Empty)
      {
        txtName.Text = name;
        txtName.SelectAll();
      }
      txtName.Focus();
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
      if (txtName.Text == string.Empty)
      {
        MessageBox.Show("Value cannot be empty.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return;
      }
      FireUpdateName(txtName.Text);
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
      FireUpdateName(string.Empty);

    }
  }
}
