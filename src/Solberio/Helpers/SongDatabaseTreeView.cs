using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Common;
using Solberio.UserControls;
using SongDatabase.Services;

namespace Solberio.Helpers
{
    /// <summary>
    /// The song library as a tree: the catalogue's songs that pass the filters, under one node per
    /// value of the field chosen for sorting (sorted by title: the songs alone). A click on a song
    /// opens it. As a selector it shows check boxes instead and opens nothing.
    /// </summary>
    public class SongDatabaseTreeView : DoubleBufferedTreeView
    {
        public enum sorting
        {
            Title,
            Artist,
            Writer,
            Composer,
            Kind
        }

        private readonly SongDatabaseX songDatabase;
        private readonly AppConfiguration config;
        private List<string> checkedItems = new List<string>();
        private bool isSelector;
        /// <summary>
        /// Set while the tree itself checks nodes, so AfterCheck does not walk the children again.
        /// </summary>
        private bool checking;

        public SongDatabaseTreeView()
        {
            this.songDatabase = Program.GetService<SongDatabaseX>();
            this.config = Program.GetService<AppConfiguration>();
        }

        /// <summary>
        /// The IDs of the checked songs.
        /// </summary>
        public List<string> CheckedItems
        {
            get { return checkedItems; }
            set
            {
                checkedItems = value ?? new List<string>();
                CheckNodes(this.Nodes);
            }
        }

        /// <summary>
        /// Selector mode: check boxes to choose songs; a click opens nothing.
        /// </summary>
        [DefaultValue(false)]
        public bool IsSelector
        {
            get { return isSelector; }
            set
            {
                isSelector = value;
                this.CheckBoxes = value;
            }
        }

        public void UpdateList(sorting sort, string title, string artist, string writer, string composer, string kind)
        {
            if (songDatabase == null)
                return;

            string groupColumn = sort.ToString();
            var rows = songDatabase.SelectSongTable("")
                .Where(r => Matches(r, "Title", title) && Matches(r, "Artist", artist) && Matches(r, "Writer", writer)
                            && Matches(r, "Composer", composer) && Matches(r, "Kind", kind))
                .OrderBy(r => Field(r, groupColumn), StringComparer.CurrentCultureIgnoreCase)
                .ThenBy(r => Field(r, "Title"), StringComparer.CurrentCultureIgnoreCase);

            this.BeginUpdate();
            this.Nodes.Clear();
            TreeNode group = null;
            foreach (DataRow row in rows)
            {
                TreeNodeCollection parent = this.Nodes;
                if (sort != sorting.Title)
                {
                    string value = Field(row, groupColumn);
                    string groupText = value == "" ? "(no " + groupColumn.ToLower() + ")" : value;
                    if (group == null || string.Compare(group.Text, groupText, StringComparison.CurrentCultureIgnoreCase) != 0)
                        group = this.Nodes.Add(groupText);
                    parent = group.Nodes;
                }

                TreeNode song = parent.Add(Field(row, "ID"), Field(row, "Title"));
                song.Tag = new Guid(Field(row, "ID"));
                song.ToolTipText = string.Format("Artist: {0}\nWriter: {1}\nComposer: {2}\nKind: {3}",
                    Field(row, "Artist"), Field(row, "Writer"), Field(row, "Composer"), Field(row, "Kind"));
            }
            CheckNodes(this.Nodes);
            this.ExpandAll();
            SelectNodeOfCurrentSong();
            this.EndUpdate();
        }

        public void CheckAllItems(bool check)
        {
            checkedItems.Clear();
            if (check)
                foreach (TreeNode song in SongNodes(this.Nodes))
                    checkedItems.Add(song.Name);
            CheckNodes(this.Nodes);
        }

        public void SelectNodeOfCurrentSong()
        {
            Song.Model.SongData current = songDatabase == null ? null : songDatabase.GetCurrentSong();
            TreeNode[] found = current == null ? new TreeNode[0] : this.Nodes.Find(current.ID.ToString(), true);
            this.SelectedNode = found.Length > 0 ? found[0] : null;
        }

        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseClick(e);
            if (!isSelector && e.Button == MouseButtons.Left && e.Node.Tag is Guid)
                OpenSong((Guid)e.Node.Tag);
        }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            base.OnAfterCheck(e);
            if (checking)
                return;

            // A group checks or unchecks all its songs.
            foreach (TreeNode song in SongNodes(new[] { e.Node }))
            {
                checkedItems.Remove(song.Name);
                if (e.Node.Checked)
                    checkedItems.Add(song.Name);
            }
            CheckNodes(this.Nodes);
        }

        /// <summary>
        /// Opens the song after the open one is saved or its changes are let go.
        /// </summary>
        private void OpenSong(Guid id)
        {
            Song.Model.SongData current = songDatabase.GetCurrentSong();
            if (current != null && current.ID == id)
                return;

            CancelEventArgs cancel = new CancelEventArgs();
            if (!songDatabase.SavePolitely(Forms.MainForm.SavePolitelyDelegate, "There are some unsaved changes.\nWould you like to save these changes?",
                config.ProjectName, cancel, out string error))
            {
                MessageBox.Show("Cannot Save. " + error, config.ProjectName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (cancel.Cancel)
                return;

            try
            {
                songDatabase.OpenSongData(id);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Cannot open the song. " + ex.Message, config.ProjectName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Checks the songs in CheckedItems and the groups all of whose songs are checked.
        /// </summary>
        private void CheckNodes(TreeNodeCollection nodes)
        {
            bool wasChecking = checking;
            checking = true;
            foreach (TreeNode node in nodes)
            {
                bool check = SongNodes(new[] { node }).All(s => checkedItems.Contains(s.Name));
                if (node.Checked != check)
                    node.Checked = check;
                CheckNodes(node.Nodes);
            }
            checking = wasChecking;
        }

        private static IEnumerable<TreeNode> SongNodes(IEnumerable<TreeNode> nodes)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Tag is Guid)
                    yield return node;
                foreach (TreeNode song in SongNodes(node.Nodes.Cast<TreeNode>()))
                    yield return song;
            }
        }

        private static IEnumerable<TreeNode> SongNodes(TreeNodeCollection nodes)
        {
            return SongNodes(nodes.Cast<TreeNode>());
        }

        private static string Field(DataRow row, string column)
        {
            return row[column] == DBNull.Value ? "" : (string)row[column];
        }

        /// <summary>
        /// An empty filter lets every song through; otherwise the field must contain it, in any
        /// case.
        /// </summary>
        private static bool Matches(DataRow row, string column, string filter)
        {
            return string.IsNullOrEmpty(filter) || Field(row, column).IndexOf(filter, StringComparison.CurrentCultureIgnoreCase) >= 0;
        }
    }
}
