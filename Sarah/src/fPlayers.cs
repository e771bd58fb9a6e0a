/*
 * Edits a list of players on a clone of the caller's Players. The list is sorted by last name and
 * name, with an icon for sex and disabled state and grey text for hidden players. LoadPlayers
 * rebuilds the view after each change. Renames go straight into the caller's ModifiedPlayers,
 * which HasScores then uses to update the folder's circuits before searching their scores for the
 * player. Ok writes the clone's list back into the caller's own Players object, and GetPlayers
 * returns that object.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Sarah
{
    /// <summary>
    /// The players register. It works on a copy: Ok puts it back into the caller's players, so
    /// every holder of them sees the edits, Annulla leaves them as they were. Each rename is
    /// recorded for the circuits. A player whom a circuit's scores name is not deleted.
    /// </summary>
    public class fPlayers : Form
    {
        private System.ComponentModel.IContainer components = null;

        private readonly Players mcPlayers;
        /// <summary>
        /// This is the caller's object itself, kept so that Ok can change it in place rather than
        /// hand out a new one.
        /// </summary>
        private readonly Players mcCallerPlayers;
        private readonly ModifiedPlayers mcModifiedPlayers;
        /// <summary>
        /// The folder whose circuits HasScores reads.
        /// </summary>
        private readonly string msPath;

        private ListView lvPlayers;
        private ColumnHeader chLastName;
        private ColumnHeader chName;
        private Label lLastName;
        private Label lName;
        private TextBox tbLastName;
        private TextBox tbName;
        private RadioButton rbMan;
        private RadioButton rbWoman;
        private CheckBox cbHidden;
        private CheckBox cbDisabled;
        private Button bAdd;
        private Button bEdit;
        private Button bDelete;
        private Button bOk;
        private Button bCancel;

        public fPlayers(ImageList ilImages, Players cPlayers, ModifiedPlayers cModifiedPlayers, string sPath, int iYear, int iWidth, int iHeight)
        {
            InitializeComponent();
            Dialogs.Resize(this, iWidth, iHeight);
            lvPlayers.SmallImageList = ilImages;
            mcCallerPlayers = cPlayers;
            mcPlayers = Dialogs.Clone(cPlayers);
            mcModifiedPlayers = cModifiedPlayers;
            msPath = sPath;
            LoadPlayers(null);
        }

        public Players GetPlayers()
        {
            return mcCallerPlayers;
        }

        private void LoadPlayers(Player pSelected)
        {
            // The sort key is the last name, a space, then the name, compared by culture and
            // ignoring case; for last name L and name N the key is "L N".
            mcPlayers.lPlayers.Sort((x, y) => string.Compare(x.sLastName + " " + x.sName, y.sLastName + " " + y.sName, StringComparison.CurrentCultureIgnoreCase));
            lvPlayers.Items.Clear();
            foreach (Player pPlayer in mcPlayers.lPlayers)
            {
                ListViewItem lvItem = lvPlayers.Items.Add(pPlayer.sLastName);
                lvItem.SubItems.Add(pPlayer.sName);
                // Men get image 6, or 8 when disabled; women get 7, or 9 when disabled.
                lvItem.ImageIndex = pPlayer.bMan ? (pPlayer.bDisabled ? 8 : 6) : (pPlayer.bDisabled ? 9 : 7);
                lvItem.ForeColor = pPlayer.bHidden ? SystemColors.GrayText : SystemColors.WindowText;
                lvItem.Tag = pPlayer;
                // Reselects the player just added or edited; null leaves nothing selected.
                lvItem.Selected = pPlayer == pSelected;
            }
        }

        private Player Selected()
        {
            return lvPlayers.SelectedItems.Count > 0 ? (Player)lvPlayers.SelectedItems[0].Tag : null;
        }

        private void lvPlayers_SelectedIndexChanged(object sender, EventArgs e)
        {
            Player pPlayer = Selected();
            if (pPlayer == null)
            {
                return;
            }
            tbLastName.Text = pPlayer.sLastName;
            tbName.Text = pPlayer.sName;
            rbMan.Checked = pPlayer.bMan;
            rbWoman.Checked = !pPlayer.bMan;
            cbHidden.Checked = pPlayer.bHidden;
            cbDisabled.Checked = pPlayer.bDisabled;
        }

        /// <summary>Copies the fields into the player; an empty last name or name is refused.</summary>
        private bool SetPlayer(Player pPlayer)
        {
            // Fields holding only whitespace are refused. Values are stored trimmed, and no check
            // is made for a repeated last name and name pair.
            if (string.IsNullOrWhiteSpace(tbLastName.Text) || string.IsNullOrWhiteSpace(tbName.Text))
            {
                MessageBox.Show("Il cognome e il nome del giocatore sono obbligatori.", Properties.Resources.MsgError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            pPlayer.sLastName = tbLastName.Text.Trim();
            pPlayer.sName = tbName.Text.Trim();
            pPlayer.bMan = rbMan.Checked;
            pPlayer.bHidden = cbHidden.Checked;
            pPlayer.bDisabled = cbDisabled.Checked;
            return true;
        }

        private void bAdd_Click(object sender, EventArgs e)
        {
            Player pPlayer = new Player();
            if (SetPlayer(pPlayer))
            {
                mcPlayers.lPlayers.Add(pPlayer);
                LoadPlayers(pPlayer);
            }
        }

        private void bEdit_Click(object sender, EventArgs e)
        {
            Player pPlayer = Selected();
            if (pPlayer == null)
            {
                return;
            }
            string sOldLastName = pPlayer.sLastName;
            string sOldName = pPlayer.sName;
            if (SetPlayer(pPlayer))
            {
                // A change to either name field is recorded with both the old and the new pair;
                // changes to sex, hidden or disabled are not recorded.
                if (sOldLastName != pPlayer.sLastName || sOldName != pPlayer.sName)
                {
                    // The rename goes into the caller's list at once, so a later HasScores in this
                    // dialog already applies it.
                    mcModifiedPlayers.Add(sOldLastName, sOldName, pPlayer.sLastName, pPlayer.sName);
                }
                LoadPlayers(pPlayer);
            }
        }

        private void bDelete_Click(object sender, EventArgs e)
        {
            Player pPlayer = Selected();
            if (pPlayer == null)
            {
                return;
            }
            // Scores are checked before the confirmation, so a player with results is never
            // offered for deletion.
            if (HasScores(pPlayer))
            {
                MessageBox.Show("Il giocatore " + pPlayer.sLastName + " " + pPlayer.sName + " ha dei risultati nei circuiti e non può essere cancellato.", Properties.Resources.MsgWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (MessageBox.Show("Cancellare il giocatore " + pPlayer.sLastName + " " + pPlayer.sName + "?", Properties.Resources.MsgWarning, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                mcPlayers.lPlayers.Remove(pPlayer);
                LoadPlayers(null);
            }
        }

        /// <summary>
        /// Whether a score row of the folder's circuits names the player, as first or second
        /// player or as opponent, once the renames made here are carried into it.
        /// </summary>
        private bool HasScores(Player pPlayer)
        {
            bool bScores = false;
            // Each circuit that ReadCircuits hands to the callback is checked. bScores is combined
            // with |=, so a single match in any game of any circuit is enough.
            ModifiedPlayers.ReadCircuits(msPath, cCircuit =>
            {
                // The renames are applied first so that scores still under old names match the
                // current ones: if a player was renamed from X to Y here, rows naming X count for
                // Y.
                mcModifiedPlayers.Rename(cCircuit);
                foreach (CircuitGame cGame in cCircuit.lCircuitGames)
                {
                    // Last name and name must both match exactly, case included, in one of the
                    // four player slots.
                    bScores |= cGame.lCircuitGameScore.Exists(cScore =>
                        (cScore.sLastName1 == pPlayer.sLastName && cScore.sName1 == pPlayer.sName) ||
                        (cScore.sLastName2 == pPlayer.sLastName && cScore.sName2 == pPlayer.sName) ||
                        (cScore.sOpponentLastName1 == pPlayer.sLastName && cScore.sOpponentName1 == pPlayer.sName) ||
                        (cScore.sOpponentLastName2 == pPlayer.sLastName && cScore.sOpponentName2 == pPlayer.sName));
                }
                return false;
            });
            return bScores;
        }

        private void bOk_Click(object sender, EventArgs e)
        {
            // The clone's list is put into the caller's object, so every holder of that object
            // sees the edits; on Annulla this line never runs.
            mcCallerPlayers.lPlayers = mcPlayers.lPlayers;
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
            this.lvPlayers = new System.Windows.Forms.ListView();
            this.chLastName = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.chName = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.lLastName = new System.Windows.Forms.Label();
            this.lName = new System.Windows.Forms.Label();
            this.tbLastName = new System.Windows.Forms.TextBox();
            this.tbName = new System.Windows.Forms.TextBox();
            this.rbMan = new System.Windows.Forms.RadioButton();
            this.rbWoman = new System.Windows.Forms.RadioButton();
            this.cbHidden = new System.Windows.Forms.CheckBox();
            this.cbDisabled = new System.Windows.Forms.CheckBox();
            this.bAdd = new System.Windows.Forms.Button();
            this.bEdit = new System.Windows.Forms.Button();
            this.bDelete = new System.Windows.Forms.Button();
            this.bOk = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lvPlayers
            // 
            this.lvPlayers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvPlayers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chLastName,
            this.chName});
            this.lvPlayers.FullRowSelect = true;
            this.lvPlayers.GridLines = true;
            this.lvPlayers.HideSelection = false;
            this.lvPlayers.Location = new System.Drawing.Point(3, 12);
            this.lvPlayers.MultiSelect = false;
            this.lvPlayers.Name = "lvPlayers";
            this.lvPlayers.Size = new System.Drawing.Size(488, 250);
            this.lvPlayers.TabIndex = 0;
            this.lvPlayers.UseCompatibleStateImageBehavior = false;
            this.lvPlayers.View = System.Windows.Forms.View.Details;
            this.lvPlayers.SelectedIndexChanged += new System.EventHandler(this.lvPlayers_SelectedIndexChanged);
            // 
            // chLastName
            // 
            this.chLastName.Text = "Cognome";
            this.chLastName.Width = 200;
            // 
            // chName
            // 
            this.chName.Text = "Nome";
            this.chName.Width = 200;
            // 
            // lLastName
            // 
            this.lLastName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lLastName.Location = new System.Drawing.Point(3, 273);
            this.lLastName.Name = "lLastName";
            this.lLastName.Size = new System.Drawing.Size(60, 13);
            this.lLastName.Text = "Cognome";
            // 
            // tbLastName
            // 
            this.tbLastName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tbLastName.Location = new System.Drawing.Point(66, 270);
            this.tbLastName.Name = "tbLastName";
            this.tbLastName.Size = new System.Drawing.Size(160, 22);
            this.tbLastName.TabIndex = 1;
            // 
            // lName
            // 
            this.lName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lName.Location = new System.Drawing.Point(236, 273);
            this.lName.Name = "lName";
            this.lName.Size = new System.Drawing.Size(40, 13);
            this.lName.Text = "Nome";
            // 
            // tbName
            // 
            this.tbName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tbName.Location = new System.Drawing.Point(280, 270);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(160, 22);
            this.tbName.TabIndex = 2;
            // 
            // rbMan
            // 
            this.rbMan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rbMan.Checked = true;
            this.rbMan.Location = new System.Drawing.Point(66, 300);
            this.rbMan.Name = "rbMan";
            this.rbMan.Size = new System.Drawing.Size(70, 20);
            this.rbMan.TabIndex = 3;
            this.rbMan.TabStop = true;
            this.rbMan.Text = "Uomo";
            // 
            // rbWoman
            // 
            this.rbWoman.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rbWoman.Location = new System.Drawing.Point(140, 300);
            this.rbWoman.Name = "rbWoman";
            this.rbWoman.Size = new System.Drawing.Size(70, 20);
            this.rbWoman.TabIndex = 4;
            this.rbWoman.Text = "Donna";
            // 
            // cbHidden
            // 
            this.cbHidden.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbHidden.Location = new System.Drawing.Point(236, 300);
            this.cbHidden.Name = "cbHidden";
            this.cbHidden.Size = new System.Drawing.Size(90, 20);
            this.cbHidden.TabIndex = 5;
            this.cbHidden.Text = "Nascosto";
            // 
            // cbDisabled
            // 
            this.cbDisabled.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbDisabled.Location = new System.Drawing.Point(330, 300);
            this.cbDisabled.Name = "cbDisabled";
            this.cbDisabled.Size = new System.Drawing.Size(110, 20);
            this.cbDisabled.TabIndex = 6;
            this.cbDisabled.Text = "Disabilitato";
            // 
            // bAdd
            // 
            this.bAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bAdd.Location = new System.Drawing.Point(497, 268);
            this.bAdd.Name = "bAdd";
            this.bAdd.Size = new System.Drawing.Size(75, 23);
            this.bAdd.TabIndex = 7;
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
            this.bEdit.TabIndex = 8;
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
            this.bDelete.TabIndex = 9;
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
            this.bOk.TabIndex = 10;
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
            this.bCancel.TabIndex = 11;
            this.bCancel.Text = "Annulla";
            this.bCancel.UseVisualStyleBackColor = true;
            this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
            // 
            // fPlayers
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
            this.Controls.Add(this.cbDisabled);
            this.Controls.Add(this.cbHidden);
            this.Controls.Add(this.rbWoman);
            this.Controls.Add(this.rbMan);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.lName);
            this.Controls.Add(this.tbLastName);
            this.Controls.Add(this.lLastName);
            this.Controls.Add(this.lvPlayers);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "fPlayers";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Anagrafica giocatori";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
