namespace Bubo
{
    partial class fMail
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fMail));
            this.bOk = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            this.tbSubject = new System.Windows.Forms.TextBox();
            this.lSubject = new System.Windows.Forms.Label();
            this.cbFont = new System.Windows.Forms.ComboBox();
            this.gbMessage = new System.Windows.Forms.GroupBox();
            this.cbNotes = new System.Windows.Forms.CheckBox();
            this.lPlayers = new System.Windows.Forms.Label();
            this.nudPlayers = new System.Windows.Forms.NumericUpDown();
            this.cbUnderline = new System.Windows.Forms.CheckBox();
            this.cbItalic = new System.Windows.Forms.CheckBox();
            this.cbBold = new System.Windows.Forms.CheckBox();
            this.bClear = new System.Windows.Forms.Button();
            this.bBackColor = new System.Windows.Forms.Button();
            this.bTextColor = new System.Windows.Forms.Button();
            this.rtbMessage = new System.Windows.Forms.RichTextBox();
            this.cbFontSize = new System.Windows.Forms.ComboBox();
            this.bTelegram = new System.Windows.Forms.Button();
            this.gbMessage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPlayers)).BeginInit();
            this.SuspendLayout();
            // 
            // bOk
            // 
            this.bOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bOk.Location = new System.Drawing.Point(750, 12);
            this.bOk.Name = "bOk";
            this.bOk.Size = new System.Drawing.Size(75, 23);
            this.bOk.TabIndex = 14;
            this.bOk.Text = "Ok";
            this.bOk.UseVisualStyleBackColor = true;
            this.bOk.Click += new System.EventHandler(this.bOk_Click);
            // 
            // bCancel
            // 
            this.bCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bCancel.Location = new System.Drawing.Point(750, 41);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(75, 23);
            this.bCancel.TabIndex = 15;
            this.bCancel.Text = "Annulla";
            this.bCancel.UseVisualStyleBackColor = true;
            this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
            // 
            // tbSubject
            // 
            this.tbSubject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tbSubject.Location = new System.Drawing.Point(6, 22);
            this.tbSubject.Name = "tbSubject";
            this.tbSubject.Size = new System.Drawing.Size(731, 22);
            this.tbSubject.TabIndex = 1;
            // 
            // lSubject
            // 
            this.lSubject.AutoSize = true;
            this.lSubject.Location = new System.Drawing.Point(6, 6);
            this.lSubject.Name = "lSubject";
            this.lSubject.Size = new System.Drawing.Size(55, 13);
            this.lSubject.TabIndex = 0;
            this.lSubject.Text = "Soggetto";
            // 
            // cbFont
            // 
            this.cbFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFont.FormattingEnabled = true;
            this.cbFont.Location = new System.Drawing.Point(6, 22);
            this.cbFont.Name = "cbFont";
            this.cbFont.Size = new System.Drawing.Size(442, 21);
            this.cbFont.TabIndex = 3;
            this.cbFont.SelectedIndexChanged += new System.EventHandler(this.cbFont_SelectedIndexChanged);
            // 
            // gbMessage
            // 
            this.gbMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gbMessage.Controls.Add(this.cbNotes);
            this.gbMessage.Controls.Add(this.lPlayers);
            this.gbMessage.Controls.Add(this.nudPlayers);
            this.gbMessage.Controls.Add(this.cbUnderline);
            this.gbMessage.Controls.Add(this.cbItalic);
            this.gbMessage.Controls.Add(this.cbBold);
            this.gbMessage.Controls.Add(this.bClear);
            this.gbMessage.Controls.Add(this.bBackColor);
            this.gbMessage.Controls.Add(this.bTextColor);
            this.gbMessage.Controls.Add(this.rtbMessage);
            this.gbMessage.Controls.Add(this.cbFontSize);
            this.gbMessage.Controls.Add(this.cbFont);
            this.gbMessage.Location = new System.Drawing.Point(6, 50);
            this.gbMessage.Name = "gbMessage";
            this.gbMessage.Size = new System.Drawing.Size(731, 305);
            this.gbMessage.TabIndex = 2;
            this.gbMessage.TabStop = false;
            this.gbMessage.Text = "Messaggio";
            this.gbMessage.UseCompatibleTextRendering = true;
            // 
            // cbNotes
            // 
            this.cbNotes.AutoSize = true;
            this.cbNotes.Checked = true;
            this.cbNotes.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbNotes.Location = new System.Drawing.Point(638, 55);
            this.cbNotes.Name = "cbNotes";
            this.cbNotes.Size = new System.Drawing.Size(88, 17);
            this.cbNotes.TabIndex = 13;
            this.cbNotes.Text = "Includi note";
            this.cbNotes.UseVisualStyleBackColor = true;
            this.cbNotes.CheckedChanged += new System.EventHandler(this.cbNotes_CheckedChanged);
            // 
            // lPlayers
            // 
            this.lPlayers.AutoSize = true;
            this.lPlayers.Location = new System.Drawing.Point(579, 33);
            this.lPlayers.Name = "lPlayers";
            this.lPlayers.Size = new System.Drawing.Size(54, 13);
            this.lPlayers.TabIndex = 11;
            this.lPlayers.Text = "Giocatori";
            // 
            // nudPlayers
            // 
            this.nudPlayers.Location = new System.Drawing.Point(582, 49);
            this.nudPlayers.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudPlayers.Name = "nudPlayers";
            this.nudPlayers.Size = new System.Drawing.Size(50, 22);
            this.nudPlayers.TabIndex = 12;
            this.nudPlayers.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudPlayers.ValueChanged += new System.EventHandler(this.nudPlayers_ValueChanged);
            // 
            // cbUnderline
            // 
            this.cbUnderline.Appearance = System.Windows.Forms.Appearance.Button;
            this.cbUnderline.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Underline);
            this.cbUnderline.Location = new System.Drawing.Point(198, 49);
            this.cbUnderline.Name = "cbUnderline";
            this.cbUnderline.Size = new System.Drawing.Size(90, 23);
            this.cbUnderline.TabIndex = 7;
            this.cbUnderline.Text = "Sottolineato";
            this.cbUnderline.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbUnderline.UseVisualStyleBackColor = true;
            this.cbUnderline.CheckedChanged += new System.EventHandler(this.cbUnderline_CheckedChanged);
            // 
            // cbItalic
            // 
            this.cbItalic.Appearance = System.Windows.Forms.Appearance.Button;
            this.cbItalic.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbItalic.Location = new System.Drawing.Point(102, 49);
            this.cbItalic.Name = "cbItalic";
            this.cbItalic.Size = new System.Drawing.Size(90, 23);
            this.cbItalic.TabIndex = 6;
            this.cbItalic.Text = "Italico";
            this.cbItalic.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbItalic.UseVisualStyleBackColor = true;
            this.cbItalic.CheckedChanged += new System.EventHandler(this.cbItalic_CheckedChanged);
            // 
            // cbBold
            // 
            this.cbBold.Appearance = System.Windows.Forms.Appearance.Button;
            this.cbBold.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbBold.Location = new System.Drawing.Point(6, 49);
            this.cbBold.Name = "cbBold";
            this.cbBold.Size = new System.Drawing.Size(90, 23);
            this.cbBold.TabIndex = 5;
            this.cbBold.Text = "Grassetto";
            this.cbBold.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbBold.UseVisualStyleBackColor = true;
            this.cbBold.CheckedChanged += new System.EventHandler(this.cbBold_CheckedChanged);
            // 
            // bClear
            // 
            this.bClear.Location = new System.Drawing.Point(486, 49);
            this.bClear.Name = "bClear";
            this.bClear.Size = new System.Drawing.Size(90, 23);
            this.bClear.TabIndex = 10;
            this.bClear.Text = "Pulisci";
            this.bClear.UseVisualStyleBackColor = true;
            this.bClear.Click += new System.EventHandler(this.bClear_Click);
            // 
            // bBackColor
            // 
            this.bBackColor.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bBackColor.Location = new System.Drawing.Point(390, 49);
            this.bBackColor.Name = "bBackColor";
            this.bBackColor.Size = new System.Drawing.Size(90, 23);
            this.bBackColor.TabIndex = 9;
            this.bBackColor.Text = "Colore sfondo";
            this.bBackColor.UseVisualStyleBackColor = true;
            this.bBackColor.Click += new System.EventHandler(this.bBackColor_Click);
            // 
            // bTextColor
            // 
            this.bTextColor.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bTextColor.Location = new System.Drawing.Point(294, 49);
            this.bTextColor.Name = "bTextColor";
            this.bTextColor.Size = new System.Drawing.Size(90, 23);
            this.bTextColor.TabIndex = 8;
            this.bTextColor.Text = "Colore testo";
            this.bTextColor.UseVisualStyleBackColor = true;
            this.bTextColor.Click += new System.EventHandler(this.bTextColor_Click);
            // 
            // rtbMessage
            // 
            this.rtbMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.rtbMessage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.rtbMessage.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtbMessage.Location = new System.Drawing.Point(6, 78);
            this.rtbMessage.Name = "rtbMessage";
            this.rtbMessage.Size = new System.Drawing.Size(719, 221);
            this.rtbMessage.TabIndex = 13;
            this.rtbMessage.Text = "";
            this.rtbMessage.SelectionChanged += new System.EventHandler(this.rtbMessage_SelectionChanged);
            // 
            // cbFontSize
            // 
            this.cbFontSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFontSize.FormattingEnabled = true;
            this.cbFontSize.Items.AddRange(new object[] {
            "8",
            "9",
            "10",
            "11",
            "12",
            "14",
            "16",
            "18",
            "20",
            "22",
            "24",
            "26",
            "28",
            "36",
            "48",
            "72"});
            this.cbFontSize.Location = new System.Drawing.Point(455, 22);
            this.cbFontSize.Name = "cbFontSize";
            this.cbFontSize.Size = new System.Drawing.Size(121, 21);
            this.cbFontSize.TabIndex = 4;
            this.cbFontSize.SelectedIndexChanged += new System.EventHandler(this.cbFontSize_SelectedIndexChanged);
            // 
            // bTelegram
            // 
            this.bTelegram.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bTelegram.Image = ((System.Drawing.Image)(resources.GetObject("bTelegram.Image")));
            this.bTelegram.Location = new System.Drawing.Point(750, 286);
            this.bTelegram.Name = "bTelegram";
            this.bTelegram.Size = new System.Drawing.Size(75, 69);
            this.bTelegram.TabIndex = 16;
            this.bTelegram.Text = "Invia su Telegram";
            this.bTelegram.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.bTelegram.UseVisualStyleBackColor = true;
            this.bTelegram.Click += new System.EventHandler(this.bTelegram_Click);
            // 
            // fMail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(837, 361);
            this.Controls.Add(this.bTelegram);
            this.Controls.Add(this.gbMessage);
            this.Controls.Add(this.lSubject);
            this.Controls.Add(this.tbSubject);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.bOk);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "fMail";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Mail";
            this.gbMessage.ResumeLayout(false);
            this.gbMessage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPlayers)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button bOk;
        private System.Windows.Forms.Button bCancel;
        private System.Windows.Forms.TextBox tbSubject;
        private System.Windows.Forms.Label lSubject;
        private System.Windows.Forms.ComboBox cbFont;
        private System.Windows.Forms.GroupBox gbMessage;
        private System.Windows.Forms.Button bClear;
        private System.Windows.Forms.Button bBackColor;
        private System.Windows.Forms.Button bTextColor;
        private System.Windows.Forms.RichTextBox rtbMessage;
        private System.Windows.Forms.ComboBox cbFontSize;
        private System.Windows.Forms.CheckBox cbBold;
        private System.Windows.Forms.CheckBox cbUnderline;
        private System.Windows.Forms.CheckBox cbItalic;
        private System.Windows.Forms.Label lPlayers;
        private System.Windows.Forms.NumericUpDown nudPlayers;
        private System.Windows.Forms.CheckBox cbNotes;
        private System.Windows.Forms.Button bTelegram;
    }
}
