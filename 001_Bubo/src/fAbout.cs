/*
 * Shows a fixed-size about dialog laid out by InitializeComponent. The constructor fills the
 * labels and lists the data files by file name only, and keeps their full paths for the mail
 * button. That button appears only for an administrator and opens a modal fMail with those paths.
 * Ok closes the dialog with DialogResult.OK, and Enter or Escape do the same.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

namespace Sarah
{
    /// <summary>
    /// The about box: the program's name and version, what it does, who wrote it and its data
    /// files. An administrator can mail the data files to the settings' recipient.
    /// </summary>
    public class fAbout : Form
    {
        private System.ComponentModel.IContainer components = null;

        private readonly Settings mcSettings;
        private readonly ArrayList malFiles;
        private readonly bool mbMailEnabled;

        private Label lProgram;
        private Label lAboutText;
        private Label lWrittenBy;
        private ListBox lbFiles;
        private Button bMail;
        private Button bOk;

        public fAbout(bool bIsAdmin, Settings cSettings, string sAboutText, string sWrittenBy, ArrayList alFiles, bool bMailEnabled)
        {
            InitializeComponent();
            mcSettings = cSettings;
            malFiles = alFiles;
            mbMailEnabled = bMailEnabled;
            lProgram.Text = Application.ProductName + " " + Application.ProductVersion;
            lAboutText.Text = sAboutText;
            lWrittenBy.Text = sWrittenBy;
            // Each item of alFiles is a path, or an object whose ToString gives one; the list box
            // shows only the last part, so a path ending in "data\Cup.0007.xml" shows
            // "Cup.0007.xml".
            foreach (object oFile in alFiles)
            {
                lbFiles.Items.Add(Path.GetFileName(oFile.ToString()));
            }
            bMail.Visible = bIsAdmin;
        }

        private void bMail_Click(object sender, EventArgs e)
        {
            // The recipient is the settings' sMailToSMTPAddress, the attachments are the full
            // paths kept by the constructor, and this dialog's Width and Height are passed along
            // too.
            Bubo.fMail cfMail = new Bubo.fMail(mcSettings, mcSettings.sMailToSMTPAddress, Application.ProductName + ": file dei dati", mbMailEnabled, Width, Height, malFiles);
            cfMail.ShowDialog(this);
            // ShowDialog does not dispose the form it shows, so the form is disposed here once it
            // closes.
            cfMail.Dispose();
        }

        private void bOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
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
            this.lProgram = new System.Windows.Forms.Label();
            this.lAboutText = new System.Windows.Forms.Label();
            this.lWrittenBy = new System.Windows.Forms.Label();
            this.lbFiles = new System.Windows.Forms.ListBox();
            this.bMail = new System.Windows.Forms.Button();
            this.bOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lProgram
            // 
            this.lProgram.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lProgram.ForeColor = System.Drawing.Color.Navy;
            this.lProgram.Location = new System.Drawing.Point(12, 9);
            this.lProgram.Name = "lProgram";
            this.lProgram.Size = new System.Drawing.Size(360, 30);
            // 
            // lAboutText
            // 
            this.lAboutText.Location = new System.Drawing.Point(12, 45);
            this.lAboutText.Name = "lAboutText";
            this.lAboutText.Size = new System.Drawing.Size(360, 45);
            // 
            // lWrittenBy
            // 
            this.lWrittenBy.Location = new System.Drawing.Point(12, 95);
            this.lWrittenBy.Name = "lWrittenBy";
            this.lWrittenBy.Size = new System.Drawing.Size(360, 30);
            // 
            // lbFiles
            // 
            this.lbFiles.Location = new System.Drawing.Point(12, 130);
            this.lbFiles.Name = "lbFiles";
            this.lbFiles.Size = new System.Drawing.Size(360, 82);
            this.lbFiles.TabIndex = 2;
            // 
            // bMail
            // 
            this.bMail.Location = new System.Drawing.Point(378, 130);
            this.bMail.Name = "bMail";
            this.bMail.Size = new System.Drawing.Size(75, 40);
            this.bMail.TabIndex = 1;
            this.bMail.Text = "Invia i dati";
            this.bMail.UseVisualStyleBackColor = true;
            this.bMail.Click += new System.EventHandler(this.bMail_Click);
            // 
            // bOk
            // 
            this.bOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bOk.Location = new System.Drawing.Point(378, 9);
            this.bOk.Name = "bOk";
            this.bOk.Size = new System.Drawing.Size(75, 23);
            this.bOk.TabIndex = 0;
            this.bOk.Text = "Ok";
            this.bOk.UseVisualStyleBackColor = true;
            this.bOk.Click += new System.EventHandler(this.bOk_Click);
            // 
            // fAbout
            // 
            this.AcceptButton = this.bOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bOk;
            this.ClientSize = new System.Drawing.Size(465, 224);
            this.Controls.Add(this.bOk);
            this.Controls.Add(this.bMail);
            this.Controls.Add(this.lbFiles);
            this.Controls.Add(this.lWrittenBy);
            this.Controls.Add(this.lAboutText);
            this.Controls.Add(this.lProgram);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fAbout";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Informazioni";
            this.ResumeLayout(false);
        }
    }
}
