/*
 * Edits a list of games held in a copy of the caller's Games, each filed under one of four
 * branches shown as list-view groups. The list view, the branch combo and the branch image all use
 * the same index into masBranches. LoadGames rebuilds the view from the copy after every add, edit
 * or delete, then reselects the game that was touched. Renames gather in mcRenames and reach the
 * caller's ModifiedGames only when Ok is clicked; GetGames then returns the edited copy.
 */
using System;
using System.Windows.Forms;

namespace Sarah
{
    /// <summary>
    /// The games register, grouped by branch. It works on a copy: Ok hands it back through
    /// GetGames, Annulla leaves the caller's games as they were. Each rename is recorded for the
    /// circuits when Ok is taken.
    /// </summary>
    public class fGames : Form
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The order here must match the order of the groups added in the constructor: index i is
        /// the group, the combo entry and the image 10 + i of branch i.
        /// </summary>
        private static readonly string[] masBranches = { Properties.Resources.KoH, Properties.Resources.KoD, Properties.Resources.KoC, Properties.Resources.KoS };

        private readonly Games mcGames;
        private readonly ModifiedGames mcModifiedGames;
        /// <summary>
        /// Pending renames are kept apart so that Annulla adds nothing to the caller's list.
        /// </summary>
        private readonly ModifiedGames mcRenames = new ModifiedGames();

        private ListView lvGames;
        private ColumnHeader chName;
        private Label lName;
        private TextBox tbName;
        private Label lBranch;
        private ComboBox cbBranch;
        private Button bAdd;
        private Button bEdit;
        private Button bDelete;
        private Button bOk;
        private Button bCancel;

        public fGames(ImageList ilImages, Games cGames, ModifiedGames cModifiedGames, int iWidth, int iHeight)
        {
            InitializeComponent();
            Dialogs.Resize(this, iWidth, iHeight);
            lvGames.SmallImageList = ilImages;
            lvGames.LargeImageList = ilImages;
            lvGames.Groups.Add(new ListViewGroup(Properties.Resources.KingOfHearts, HorizontalAlignment.Left));
            lvGames.Groups.Add(new ListViewGroup(Properties.Resources.KingOfDiamonds, HorizontalAlignment.Left));
            lvGames.Groups.Add(new ListViewGroup(Properties.Resources.KingOfClubs, HorizontalAlignment.Left));
            lvGames.Groups.Add(new ListViewGroup(Properties.Resources.KingOfSpades, HorizontalAlignment.Left));
            foreach (ListViewGroup lvGroup in lvGames.Groups)
            {
                cbBranch.Items.Add(lvGroup.Header);
            }
            cbBranch.SelectedIndex = 0;
            // Edits go to this clone, so the caller's Games stays untouched if the dialog is
            // cancelled.
            mcGames = Dialogs.Clone(cGames);
            mcModifiedGames = cModifiedGames;
            LoadGames(null);
        }

        public Games GetGames()
        {
            return mcGames;
        }

        private void LoadGames(Game gSelected)
        {
            mcGames.lGames.Sort((x, y) => string.Compare(x.sName, y.sName, StringComparison.CurrentCultureIgnoreCase));
            lvGames.Items.Clear();
            foreach (Game gGame in mcGames.lGames)
            {
                ListViewItem lvItem = lvGames.Items.Add(gGame.sName);
                // A branch not found in masBranches gives -1, so the game is listed with no group
                // and no branch image.
                int iBranch = Array.IndexOf(masBranches, gGame.sBranch);
                if (iBranch >= 0)
                {
                    lvItem.Group = lvGames.Groups[iBranch];
                    // For example, branch 2 gets image 12.
                    lvItem.ImageIndex = 10 + iBranch;
                }
                lvItem.Tag = gGame;
                // Only the game passed in ends up selected; passing null clears the selection.
                lvItem.Selected = gGame == gSelected;
            }
        }

        private Game Selected()
        {
            return lvGames.SelectedItems.Count > 0 ? (Game)lvGames.SelectedItems[0].Tag : null;
        }

        private void lvGames_SelectedIndexChanged(object sender, EventArgs e)
        {
            Game gGame = Selected();
            if (gGame == null)
            {
                return;
            }
            tbName.Text = gGame.sName;
            // Math.Max turns an unknown branch (-1) into the first entry, so the combo always
            // shows a valid index.
            cbBranch.SelectedIndex = Math.Max(0, Array.IndexOf(masBranches, gGame.sBranch));
        }

