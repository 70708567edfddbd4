/*
 * Lets the user pick, create, rename and delete the sheet tags held by a SheetTagManager. A sorted
 * drop-down lists the tag names. The panel below holds one swappable control at a time: a UcFormat
 * editor for the selected tag, a ucNameSet prompt while a name is entered, or a placeholder label
 * when no tags exist. Name prompts call back into OnCreateNew or OnRename, which reload the list
 * and reselect the resulting name. Format edits are forwarded to the owner through
 * OnUpdateTagSheets.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Song.Model;

namespace Solberio.UserControls.Options
{
    public partial class ucSheetTag : UserControl
    {
        SheetTagManager sheetTagManager;
        Control curPropertiesControl;
        /// <summary>
        /// Only controls whether the New, Rename and Delete buttons are visible.
        /// </summary>
        bool bEnableEdit;

        public delegate void UpdateTagSheets();

        public event UpdateTagSheets OnUpdateTagSheets;
        void FireUpdateTagSheets()
        {
            if (OnUpdateTagSheets != null)
                OnUpdateTagSheets();
        }

        public ucSheetTag(SheetTagManager sheetTagManager, bool bEnableEdit)
        {
            this.sheetTagManager = sheetTagManager;
            this.bEnableEdit = bEnableEdit;

            // This call is required by the Windows Form Designer.
            InitializeComponent();
        }

        private void ucSheetTag_Load(object sender, EventArgs e)
        {
            InitializeCombo();

            btnNew.Visible = bEnableEdit;
            btnEdit.Visible = bEnableEdit;
            btnDelete.Visible = bEnableEdit;

            toolTipNew.SetToolTip(btnNew, "New sheet tag");
            toolTipRename.SetToolTip(btnEdit, "Rename sheet tag");
            toolTipDelete.SetToolTip(btnDelete, "Delete sheet tag");
        }

        private void cmbTagSheets_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The previous panel control is removed and disposed before the early return, so an
            // empty selection leaves the panel blank.
            if (curPropertiesControl != null)
                pnlTagProperties.Controls.Remove(curPropertiesControl);
            curPropertiesControl?.Dispose();

            int i = cmbTagSheets.SelectedIndex;
            if (i < 0)
                return;

            // Tags are looked up by the name shown in the list; if the manager has no such tag,
            // the panel stays empty.
            SheetTag sheetTag = sheetTagManager.Find(cmbTagSheets.Items[i].ToString());
            if (sheetTag != null)
            {
                // The editor's OnUpdateFormat is forwarded to FireUpdateTagSheets, so each format
                // change reaches the owner.
                curPropertiesControl = new UcFormat(sheetTag, UcFormat.eFormatKind.eSheetTagFormat);
                ((UcFormat)curPropertiesControl).OnUpdateFormat += FireUpdateTagSheets;
                pnlTagProperties.Controls.Add(curPropertiesControl);
            }
        }

        private void InitializeCombo()
        {
            cmbTagSheets.Items.Clear();
            foreach (string name in sheetTagManager.GetNames())
                cmbTagSheets.Items.Add(name);

            int n = cmbTagSheets.Items.Count;
            // After Items.Clear the selection is -1, so setting index 0 raises
            // SelectedIndexChanged and builds the editor for the alphabetically first name.
            if (n > 0)
                cmbTagSheets.SelectedIndex = 0;
            else
            {
                pnlTagProperties.Controls.Remove(curPropertiesControl);
                curPropertiesControl?.Dispose();
                curPropertiesControl = new Label();
                curPropertiesControl.Text = "No sheet tags exist.";
                curPropertiesControl.ForeColor = Color.NavajoWhite;
                pnlTagProperties.Controls.Add(curPropertiesControl);
            }

            // Rename and Delete act on the selected tag, so they are enabled only when the list
            // has entries.
            btnDelete.Enabled = n > 0;
            btnEdit.Enabled = n > 0;
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            sheetTagManager.Remove(cmbTagSheets.Items[cmbTagSheets.SelectedIndex].ToString());
            InitializeCombo();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            // The list and buttons stay disabled until a name callback runs, so the selection
            // cannot change while a prompt is open.
            EnableManagingControls(false);
            pnlTagProperties.Controls.Remove(curPropertiesControl);
            curPropertiesControl?.Dispose();
            curPropertiesControl = new ucNameSet("Sheet tag name:", "");
            ((ucNameSet)curPropertiesControl).OnUpdateName += OnCreateNew;
            pnlTagProperties.Controls.Add(curPropertiesControl);
        }

        private void OnCreateNew(string name)
        {
            // The prompt is only detached here; curPropertiesControl still points to it, and the
            // next editor swap in InitializeCombo or the selection handler disposes it.
            pnlTagProperties.Controls.Remove(curPropertiesControl);

            // An empty name cancels and restores the editor for the current selection, or the
            // placeholder when there is none.
            if (name != String.Empty)
            {
                // Add returns false for a duplicate name; the list is still reloaded and that name
                // selected, which shows the editor of the existing tag.
                if (!sheetTagManager.Add(new SheetTagFormat(name)))
                    MessageBox.Show("A sheet tag with this name already exists.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                InitializeCombo();
                cmbTagSheets.SelectedItem = name;
            }
            else if (cmbTagSheets.Items.Count == 0)
                InitializeCombo();
            else
                cmbTagSheets_SelectedIndexChanged(null, null);

            EnableManagingControls(true);
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            EnableManagingControls(false);
            pnlTagProperties.Controls.Remove(curPropertiesControl);
            curPropertiesControl?.Dispose();
            // The prompt starts with the selected name, which OnRename reads again from the combo
            // because the selection stays locked meanwhile.
            curPropertiesControl = new ucNameSet("Sheet tag name:", cmbTagSheets.SelectedItem.ToString());
            ((ucNameSet)curPropertiesControl).OnUpdateName += OnRename;
            pnlTagProperties.Controls.Add(curPropertiesControl);
        }

        private void OnRename(string name)
        {
            pnlTagProperties.Controls.Remove(curPropertiesControl);

            if (name != String.Empty)
            {
                string curName = cmbTagSheets.SelectedItem.ToString();
                SheetTag sheetTag = sheetTagManager.Find(curName);
                if (sheetTag != null)
                    sheetTag.Rename(name);
                InitializeCombo();
                cmbTagSheets.SelectedItem = name;
            }
            else
                cmbTagSheets_SelectedIndexChanged(null, null);

            EnableManagingControls(true);
        }

        private void EnableManagingControls(bool bEnable)
        {
            cmbTagSheets.Enabled = bEnable;
            btnNew.Enabled = bEnable;
            // After re-enabling, Rename and Delete still need a selected entry, so they stay off
            // while the list is empty.
            btnEdit.Enabled = bEnable && cmbTagSheets.SelectedIndex >= 0;
            btnDelete.Enabled = bEnable && cmbTagSheets.SelectedIndex >= 0;
        }
    }
}
