/*
 * Shows a small tool window at the given screen position where the user enters a player's score
 * and, when asked, a sub-score. The constructor fills both spinners, and the form closes with OK
 * through Return, "Ok" or "Assente". An absent player is stored as -1 in the score spinner, which
 * both getters report as a space.
 */
namespace Bubo
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Drawing;
	using Sarah.Properties;

	public class fScore : Form
	{
		private IContainer components;

		//   ** Finestre del Programma **

		private Label lAbsentee; //  Finestra per Assente

		private NumericUpDown nudScore;
		private Label lOK; //  Finestra per Ok
		private NumericUpDown nudSubScore;

		//// Inizia il controllo delle finestre ///////////////////////////////////////

        public fScore(string sPlayer, int iX, int iY, double dScore, double dSubScore, bool bAlsoSubScore)
		{
            InitializeComponent();
			//   Searching Coordintes fo new window.
			Text = Resources.ScoreOf + " " + sPlayer;
			Left = iX; Top = iY;

            nudSubScore.Visible = bAlsoSubScore;

			// A negative incoming score sets both spinners to 0, so the passed sub-score is
			// ignored.
			if (dScore >= 0)
			{
                nudScore.Value = Convert.ToDecimal(dScore);
                nudSubScore.Value = Convert.ToDecimal(dSubScore);
            }
	        else
			{
                nudScore.Value = 0;
                nudSubScore.Value = 0;
            }

		}
		public string GetScore()
		{
			if (nudScore.Value != -1) return nudScore.Value.ToString();
			else return " ";
		}

        public string GetSubScore()
        {
            // This tests the main score, not the sub-score, so an absent player gives a space for
            // both.
            if (nudScore.Value != -1) return nudSubScore.Value.ToString();
            else return " ";
        }

        void lAbsentee_Click(object sender, System.EventArgs e)
        {
            // Minimum must drop first, because setting Value below Minimum throws.
            nudScore.Minimum = -1;
            nudScore.Value = -1;
            DialogResult = DialogResult.OK;
        }

		void lOK_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.OK;
        }

        void nudScore_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                DialogResult = DialogResult.OK;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(fScore));
            lAbsentee = new Label();
            nudScore = new NumericUpDown();
            lOK = new Label();
            nudSubScore = new NumericUpDown();
            ((ISupportInitialize)nudScore).BeginInit();
            ((ISupportInitialize)nudSubScore).BeginInit();
            SuspendLayout();
            //
            // lAbsentee
            //
            lAbsentee.BorderStyle = BorderStyle.FixedSingle;
            lAbsentee.Font = new Font("Segoe UI", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lAbsentee.Location = new Point(161, 1);
            lAbsentee.Name = "lAbsentee";
            lAbsentee.Size = new Size(50, 24);
            lAbsentee.TabIndex = 3;
            lAbsentee.Text = "Assente";
            lAbsentee.TextAlign = ContentAlignment.MiddleCenter;
            lAbsentee.Click += new EventHandler(lAbsentee_Click);
            //
            // nudScore
            //
            nudScore.DecimalPlaces = 2;
            nudScore.Font = new Font("Segoe UI", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            nudScore.Location = new Point(1, 1);
            nudScore.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            nudScore.Name = "nudScore";
            nudScore.Size = new Size(94, 25);
            nudScore.TabIndex = 0;
            nudScore.TextAlign = HorizontalAlignment.Center;
            nudScore.KeyDown += new KeyEventHandler(nudScore_KeyDown);
            //
            // lOK
            //
            lOK.BorderStyle = BorderStyle.FixedSingle;
            lOK.Font = new Font("Segoe UI", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lOK.Location = new Point(161, 26);
            lOK.Name = "lOK";
            lOK.Size = new Size(50, 24);
            lOK.TabIndex = 2;
            lOK.Text = "Ok";
            lOK.TextAlign = ContentAlignment.MiddleCenter;
            lOK.Click += new EventHandler(lOK_Click);
            //
            // nudSubScore
            //
            nudSubScore.Font = new Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            nudSubScore.Location = new Point(98, 1);
            nudSubScore.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            nudSubScore.Minimum = new decimal(new int[] { 100000, 0, 0, int.MinValue });
            nudSubScore.Name = "nudSubScore";
            nudSubScore.Size = new Size(60, 25);
            nudSubScore.TabIndex = 1;
            nudSubScore.TextAlign = HorizontalAlignment.Center;
            nudSubScore.KeyDown += new KeyEventHandler(nudScore_KeyDown);
            //
            // fScore
            //
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(212, 51);
            Controls.Add(nudSubScore);
            Controls.Add(lOK);
            Controls.Add(nudScore);
            Controls.Add(lAbsentee);
            Font = new Font("Segoe UI", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "fScore";
            StartPosition = FormStartPosition.Manual;
            Text = "Punteggio";
            ((ISupportInitialize)nudScore).EndInit();
            ((ISupportInitialize)nudSubScore).EndInit();
            ResumeLayout(false);
        }
    }
}
