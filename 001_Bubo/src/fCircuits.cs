/*
 * Shows the circuit files found in one folder as a grouped list, lets the user pick one and,
 * unless opened for selection only, add, edit or delete circuits. The constructor reads every file
 * that matches CircuitData's pattern with XmlSerializer and builds one item, tagged with a
 * CircuitData, for each readable file. It then attaches a column sorter and sorts once. Add and
 * edit pass the folder, images, settings and games to an fCircuit dialog and refresh the item from
 * its results, while delete makes a backup of the file before removing it. After the dialog
 * closes, the caller reads the chosen name, suffix and year through the three public getters.
 */
using Sarah;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Bubo
{
    public class fCircuits : Form
    {
        /// <summary>
        /// Passed unchanged to every fCircuit dialog opened from this list.
        /// </summary>
        private ImageList milImages;

        private Settings mcSettings;
        /// <summary>
        /// GetImage searches these games to pick an item icon from a game's branch; they are also
        /// passed to fCircuit.
        /// </summary>
        private Games mcGames;

        /// <summary>
        /// The year the caller asked for. It is used to preselect a matching item and is returned
        /// by GetCircuitYear when nothing is selected.
        /// </summary>
        private int miYear = 0;

        /// <summary>
        /// Set only when an add or edit dialog returns OK, and it makes cancel ask before closing.
        /// A delete does not set it.
        /// </summary>
        private bool mbModified = false;

        /// <summary>
        /// When true, the add, edit and delete buttons are hidden, a single click on the list
        /// accepts, and a double click does nothing.
        /// </summary>
        private bool mbSelectionOnly = false;

        private ListViewColumnSorter lvSorter = null;

        /// <summary>
        /// The folder scanned for circuit files. Add and edit pass it to fCircuit, and delete
        /// resolves file names against it.
        /// </summary>
        private string msPath = string.Empty;

        private System.ComponentModel.IContainer components = null;

        private ListView lvCircuits;
        private ColumnHeader chSeason;
        private Button bOk;
        private Button bCancel;
        private Button bDelete;
        private Button bEdit;
        private Button bAdd;
        private ColumnHeader chStatus;

        public fCircuits(ImageList ilImages, Settings cSettings, Games cGames, string sPath, string sName, string sSuffix, int iYear, bool bSelectionOnly, int iWidth, int iHeight)
        {
            InitializeComponent();
            // Only bCancel_Click closes the form: a result of the button itself would close it
            // even when the user chooses to keep editing.
            bCancel.DialogResult = DialogResult.None;
            // Each dimension is the caller's size minus a border value from fMain, or a fixed
            // border value when the caller's size is not above the threshold.
            if (iWidth > fMain.GetBorder(6))
            {
                Width = iWidth - fMain.GetBorder(3);
            }
            else
            {
                Width = fMain.GetBorder(2);
            }
            if (iHeight > fMain.GetBorder(3))
            {
                Height = iHeight - fMain.GetBorder(2);
            }
            else
            {
                Height = fMain.GetBorder(1);
            }
            lvCircuits.SmallImageList = ilImages;
            lvCircuits.LargeImageList = ilImages;
            milImages = ilImages;
            mcSettings = cSettings;
            mcGames = cGames;
            msPath = sPath;
            miYear = iYear;
            mbSelectionOnly = bSelectionOnly;
            // The view is chosen once, here. SetText and the sorter setup read it back, so it must
            // be set before any item is added.
            lvCircuits.View = mcSettings.bGGAShowAsDetails ? View.Details : View.Tile;
            // This group is added before the loop, so it comes before the groups that SearchGroup
            // adds for each circuit name.
            lvCircuits.Groups.Add(new ListViewGroup(Properties.Resources.Circuit, HorizontalAlignment.Left));
            bAdd.Visible = !mbSelectionOnly;
            bEdit.Visible = !mbSelectionOnly;
            bDelete.Visible = !mbSelectionOnly;
            bool bFound = false;
            // No sorter is attached while the list fills, so items stay in file order and the
            // fallback below can pick the last file read.
            lvSorter = null;
            lvCircuits.ListViewItemSorter = null;
            foreach (string sFilename in Directory.GetFiles(msPath, CircuitData.GetPattern()))
            {
                // A file that fails to deserialize still yields a CircuitData here, but it gets no
                // item because LoadCircuit returns null.
                CircuitData cData = new CircuitData(sFilename);
                Circuit cCircuit = LoadCircuit(sFilename);
                if (cCircuit != null)
                {
                    ListViewItem lvItem;
                    // Details view needs a second subitem for SetText to write into; Tile view
                    // uses only the item text.
                    if (lvCircuits.View == View.Details)
                    {
                        lvItem = lvCircuits.Items.Add(string.Empty);
                        lvItem.SubItems.Add(string.Empty);
                    } else {
                        lvItem = lvCircuits.Items.Add(string.Empty);
                    }
                    lvItem.Tag = cData;
                    lvItem.Group = SearchGroup(cData.GetName());
                    lvItem.ImageIndex = GetImage(cData.GetName());
                    // 28 is the fallback that GetImage returns when no game with that name has one
                    // of the four listed branches, so the circuit's first game is tried instead.
                    // For example, a name that matches no game, with a first game of branch KoD,
                    // ends up with index 11.
                    if (lvItem.ImageIndex == 28 && cCircuit.lCircuitGames.Count > 0)
                    {
                        lvItem.ImageIndex = GetImage(cCircuit.lCircuitGames[0].sName);
                    }
                    SetText(lvItem, cCircuit.sStatus, cCircuit.iStartYear);
                    // Preselects the item whose name, suffix and year all match the caller's.
                    if (cData.GetName() == sName && cData.GetSuffix() == sSuffix && cData.GetYear() == miYear)
                    {
                        lvItem.Selected = true;
                        bFound = true;
                    }
                    // Circuits whose status is StatusToPlay are drawn in orange-red; add and edit
                    // apply the same rule.
                    lvItem.ForeColor = (cCircuit.sStatus == Sarah.Properties.Resources.StatusToPlay) ? Color.OrangeRed : SystemColors.WindowText;
                }
            }
            // With no match, the last readable file in Directory.GetFiles order is selected,
            // because sorting only happens after this point.
            if (!bFound && lvCircuits.Items.Count > 0)
            {
                lvCircuits.Items[lvCircuits.Items.Count - 1].Selected = true;
            }
            for (int iPos = 0; iPos < lvCircuits.Columns.Count; iPos++)
            {
                // A width of -2 makes WinForms size each column to fit its header and contents.
                lvCircuits.Columns[iPos].Width = -2;
            }
            // The first two assignments are replaced by the branch below. Details view sorts
            // column 0 descending, then column 1 ascending; Tile view sorts column 0 descending
            // only.
            lvSorter = new ListViewColumnSorter();
            lvCircuits.ListViewItemSorter = lvSorter;
            lvSorter.SortColumn1 = 0;
            lvSorter.Order1 = SortOrder.Ascending;
            if (lvCircuits.View == View.Details)
            {
                lvSorter.SortColumn1 = 0;
                lvSorter.Order1 = SortOrder.Descending;
                lvSorter.SortColumn2 = 1;
                lvSorter.Order2 = SortOrder.Ascending;
            } else {
                lvSorter.SortColumn1 = 0;
                lvSorter.Order1 = SortOrder.Descending;
            }
            lvCircuits.Sort();
            // Loading does not count as a change, so a cancel right after opening closes without
            // asking.
            mbModified = false;
        }

        /// <summary>
        /// Writes an item's visible text from its tag, its group header and the status. When the
        /// detailed name differs from the header, the header is cut out of it and the rest trimmed.
        /// For example, header "A", detailed name "A B" and status "S" give "B - S" in the second
        /// column in Details view, or the season plus " B - S" in the item text in Tile view. The
        /// item must already have a group and, in Details view, a second subitem.
        /// </summary>
        private void SetText(ListViewItem lvItem, string sStatus, int iStartYear)
        {
            CircuitData cData = (CircuitData)lvItem.Tag;
            if (lvCircuits.View == View.Details)
            {
                if (lvItem.Group.Header != cData.GetDetailedName())
                {
                    lvItem.SubItems[1].Text = cData.GetDetailedName().Replace(lvItem.Group.Header, string.Empty).Trim() + " - " + sStatus;
                } else {
                    lvItem.SubItems[1].Text = sStatus;
                }
            } else {
                if (lvItem.Group.Header != cData.GetDetailedName())
                {
                    lvItem.SubItems[0].Text = cData.GetSeason(iStartYear) + " " + cData.GetDetailedName().Replace(lvItem.Group.Header, string.Empty).Trim() + " - " + sStatus;
                } else {
                    lvItem.SubItems[0].Text = cData.GetSeason(iStartYear) + " - " + sStatus;
                }
            }
        }

        /// <summary>
        /// Scans mcGames.lGames in order. The first game whose name matches and whose branch is
        /// KoH, KoD, KoC or KoS gives 10, 11, 12 or 13; a matching game with any other branch is
        /// passed over. With no hit the result is 28.
        /// </summary>
        private int GetImage(string sName)
        {
            foreach (Game cGame in mcGames.lGames)
            {
                if (cGame.sName == sName)
                {
                    if (cGame.sBranch == Sarah.Properties.Resources.KoH)
                    {
                        return 10;
                    } else if (cGame.sBranch == Sarah.Properties.Resources.KoD)
                    {
                        return 11;
                    } else if (cGame.sBranch == Sarah.Properties.Resources.KoC)
                    {
                        return 12;
                    } else if (cGame.sBranch == Sarah.Properties.Resources.KoS)
                    {
                        return 13;
                    }
                }
            }
            return 28;
        }

        /// <summary>
        /// Reuses the group whose header equals the name, or adds a new one and fetches it through
        /// the index that Groups.Add returns. Circuits sharing a name therefore share one group.
        /// </summary>
        private ListViewGroup SearchGroup(string sName)
        {
            foreach (ListViewGroup lvGroup in lvCircuits.Groups)
            {
                if (lvGroup.Header == sName)
                {
                    return lvGroup;
                }
            }
            return lvCircuits.Groups[lvCircuits.Groups.Add(new ListViewGroup(sName, HorizontalAlignment.Left))];
        }

        /// <summary>
        /// On any read or parse failure, the message is shown and null is returned, so the
        /// constructor skips that file instead of aborting the whole list.
        /// </summary>
        private Circuit LoadCircuit(string sFilename)
        {
            Circuit cCircuit = null;
            try
            {
                XmlSerializer xsSerializer = new XmlSerializer(typeof(Circuit));
                using (TextReader trReader = new StreamReader(sFilename))
                {
                    cCircuit = (Circuit)xsSerializer.Deserialize(trReader);
                    trReader.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
            return cCircuit;
        }

        /// <summary>
        /// Items keep only a CircuitData, so the file is read again here. A missing or unreadable
        /// file shows the error and counts as having no games, which skips the second warning in
        /// bDelete_Click.
        /// </summary>
        private bool HasGames(string sFilename)
        {
            Circuit cCircuit = null;
            try
            {
                XmlSerializer xsSerializer = new XmlSerializer(typeof(Circuit));
                using (TextReader trReader = new StreamReader(sFilename))
                {
                    cCircuit = (Circuit)xsSerializer.Deserialize(trReader);
                    trReader.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return cCircuit != null && cCircuit.lCircuitGames != null && cCircuit.lCircuitGames.Count > 0;
        }

        /// <summary>
        /// Setting DialogResult closes the modal form; the caller then reads the selection through
        /// the getters.
        /// </summary>
        private void bOk_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// With unsaved changes, answering No (the default button) keeps the form open. This button
        /// is also the form's CancelButton, so Escape takes the same path.
        /// </summary>
        private void bCancel_Click(object sender, EventArgs e)
        {
            if (mbModified)
            {
                if (MessageBox.Show(Sarah.Properties.Resources.MsgQuitEditing, Sarah.Properties.Resources.MsgWarning, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    return;
                }
            }
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Falls back to the constructor's year when nothing is selected, whereas name and suffix
        /// fall back to empty strings.
        /// </summary>
        public int GetCircuitYear()
        {
            if (lvCircuits.SelectedItems.Count > 0)
            {
                // The year is the one kept in the item's tag, as the name and suffix are: the
                // first column's text holds it only in Tile view.
                return ((CircuitData)lvCircuits.SelectedItems[0].Tag).GetYear();
            } else {
                return this.miYear;
            }
        }

        public string GetCircuitName()
        {
            if (lvCircuits.SelectedItems.Count > 0)
            {
                return ((CircuitData)lvCircuits.SelectedItems[0].Tag).GetName();
            } else {
                return string.Empty;
            }
        }

        public string GetCircuitSuffix()
        {
            if (lvCircuits.SelectedItems.Count > 0)
            {
                return ((CircuitData)lvCircuits.SelectedItems[0].Tag).GetSuffix();
            } else {
                return string.Empty;
            }
        }

        /// <summary>
        /// Opens fCircuit with an empty name and suffix and year 0, sized like this form. On OK, a
        /// new item is tagged with the name, suffix and year the dialog returns and grouped by that
        /// name. It gets icon 28 without a GetImage lookup, and start year 0 for its season text.
        /// The dialog is disposed however it was closed.
        /// </summary>
        private void bAdd_Click(object sender, EventArgs e)
        {
            fCircuit fForm = new fCircuit(milImages, mcSettings, mcGames, msPath, string.Empty, string.Empty, 0, Width, Height);
            if (fForm.ShowDialog(this) == DialogResult.OK)
            {
                mbModified = true;
                ListViewItem lvItem;
                if (lvCircuits.View == View.Details)
                {
                    lvItem = lvCircuits.Items.Add(string.Empty);
                    lvItem.SubItems.Add(string.Empty);
                } else {
                    lvItem = lvCircuits.Items.Add(string.Empty);
                }
                CircuitData cData = new CircuitData();
                string sStatus = fForm.GetStatus();
                cData.SetName(fForm.GetCircuitName());
                cData.SetSuffix(fForm.GetCircuitSuffix());
                cData.SetYear(fForm.GetCircuitYear());
                lvItem.Tag = cData;
                lvItem.Group = SearchGroup(fForm.GetCircuitName());
                this.SetText(lvItem, sStatus, 0);
                lvItem.ImageIndex = 28;
                lvItem.ForeColor = (sStatus == Sarah.Properties.Resources.StatusToPlay) ? Color.OrangeRed : SystemColors.WindowText;
                lvCircuits.Sort();
            }
            fForm.Dispose();
        }

        private void bEdit_Click(object sender, EventArgs e)
        {
            EditCircuit();
        }

        /// <summary>
        /// In selection-only mode a click accepts at once; by then the click has selected the item,
        /// so the getters report that item.
        /// </summary>
        private void lvCircuits_MouseClick(object sender, MouseEventArgs e)
        {
            if (mbSelectionOnly)
            {
                DialogResult = DialogResult.OK;
            }
        }

        private void lvCircuits_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (!mbSelectionOnly)
            {
                EditCircuit();
            }
        }

        /// <summary>
        /// Does nothing without a selection. On OK, only the year from the dialog is written back
        /// into the tag; name and suffix keep their old values, and SetText rebuilds the text with
        /// start year 0.
        /// </summary>
        private void EditCircuit()
        {
            if (lvCircuits.SelectedItems.Count <= 0)
            {
                return;
            }
            fCircuit fForm = new fCircuit(milImages, mcSettings, mcGames, msPath, GetCircuitName(), GetCircuitSuffix(), GetCircuitYear(), Width, Height);
            if (fForm.ShowDialog(this) == DialogResult.OK)
            {
                mbModified = true;
                ListViewItem lvItem = lvCircuits.SelectedItems[0];
                CircuitData cData = (CircuitData)lvItem.Tag;
                string sStatus = fForm.GetStatus();
                cData.SetYear(fForm.GetCircuitYear());
                this.SetText(lvItem, sStatus, 0);
                lvItem.ForeColor = (sStatus == Sarah.Properties.Resources.StatusToPlay) ? Color.OrangeRed : SystemColors.WindowText;
                lvCircuits.Sort();
            }
            fForm.Dispose();
        }

        /// <summary>
        /// Asks twice when the circuit file still lists games and once otherwise, with No as the
        /// default both times. The file is first copied over any earlier backup, then deleted. The
        /// list item is removed even when no file existed.
        /// </summary>
        private void bDelete_Click(object sender, EventArgs e)
        {
            if (lvCircuits.SelectedItems.Count <= 0)
            {
                return;
            }
            if (MessageBox.Show(Properties.Resources.MsgDeleteCircuit, Sarah.Properties.Resources.MsgWarning, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                string sFilename = ((CircuitData)lvCircuits.SelectedItems[0].Tag).Filename(msPath);
                if (HasGames(sFilename))
                {
                    if (MessageBox.Show(Properties.Resources.MsgDeleteCircuitGames, Sarah.Properties.Resources.MsgWarning, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                    {
                        return;
                    }
                }
                if (File.Exists(sFilename))
                {
                    File.Copy(sFilename, sFilename + CircuitData.GetBackupExtension(), true);
                    File.Delete(sFilename);
                }
                lvCircuits.SelectedItems[0].Remove();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: Tile view, single selection, Enter mapped to bOk and Escape to bCancel.
        /// The constructor then overrides the view, the cancel button's result and the size.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fCircuits));
            this.lvCircuits = new System.Windows.Forms.ListView();
            this.chSeason = (System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader());
            this.chStatus = (System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader());
            this.bOk = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            this.bDelete = new System.Windows.Forms.Button();
            this.bEdit = new System.Windows.Forms.Button();
            this.bAdd = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lvCircuits
            // 
            this.lvCircuits.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvCircuits.BackColor = System.Drawing.Color.White;
            this.lvCircuits.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chSeason,
            this.chStatus});
            this.lvCircuits.FullRowSelect = true;
            this.lvCircuits.GridLines = true;
            this.lvCircuits.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvCircuits.Location = new System.Drawing.Point(3, 12);
            this.lvCircuits.MultiSelect = false;
            this.lvCircuits.Name = "lvCircuits";
            this.lvCircuits.Size = new System.Drawing.Size(688, 337);
            this.lvCircuits.Sorting = System.Windows.Forms.SortOrder.Descending;
            this.lvCircuits.TabIndex = 0;
            this.lvCircuits.UseCompatibleStateImageBehavior = false;
            this.lvCircuits.View = System.Windows.Forms.View.Tile;
            this.lvCircuits.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lvCircuits_MouseClick);
            this.lvCircuits.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lvCircuits_MouseDoubleClick);
            // 
            // chSeason
            // 
            this.chSeason.Text = "Stagione";
            this.chSeason.Width = 240;
            // 
            // chStatus
            // 
            this.chStatus.Text = "Stato";
            this.chStatus.Width = 120;
            // 
            // bOk
            // 
            this.bOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bOk.Location = new System.Drawing.Point(697, 12);
            this.bOk.Name = "bOk";
            this.bOk.Size = new System.Drawing.Size(75, 23);
            this.bOk.TabIndex = 1;
            this.bOk.Text = "Ok";
            this.bOk.UseVisualStyleBackColor = true;
            this.bOk.Click += new System.EventHandler(this.bOk_Click);
            // 
            // bCancel
            // 
            this.bCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Location = new System.Drawing.Point(697, 41);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(75, 23);
            this.bCancel.TabIndex = 2;
            this.bCancel.Text = "Annulla";
            this.bCancel.UseVisualStyleBackColor = true;
            this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
            // 
            // bDelete
            // 
            this.bDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bDelete.Location = new System.Drawing.Point(697, 326);
            this.bDelete.Name = "bDelete";
            this.bDelete.Size = new System.Drawing.Size(75, 23);
            this.bDelete.TabIndex = 5;
            this.bDelete.Text = "Cancella";
            this.bDelete.UseVisualStyleBackColor = true;
            this.bDelete.Click += new System.EventHandler(this.bDelete_Click);
            // 
            // bEdit
            // 
            this.bEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bEdit.Location = new System.Drawing.Point(697, 297);
            this.bEdit.Name = "bEdit";
            this.bEdit.Size = new System.Drawing.Size(75, 23);
            this.bEdit.TabIndex = 4;
            this.bEdit.Text = "Modiifca";
            this.bEdit.UseVisualStyleBackColor = true;
            this.bEdit.Click += new System.EventHandler(this.bEdit_Click);
            // 
            // bAdd
            // 
            this.bAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bAdd.Location = new System.Drawing.Point(697, 268);
            this.bAdd.Name = "bAdd";
            this.bAdd.Size = new System.Drawing.Size(75, 23);
            this.bAdd.TabIndex = 3;
            this.bAdd.Text = "Aggiungi";
            this.bAdd.UseVisualStyleBackColor = true;
            this.bAdd.Click += new System.EventHandler(this.bAdd_Click);
            // 
            // fCircuits
            // 
            this.AcceptButton = this.bOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bCancel;
            this.ClientSize = new System.Drawing.Size(784, 361);
            this.Controls.Add(this.bAdd);
            this.Controls.Add(this.bEdit);
            this.Controls.Add(this.bDelete);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.bOk);
            this.Controls.Add(this.lvCircuits);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "fCircuits";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Elenco Circuiti";
            this.ResumeLayout(false);

        }
    }
}
