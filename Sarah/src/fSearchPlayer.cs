/*
 * Collects two search strings for the caller: a last name and a name, or, with bPair, two player
 * names typed into the same two boxes after the constructor relabels them. The getters return the
 * raw text, untrimmed and possibly empty, and are meaningful only once the dialog has closed with
 * OK. Enter acts as Ok and Esc as Annulla through AcceptButton and CancelButton.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Sarah
{
    /// <summary>
    /// Asks for the player to look for: last name and name, or the two players of a pair.
    /// </summary>
    public class fSearchPlayer : Form
    {
        private System.ComponentModel.IContainer components = null;

        private Label lLastName;
        private Label lName;
        private TextBox tbLastName;
        private TextBox tbName;
        private Button bOk;
        private Button bCancel;

        public fSearchPlayer(bool bPair)
        {
            InitializeComponent();
            // Only the labels change, so GetLastName then holds the first player and GetName the
            // second.
            if (bPair)
            {
                lLastName.Text = "Giocatore 1";
                lName.Text = "Giocatore 2";
            }
        }

        public string GetLastName()
        {
            return tbLastName.Text;
        }

        public string GetName()
        {
            return tbName.Text;
        }

        private void bOk_Click(object sender, EventArgs e)
        {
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
            this.lLastName = new System.Windows.Forms.Label();
            this.lName = new System.Windows.Forms.Label();
            this.tbLastName = new System.Windows.Forms.TextBox();
            this.tbName = new System.Windows.Forms.TextBox();
            this.bOk = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lLastName
            // 
            this.lLastName.Location = new System.Drawing.Point(9, 15);
            this.lLastName.Name = "lLastName";
            this.lLastName.Size = new System.Drawing.Size(70, 13);
            this.lLastName.Text = "Cognome";
            // 
            // lName
            // 
            this.lName.Location = new System.Drawing.Point(9, 44);
            this.lName.Name = "lName";
            this.lName.Size = new System.Drawing.Size(70, 13);
            this.lName.Text = "Nome";
            // 
            // tbLastName
            // 
            this.tbLastName.Location = new System.Drawing.Point(85, 12);
            this.tbLastName.Name = "tbLastName";
            this.tbLastName.Size = new System.Drawing.Size(200, 22);
            this.tbLastName.TabIndex = 0;
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(85, 41);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(200, 22);
            this.tbName.TabIndex = 1;
            // 
            // bOk
            // 
            this.bOk.Location = new System.Drawing.Point(297, 12);
            this.bOk.Name = "bOk";
            this.bOk.Size = new System.Drawing.Size(75, 23);
            this.bOk.TabIndex = 2;
            this.bOk.Text = "Ok";
            this.bOk.UseVisualStyleBackColor = true;
            this.bOk.Click += new System.EventHandler(this.bOk_Click);
            // 
            // bCancel
            // 
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Location = new System.Drawing.Point(297, 41);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(75, 23);
            this.bCancel.TabIndex = 3;
            this.bCancel.Text = "Annulla";
            this.bCancel.UseVisualStyleBackColor = true;
            this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
            // 
            // fSearchPlayer
            // 
            this.AcceptButton = this.bOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bCancel;
            this.ClientSize = new System.Drawing.Size(384, 76);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.bOk);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.tbLastName);
            this.Controls.Add(this.lName);
            this.Controls.Add(this.lLastName);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fSearchPlayer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Cerca giocatore";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
