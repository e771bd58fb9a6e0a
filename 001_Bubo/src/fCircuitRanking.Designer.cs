namespace Bubo
{
    partial class fCircuitRanking
    {
	    /// <summary>
	    ///  Required designer variable.
	    /// </summary>
	    private System.ComponentModel.IContainer components = null;

	    /// <summary>
	    ///  Clean up any resources being used.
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
	    ///  Required method for Designer support - do not modify
	    ///  the contents of this method with the code editor.
	    /// </summary>
	    private void InitializeComponent()
	    {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fCircuitRanking));
            this.lvCircuitRanking = new System.Windows.Forms.ListView();
            this.chCircuitRanking = new System.Windows.Forms.ColumnHeader();
            this.chCircuitLastName = new System.Windows.Forms.ColumnHeader();
            this.chCircuitName = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // lvCircuitRanking
            // 
            this.lvCircuitRanking.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lvCircuitRanking.BackColor = System.Drawing.Color.White;
            this.lvCircuitRanking.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chCircuitRanking,
            this.chCircuitLastName,
            this.chCircuitName});
            this.lvCircuitRanking.FullRowSelect = true;
            this.lvCircuitRanking.GridLines = true;
            this.lvCircuitRanking.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvCircuitRanking.HideSelection = false;
            this.lvCircuitRanking.Location = new System.Drawing.Point(3, 2);
            this.lvCircuitRanking.MultiSelect = false;
            this.lvCircuitRanking.Name = "lvCircuitRanking";
            this.lvCircuitRanking.ShowGroups = false;
            this.lvCircuitRanking.Size = new System.Drawing.Size(938, 435);
            this.lvCircuitRanking.TabIndex = 3;
            this.lvCircuitRanking.UseCompatibleStateImageBehavior = false;
            this.lvCircuitRanking.View = System.Windows.Forms.View.Details;
            this.lvCircuitRanking.ColumnWidthChanging += new System.Windows.Forms.ColumnWidthChangingEventHandler(this.lv_ColumnWidthChanging);
            // 
            // chCircuitRanking
            // 
            this.chCircuitRanking.Text = "Posizione";
            this.chCircuitRanking.Width = 80;
            // 
            // chCircuitLastName
            // 
            this.chCircuitLastName.Text = "Cognome";
            this.chCircuitLastName.Width = 240;
            // 
            // chCircuitName
            // 
            this.chCircuitName.Text = "Nome";
            this.chCircuitName.Width = 240;
            // 
            // fCircuitRanking
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(944, 441);
            this.Controls.Add(this.lvCircuitRanking);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "fCircuitRanking";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Classifica";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView lvCircuitRanking;
        private System.Windows.Forms.ColumnHeader chCircuitName;
        private System.Windows.Forms.ColumnHeader chCircuitLastName;
        private System.Windows.Forms.ColumnHeader chCircuitRanking;
    }
}