        /// <summary>Copies the fields into the game; an empty or repeated name is refused.</summary>
        private bool SetGame(Game gGame)
        {
            string sName = tbName.Text.Trim();
            // The check is exact and case-sensitive. The g != gGame test lets an edit keep its own
            // name, while a new game is not yet in the list, so every stored name counts against
            // it.
            if (string.IsNullOrEmpty(sName) || mcGames.lGames.Exists(g => g != gGame && g.sName == sName))
            {
                MessageBox.Show("Il nome del gioco è obbligatorio e non può ripetersi.", Properties.Resources.MsgError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            gGame.sName = sName;
            // SelectedIndex is never -1 here, because the constructor selects entry 0 and the
            // drop-down list style allows no free text.
            gGame.sBranch = masBranches[cbBranch.SelectedIndex];
            return true;
        }

        private void bAdd_Click(object sender, EventArgs e)
        {
            Game gGame = new Game();
            if (SetGame(gGame))
            {
                mcGames.lGames.Add(gGame);
                LoadGames(gGame);
            }
        }

        private void bEdit_Click(object sender, EventArgs e)
        {
            Game gGame = Selected();
            if (gGame == null)
            {
                return;
            }
            string sOldName = gGame.sName;
            if (SetGame(gGame))
            {
                // Only a real change is recorded; renaming A to B and then B to C records two
                // entries, in that order.
                if (sOldName != gGame.sName)
                {
                    mcRenames.lModifiedGames.Add(new ModifiedGame { sOldName = sOldName, sName = gGame.sName });
                }
                LoadGames(gGame);
            }
        }

        private void bDelete_Click(object sender, EventArgs e)
        {
            Game gGame = Selected();
            if (gGame == null)
            {
                return;
            }
            if (MessageBox.Show("Cancellare il gioco " + gGame.sName + "?", Properties.Resources.MsgWarning, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                mcGames.lGames.Remove(gGame);
                LoadGames(null);
            }
        }

        private void bOk_Click(object sender, EventArgs e)
        {
            // The renames are appended rather than replacing the list, so entries already in the
            // caller's list are kept.
            mcModifiedGames.lModifiedGames.AddRange(mcRenames.lModifiedGames);
            DialogResult = DialogResult.OK;
        }

        private void bCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lvGames = new System.Windows.Forms.ListView();
            this.chName = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.lName = new System.Windows.Forms.Label();
            this.tbName = new System.Windows.Forms.TextBox();
            this.lBranch = new System.Windows.Forms.Label();
            this.cbBranch = new System.Windows.Forms.ComboBox();
            this.bAdd = new System.Windows.Forms.Button();
            this.bEdit = new System.Windows.Forms.Button();
            this.bDelete = new System.Windows.Forms.Button();
            this.bOk = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lvGames
            // 
            this.lvGames.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvGames.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chName});
            this.lvGames.FullRowSelect = true;
            this.lvGames.HideSelection = false;
            this.lvGames.Location = new System.Drawing.Point(3, 12);
            this.lvGames.MultiSelect = false;
            this.lvGames.Name = "lvGames";
            this.lvGames.Size = new System.Drawing.Size(488, 280);
            this.lvGames.TabIndex = 0;
            this.lvGames.UseCompatibleStateImageBehavior = false;
            this.lvGames.View = System.Windows.Forms.View.Tile;
            this.lvGames.SelectedIndexChanged += new System.EventHandler(this.lvGames_SelectedIndexChanged);
            // 
            // chName
            // 
            this.chName.Text = "Gioco";
            this.chName.Width = 240;
            // 
            // lName
            // 
            this.lName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lName.Location = new System.Drawing.Point(3, 303);
            this.lName.Name = "lName";
            this.lName.Size = new System.Drawing.Size(45, 13);
            this.lName.Text = "Gioco";
            // 
            // tbName
            // 
            this.tbName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tbName.Location = new System.Drawing.Point(50, 300);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(180, 22);
            this.tbName.TabIndex = 1;
            // 
            // lBranch
            // 
            this.lBranch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lBranch.Location = new System.Drawing.Point(240, 303);
            this.lBranch.Name = "lBranch";
            this.lBranch.Size = new System.Drawing.Size(65, 13);
            this.lBranch.Text = "Categoria";
            // 
            // cbBranch
            // 
            this.cbBranch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbBranch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBranch.Location = new System.Drawing.Point(308, 300);
            this.cbBranch.Name = "cbBranch";
            this.cbBranch.Size = new System.Drawing.Size(150, 21);
            this.cbBranch.TabIndex = 2;
            // 
            // bAdd
            // 
            this.bAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bAdd.Location = new System.Drawing.Point(497, 268);
            this.bAdd.Name = "bAdd";
            this.bAdd.Size = new System.Drawing.Size(75, 23);
            this.bAdd.TabIndex = 3;
            this.bAdd.Text = "Aggiungi";
            this.bAdd.UseVisualStyleBackColor = true;
            this.bAdd.Click += new System.EventHandler(this.bAdd_Click);
            // 
            // bEdit
            // 
            this.bEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bEdit.Location = new System.Drawing.Point(497, 297);
            this.bEdit.Name = "bEdit";
            this.bEdit.Size = new System.Drawing.Size(75, 23);
            this.bEdit.TabIndex = 4;
            this.bEdit.Text = "Modifica";
            this.bEdit.UseVisualStyleBackColor = true;
            this.bEdit.Click += new System.EventHandler(this.bEdit_Click);
            // 
            // bDelete
            // 
            this.bDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bDelete.Location = new System.Drawing.Point(497, 326);
            this.bDelete.Name = "bDelete";
            this.bDelete.Size = new System.Drawing.Size(75, 23);
            this.bDelete.TabIndex = 5;
            this.bDelete.Text = "Cancella";
            this.bDelete.UseVisualStyleBackColor = true;
            this.bDelete.Click += new System.EventHandler(this.bDelete_Click);
            // 
            // bOk
            // 
            this.bOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bOk.Location = new System.Drawing.Point(497, 12);
            this.bOk.Name = "bOk";
            this.bOk.Size = new System.Drawing.Size(75, 23);
            this.bOk.TabIndex = 6;
            this.bOk.Text = "Ok";
            this.bOk.UseVisualStyleBackColor = true;
            this.bOk.Click += new System.EventHandler(this.bOk_Click);
            // 
            // bCancel
            // 
            this.bCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Location = new System.Drawing.Point(497, 41);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(75, 23);
            this.bCancel.TabIndex = 7;
            this.bCancel.Text = "Annulla";
            this.bCancel.UseVisualStyleBackColor = true;
            this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
            // 
            // fGames
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bCancel;
            this.ClientSize = new System.Drawing.Size(584, 361);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.bOk);
            this.Controls.Add(this.bDelete);
            this.Controls.Add(this.bEdit);
            this.Controls.Add(this.bAdd);
            this.Controls.Add(this.cbBranch);
            this.Controls.Add(this.lBranch);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.lName);
            this.Controls.Add(this.lvGames);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "fGames";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Anagrafica giochi";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
