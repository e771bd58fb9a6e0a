namespace Labyrinth
{
    partial class fMain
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fMain));
            this.bSarah = new System.Windows.Forms.Button();
            this.bBubo = new System.Windows.Forms.Button();
            this.bQuit = new System.Windows.Forms.Button();
            this.tExit = new System.Windows.Forms.Timer(this.components);
            this.bWebsite = new System.Windows.Forms.Button();
            this.bToby = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // bSarah
            // 
            this.bSarah.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bSarah.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bSarah.ForeColor = System.Drawing.Color.Navy;
            this.bSarah.Image = ((System.Drawing.Image)(resources.GetObject("bSarah.Image")));
            this.bSarah.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bSarah.Location = new System.Drawing.Point(1, 1);
            this.bSarah.Name = "bSarah";
            this.bSarah.Size = new System.Drawing.Size(500, 120);
            this.bSarah.TabIndex = 0;
            this.bSarah.Text = "Sarah: Giocatore Genovese dell\'Anno";
            this.bSarah.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bSarah.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.bSarah.UseVisualStyleBackColor = true;
            this.bSarah.Click += new System.EventHandler(this.bSarah_Click);
            // 
            // bBubo
            // 
            this.bBubo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bBubo.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bBubo.ForeColor = System.Drawing.Color.Navy;
            this.bBubo.Image = ((System.Drawing.Image)(resources.GetObject("bBubo.Image")));
            this.bBubo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bBubo.Location = new System.Drawing.Point(1, 122);
            this.bBubo.Name = "bBubo";
            this.bBubo.Size = new System.Drawing.Size(500, 120);
            this.bBubo.TabIndex = 1;
            this.bBubo.Text = "Bubo: Circuiti";
            this.bBubo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bBubo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.bBubo.UseVisualStyleBackColor = true;
            this.bBubo.Click += new System.EventHandler(this.bBubo_Click);
            // 
            // bQuit
            // 
            this.bQuit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bQuit.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bQuit.ForeColor = System.Drawing.Color.Navy;
            this.bQuit.Image = ((System.Drawing.Image)(resources.GetObject("bQuit.Image")));
            this.bQuit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bQuit.Location = new System.Drawing.Point(1, 485);
            this.bQuit.Name = "bQuit";
            this.bQuit.Size = new System.Drawing.Size(500, 120);
            this.bQuit.TabIndex = 4;
            this.bQuit.Text = "Esci";
            this.bQuit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bQuit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.bQuit.UseVisualStyleBackColor = true;
            this.bQuit.Click += new System.EventHandler(this.bQuit_Click);
            // 
            // tExit
            // 
            this.tExit.Tick += new System.EventHandler(this.tExit_Tick);
            // 
            // bWebsite
            // 
            this.bWebsite.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bWebsite.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bWebsite.ForeColor = System.Drawing.Color.Navy;
            this.bWebsite.Image = ((System.Drawing.Image)(resources.GetObject("bWebsite.Image")));
            this.bWebsite.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bWebsite.Location = new System.Drawing.Point(1, 364);
            this.bWebsite.Name = "bWebsite";
            this.bWebsite.Size = new System.Drawing.Size(500, 120);
            this.bWebsite.TabIndex = 3;
            this.bWebsite.Text = "Ludoteca Labyrinth";
            this.bWebsite.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bWebsite.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.bWebsite.UseVisualStyleBackColor = true;
            this.bWebsite.Click += new System.EventHandler(this.bWebsite_Click);
            // 
            // bToby
            // 
            this.bToby.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bToby.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bToby.ForeColor = System.Drawing.Color.Navy;
            this.bToby.Image = ((System.Drawing.Image)(resources.GetObject("bToby.Image")));
            this.bToby.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bToby.Location = new System.Drawing.Point(1, 243);
            this.bToby.Name = "bToby";
            this.bToby.Size = new System.Drawing.Size(500, 120);
            this.bToby.TabIndex = 2;
            this.bToby.Text = "Toby: Elenco vincitori";
            this.bToby.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bToby.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.bToby.UseVisualStyleBackColor = true;
            this.bToby.Click += new System.EventHandler(this.bToby_Click);
            // 
            // fMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(502, 605);
            this.Controls.Add(this.bToby);
            this.Controls.Add(this.bWebsite);
            this.Controls.Add(this.bQuit);
            this.Controls.Add(this.bBubo);
            this.Controls.Add(this.bSarah);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Labyrinth Menù";
            this.TopMost = true;
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Button bSarah;
        private System.Windows.Forms.Button bBubo;
        private System.Windows.Forms.Button bQuit;
        private System.Windows.Forms.Timer tExit;
        private System.Windows.Forms.Button bWebsite;
        private System.Windows.Forms.Button bToby;
    }
}
