/*
 * Shows a vertical list of ucStickableButton items, one per song ID and text pair, capped at
 * MaxItems. AddItem creates a button, tracks it in ucList, hosts it as a child and relays its
 * click and anchor events outward as OnSongClick and OnSongAnchor, carrying the song ID.
 * ClearItems detaches those handlers, removes and disposes the buttons and empties ucList, so the
 * cap applies afresh.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Solberio.UserControls
{
    public partial class StickableListControl : UserControl
    {
        /// <summary>
        /// Every button AddItem created since the last ClearItems; its count is what MaxItems is
        /// checked against.
        /// </summary>
        private List<ucStickableButton> ucList = new List<ucStickableButton>();

        public int MaxItems
        {
            get;
            set;
        }

        public StickableListControl()
        {
            this.InitializeComponent();
        }

        public void AddItem(KeyValuePair<Guid, string> item, Boolean hasAnchor)
        {
            // MaxItems defaults to 0, so nothing is added until it is set; with MaxItems 3, a
            // fourth call returns without creating a button.
            if (ucList.Count >= MaxItems)
                return;

            ucStickableButton uc = new ucStickableButton();

            this.ucList.Add(uc);

            this.Controls.Add(uc);

            uc.Dock = DockStyle.Top;
            uc.HasAnchor = hasAnchor;
            uc.SongID = item.Key;
            uc.SongText = item.Value;
            uc.OnSongAnchor += this.uc_OnSongAnchor;
            uc.Click += this.uc_Click;
        }

        public void ClearItems()
        {
            // Walks backwards so that removing a child does not shift the indexes still to be
            // visited.
            for (int i = this.Controls.Count - 1; i >= 0; i--)
                if (this.Controls[i] is ucStickableButton)
                {
                    ((ucStickableButton)this.Controls[i]).Click -= this.uc_Click;
                    ((ucStickableButton)this.Controls[i]).OnSongAnchor -= this.uc_OnSongAnchor;
                    this.Controls.Remove((ucStickableButton)this.Controls[i]);



                }
            // The removed buttons are released. Reset so AddItem counts from zero again.
            foreach (ucStickableButton uc in this.ucList)
                uc.Dispose();
            this.ucList.Clear();
        }

        private void uc_Click(object sender, EventArgs e)
        {
            // Any exception thrown by a subscriber is caught and dropped, so it never reaches the
            // button's click dispatch.
            if (OnSongClick != null)
                try
                {
                    OnSongClick(((ucStickableButton)sender).SongID);
                }
                catch
                {
                }
        }

        private void uc_OnSongAnchor(Guid ID, Boolean bAnchor)
        {
            if (OnSongAnchor != null)
                try
                {
                    OnSongAnchor(ID, bAnchor);
                }
                catch
                {
                }
        }

        public delegate void OnSongClick_Handler(Guid ID);
        public event OnSongClick_Handler OnSongClick;

        public delegate void OnSongAnchor_Handler(Guid ID, Boolean bAnchor);
        public event OnSongAnchor_Handler OnSongAnchor;
    }
}
