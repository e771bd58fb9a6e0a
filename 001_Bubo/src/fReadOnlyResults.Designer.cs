namespace Bubo
{
    partial class fReadOnlyResults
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fReadOnlyResults));
            this.lvReadOnlyResults = new System.Windows.Forms.ListView();
            this.chPosition = new System.Windows.Forms.ColumnHeader();
            this.bOk = new System.Windows.Forms.Button();
            this.bSearch = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lvReadOnlyResults
            // 
            this.lvReadOnlyResults.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lvReadOnlyResults.BackColor = System.Drawing.Color.White;
            this.lvReadOnlyResults.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chPosition});
            this.lvReadOnlyResults.FullRowSelect = true;
            this.lvReadOnlyResults.GridLines = true;
            this.lvReadOnlyResults.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvReadOnlyResults.Location = new System.Drawing.Point(3, 12);
            this.lvReadOnlyResults.MultiSelect = false;
            this.lvReadOnlyResults.Name = "lvReadOnlyResults";
            this.lvReadOnlyResults.Size = new System.Drawing.Size(688, 337);
            this.lvReadOnlyResults.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvReadOnlyResults.TabIndex = 1;
            this.lvReadOnlyResults.UseCompatibleStateImageBehavior = false;
            this.lvReadOnlyResults.View = System.Windows.Forms.View.Details;
            // 
            // chPosition
            // 
            this.chPosition.Text = "Posizione";
            this.chPosition.Width = 75;
            // 
            // bOk
            // 
            this.bOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bOk.Location = new System.Drawing.Point(697, 12);
            this.bOk.Name = "bOk";
            this.bOk.Size = new System.Drawing.Size(75, 23);
            this.bOk.TabIndex = 2;
            this.bOk.Text = "Ok";
            this.bOk.UseVisualStyleBackColor = true;
            this.bOk.Click += new System.EventHandler(this.bOk_Click);
            // 
            // bSearch
            // 
            this.bSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bSearch.Location = new System.Drawing.Point(697, 326);
            this.bSearch.Name = "bSearch";
            this.bSearch.Size = new System.Drawing.Size(75, 23);
            this.bSearch.TabIndex = 4;
            this.bSearch.Text = "Cerca";
            this.bSearch.UseVisualStyleBackColor = true;
            this.bSearch.Click += new System.EventHandler(this.bSearch_Click);
            // 
            // fReadOnlyResults
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 361);
            this.Controls.Add(this.bSearch);
            this.Controls.Add(this.bOk);
            this.Controls.Add(this.lvReadOnlyResults);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "fReadOnlyResults";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Risultati";
            this.Activated += new System.EventHandler(this.fReadOnlyResults_Activated);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView lvReadOnlyResults;
        private System.Windows.Forms.ColumnHeader chPosition;
        private System.Windows.Forms.Button bOk;
        private System.Windows.Forms.Button bSearch;
    }
}
