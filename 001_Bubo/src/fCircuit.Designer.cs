namespace Bubo
{
    partial class fCircuit
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fCircuit));
            this.bOk = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            this.tpGames = new System.Windows.Forms.TabPage();
            this.tvCircuit = new System.Windows.Forms.TreeView();
            this.lvCircuitGames = new System.Windows.Forms.ListView();
            this.chGame = new System.Windows.Forms.ColumnHeader();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.nudHeadtoHeadMatchesPriority = new System.Windows.Forms.NumericUpDown();
            this.nudCommonOpponentsScorePriority = new System.Windows.Forms.NumericUpDown();
            this.nudUseBuchholzPriority = new System.Windows.Forms.NumericUpDown();
            this.cbCommonOpponentsScore = new System.Windows.Forms.CheckBox();
            this.cbUseBuchholz = new System.Windows.Forms.CheckBox();
            this.cbTwoPartsWinner = new System.Windows.Forms.CheckBox();
            this.cbTwoParts = new System.Windows.Forms.CheckBox();
            this.lDescription = new System.Windows.Forms.Label();
            this.tbDescription = new System.Windows.Forms.TextBox();
            this.lSuffix = new System.Windows.Forms.Label();
            this.tbSuffix = new System.Windows.Forms.TextBox();
            this.cbHeadtoHeadMatches = new System.Windows.Forms.CheckBox();
            this.dtpPreviousYear = new System.Windows.Forms.DateTimePicker();
            this.cbSubScore = new System.Windows.Forms.CheckBox();
            this.cbAtPairs = new System.Windows.Forms.CheckBox();
            this.lName = new System.Windows.Forms.Label();
            this.tbName = new System.Windows.Forms.TextBox();
            this.cbMultipleGames = new System.Windows.Forms.CheckBox();
            this.gbRounds = new System.Windows.Forms.GroupBox();
            this.lValidRounds = new System.Windows.Forms.Label();
            this.nudValidRounds = new System.Windows.Forms.NumericUpDown();
            this.lTotalRounds = new System.Windows.Forms.Label();
            this.nudTotalRounds = new System.Windows.Forms.NumericUpDown();
            this.dtpYear = new System.Windows.Forms.DateTimePicker();
            this.lStatus = new System.Windows.Forms.Label();
            this.lSeason = new System.Windows.Forms.Label();
            this.cbStatus = new System.Windows.Forms.ComboBox();
            this.tcTabber = new System.Windows.Forms.TabControl();
            this.tpGames.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudHeadtoHeadMatchesPriority)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCommonOpponentsScorePriority)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudUseBuchholzPriority)).BeginInit();
            this.gbRounds.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudValidRounds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTotalRounds)).BeginInit();
            this.tcTabber.SuspendLayout();
            this.SuspendLayout();
            // 
            // bOk
            // 
            this.bOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bOk.Location = new System.Drawing.Point(697, 12);
            this.bOk.Name = "bOk";
            this.bOk.Size = new System.Drawing.Size(75, 23);
            this.bOk.TabIndex = 100;
            this.bOk.Text = "Ok";
            this.bOk.UseVisualStyleBackColor = true;
            this.bOk.Click += new System.EventHandler(this.bOk_Click);
            // 
            // bCancel
            // 
            this.bCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bCancel.Location = new System.Drawing.Point(697, 41);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(75, 23);
            this.bCancel.TabIndex = 101;
            this.bCancel.Text = "Annulla";
            this.bCancel.UseVisualStyleBackColor = true;
            this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
            // 
            // tpGames
            // 
            this.tpGames.Controls.Add(this.tvCircuit);
            this.tpGames.Controls.Add(this.lvCircuitGames);
            this.tpGames.Location = new System.Drawing.Point(4, 22);
            this.tpGames.Name = "tpGames";
            this.tpGames.Padding = new System.Windows.Forms.Padding(3);
            this.tpGames.Size = new System.Drawing.Size(681, 409);
            this.tpGames.TabIndex = 1;
            this.tpGames.Text = "Giochi";
            this.tpGames.UseVisualStyleBackColor = true;
            // 
            // tvCircuit
            // 
            this.tvCircuit.AllowDrop = true;
            this.tvCircuit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.tvCircuit.FullRowSelect = true;
            this.tvCircuit.Location = new System.Drawing.Point(6, 6);
            this.tvCircuit.Name = "tvCircuit";
            this.tvCircuit.Size = new System.Drawing.Size(264, 397);
            this.tvCircuit.TabIndex = 0;
            this.tvCircuit.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.tvCircuit_MouseDoubleClick);
            // 
            // lvCircuitGames
            // 
            this.lvCircuitGames.AllowDrop = true;
            this.lvCircuitGames.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvCircuitGames.BackColor = System.Drawing.Color.White;
            this.lvCircuitGames.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chGame});
            this.lvCircuitGames.FullRowSelect = true;
            this.lvCircuitGames.GridLines = true;
            this.lvCircuitGames.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvCircuitGames.HideSelection = false;
            this.lvCircuitGames.Location = new System.Drawing.Point(276, 6);
            this.lvCircuitGames.MultiSelect = false;
            this.lvCircuitGames.Name = "lvCircuitGames";
            this.lvCircuitGames.Size = new System.Drawing.Size(399, 397);
            this.lvCircuitGames.TabIndex = 1;
            this.lvCircuitGames.UseCompatibleStateImageBehavior = false;
            this.lvCircuitGames.View = System.Windows.Forms.View.Tile;
            this.lvCircuitGames.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lvCircuitGames_MouseDoubleClick);
            // 
            // chGame
            // 
            this.chGame.Text = "Game";
            this.chGame.Width = 240;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.nudHeadtoHeadMatchesPriority);
            this.tpGeneral.Controls.Add(this.nudCommonOpponentsScorePriority);
            this.tpGeneral.Controls.Add(this.nudUseBuchholzPriority);
            this.tpGeneral.Controls.Add(this.cbCommonOpponentsScore);
            this.tpGeneral.Controls.Add(this.cbUseBuchholz);
            this.tpGeneral.Controls.Add(this.cbTwoPartsWinner);
            this.tpGeneral.Controls.Add(this.cbTwoParts);
            this.tpGeneral.Controls.Add(this.lDescription);
            this.tpGeneral.Controls.Add(this.tbDescription);
            this.tpGeneral.Controls.Add(this.lSuffix);
            this.tpGeneral.Controls.Add(this.tbSuffix);
            this.tpGeneral.Controls.Add(this.cbHeadtoHeadMatches);
            this.tpGeneral.Controls.Add(this.dtpPreviousYear);
            this.tpGeneral.Controls.Add(this.cbSubScore);
            this.tpGeneral.Controls.Add(this.cbAtPairs);
            this.tpGeneral.Controls.Add(this.lName);
            this.tpGeneral.Controls.Add(this.tbName);
            this.tpGeneral.Controls.Add(this.cbMultipleGames);
            this.tpGeneral.Controls.Add(this.gbRounds);
            this.tpGeneral.Controls.Add(this.dtpYear);
            this.tpGeneral.Controls.Add(this.lStatus);
            this.tpGeneral.Controls.Add(this.lSeason);
            this.tpGeneral.Controls.Add(this.cbStatus);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Size = new System.Drawing.Size(681, 409);
            this.tpGeneral.TabIndex = 3;
            this.tpGeneral.Text = "Generali";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // nudHeadtoHeadMatchesPriority
            // 
            this.nudHeadtoHeadMatchesPriority.Location = new System.Drawing.Point(372, 201);
            this.nudHeadtoHeadMatchesPriority.Maximum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.nudHeadtoHeadMatchesPriority.Name = "nudHeadtoHeadMatchesPriority";
            this.nudHeadtoHeadMatchesPriority.Size = new System.Drawing.Size(40, 22);
            this.nudHeadtoHeadMatchesPriority.TabIndex = 25;
            this.nudHeadtoHeadMatchesPriority.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudHeadtoHeadMatchesPriority.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudHeadtoHeadMatchesPriority.ValueChanged += new System.EventHandler(this.nudHeadtoHeadMatchesPriority_ValueChanged);
            // 
            // nudCommonOpponentsScorePriority
            // 
            this.nudCommonOpponentsScorePriority.Location = new System.Drawing.Point(557, 178);
            this.nudCommonOpponentsScorePriority.Maximum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.nudCommonOpponentsScorePriority.Name = "nudCommonOpponentsScorePriority";
            this.nudCommonOpponentsScorePriority.Size = new System.Drawing.Size(40, 22);
            this.nudCommonOpponentsScorePriority.TabIndex = 23;
            this.nudCommonOpponentsScorePriority.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudCommonOpponentsScorePriority.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudCommonOpponentsScorePriority.ValueChanged += new System.EventHandler(this.nudCommonOpponentsScorePriority_ValueChanged);
            // 
            // nudUseBuchholzPriority
            // 
            this.nudUseBuchholzPriority.Location = new System.Drawing.Point(342, 155);
            this.nudUseBuchholzPriority.Maximum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.nudUseBuchholzPriority.Name = "nudUseBuchholzPriority";
            this.nudUseBuchholzPriority.Size = new System.Drawing.Size(40, 22);
            this.nudUseBuchholzPriority.TabIndex = 21;
            this.nudUseBuchholzPriority.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudUseBuchholzPriority.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudUseBuchholzPriority.ValueChanged += new System.EventHandler(this.nudUseBuchholzPriority_ValueChanged);
            // 
            // cbCommonOpponentsScore
            // 
            this.cbCommonOpponentsScore.AutoSize = true;
            this.cbCommonOpponentsScore.Location = new System.Drawing.Point(266, 180);
            this.cbCommonOpponentsScore.Name = "cbCommonOpponentsScore";
            this.cbCommonOpponentsScore.Size = new System.Drawing.Size(289, 17);
            this.cbCommonOpponentsScore.TabIndex = 22;
            this.cbCommonOpponentsScore.Text = "Punteggio realizzato contro gli avversari in comune";
            this.cbCommonOpponentsScore.UseVisualStyleBackColor = true;
            this.cbCommonOpponentsScore.CheckedChanged += new System.EventHandler(this.cbCommonOpponentsScore_CheckedChanged);
            // 
            // cbUseBuchholz
            // 
            this.cbUseBuchholz.AutoSize = true;
            this.cbUseBuchholz.Location = new System.Drawing.Point(266, 157);
            this.cbUseBuchholz.Name = "cbUseBuchholz";
            this.cbUseBuchholz.Size = new System.Drawing.Size(73, 17);
            this.cbUseBuchholz.TabIndex = 20;
            this.cbUseBuchholz.Text = "Buchholz";
            this.cbUseBuchholz.UseVisualStyleBackColor = true;
            this.cbUseBuchholz.CheckedChanged += new System.EventHandler(this.cbUseBuchholz_CheckedChanged);
            // 
            // cbTwoPartsWinner
            // 
            this.cbTwoPartsWinner.AutoSize = true;
            this.cbTwoPartsWinner.Location = new System.Drawing.Point(264, 88);
            this.cbTwoPartsWinner.Name = "cbTwoPartsWinner";
            this.cbTwoPartsWinner.Size = new System.Drawing.Size(227, 17);
            this.cbTwoPartsWinner.TabIndex = 17;
            this.cbTwoPartsWinner.Text = "Considera il vincitore di questo circuito";
            this.cbTwoPartsWinner.UseVisualStyleBackColor = true;
            this.cbTwoPartsWinner.CheckedChanged += new System.EventHandler(this.cbTwoPartsWinner_CheckedChanged);
            // 
            // cbTwoParts
            // 
            this.cbTwoParts.AutoSize = true;
            this.cbTwoParts.Location = new System.Drawing.Point(244, 65);
            this.cbTwoParts.Name = "cbTwoParts";
            this.cbTwoParts.Size = new System.Drawing.Size(162, 17);
            this.cbTwoParts.TabIndex = 16;
            this.cbTwoParts.Text = "Circuito diviso in due parti";
            this.cbTwoParts.UseVisualStyleBackColor = true;
            this.cbTwoParts.CheckedChanged += new System.EventHandler(this.cbTwoParts_CheckedChanged);
            // 
            // lDescription
            // 
            this.lDescription.AutoSize = true;
            this.lDescription.Location = new System.Drawing.Point(346, 6);
            this.lDescription.Name = "lDescription";
            this.lDescription.Size = new System.Drawing.Size(66, 13);
            this.lDescription.TabIndex = 7;
            this.lDescription.Text = "Descrizione";
            // 
            // tbDescription
            // 
            this.tbDescription.Location = new System.Drawing.Point(346, 22);
            this.tbDescription.MaxLength = 18;
            this.tbDescription.Name = "tbDescription";
            this.tbDescription.Size = new System.Drawing.Size(330, 22);
            this.tbDescription.TabIndex = 8;
            this.tbDescription.Validating += new System.ComponentModel.CancelEventHandler(this.tbDescription_Validating);
            // 
            // lSuffix
            // 
            this.lSuffix.AutoSize = true;
            this.lSuffix.Location = new System.Drawing.Point(244, 6);
            this.lSuffix.Name = "lSuffix";
            this.lSuffix.Size = new System.Drawing.Size(48, 13);
            this.lSuffix.TabIndex = 5;
            this.lSuffix.Text = "Suffisso";
            // 
            // tbSuffix
            // 
            this.tbSuffix.Location = new System.Drawing.Point(244, 22);
            this.tbSuffix.MaxLength = 12;
            this.tbSuffix.Name = "tbSuffix";
            this.tbSuffix.Size = new System.Drawing.Size(96, 22);
            this.tbSuffix.TabIndex = 6;
            this.tbSuffix.Validating += new System.ComponentModel.CancelEventHandler(this.tbSuffix_Validating);
            // 
            // cbHeadtoHeadMatches
            // 
            this.cbHeadtoHeadMatches.AutoSize = true;
            this.cbHeadtoHeadMatches.Location = new System.Drawing.Point(266, 203);
            this.cbHeadtoHeadMatches.Name = "cbHeadtoHeadMatches";
            this.cbHeadtoHeadMatches.Size = new System.Drawing.Size(104, 17);
            this.cbHeadtoHeadMatches.TabIndex = 24;
            this.cbHeadtoHeadMatches.Text = "Scontro diretto";
            this.cbHeadtoHeadMatches.UseVisualStyleBackColor = true;
            this.cbHeadtoHeadMatches.CheckedChanged += new System.EventHandler(this.cbHeadtoHeadMatches_CheckedChanged);
            // 
            // dtpPreviousYear
            // 
            this.dtpPreviousYear.CustomFormat = "yyyy";
            this.dtpPreviousYear.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpPreviousYear.Location = new System.Drawing.Point(6, 22);
            this.dtpPreviousYear.Name = "dtpPreviousYear";
            this.dtpPreviousYear.ShowUpDown = true;
            this.dtpPreviousYear.Size = new System.Drawing.Size(50, 22);
            this.dtpPreviousYear.TabIndex = 1;
            this.dtpPreviousYear.ValueChanged += new System.EventHandler(this.dtpPreviousYear_ValueChanged);
            this.dtpPreviousYear.Validating += new System.ComponentModel.CancelEventHandler(this.dtpPreviousYear_Validating);
            // 
            // cbSubScore
            // 
            this.cbSubScore.AutoSize = true;
            this.cbSubScore.Location = new System.Drawing.Point(246, 226);
            this.cbSubScore.Name = "cbSubScore";
            this.cbSubScore.Size = new System.Drawing.Size(239, 17);
            this.cbSubScore.TabIndex = 26;
            this.cbSubScore.Text = "Considera dettaglio punti per la classifica";
            this.cbSubScore.UseVisualStyleBackColor = true;
            this.cbSubScore.CheckedChanged += new System.EventHandler(this.cbSubScore_CheckedChanged);
            // 
            // cbAtPairs
            // 
            this.cbAtPairs.AutoSize = true;
            this.cbAtPairs.Location = new System.Drawing.Point(246, 134);
            this.cbAtPairs.Name = "cbAtPairs";
            this.cbAtPairs.Size = new System.Drawing.Size(71, 17);
            this.cbAtPairs.TabIndex = 19;
            this.cbAtPairs.Text = "A coppie";
            this.cbAtPairs.UseVisualStyleBackColor = true;
            this.cbAtPairs.CheckedChanged += new System.EventHandler(this.cbAtPairs_CheckedChanged);
            // 
            // lName
            // 
            this.lName.AutoSize = true;
            this.lName.Location = new System.Drawing.Point(114, 6);
            this.lName.Name = "lName";
            this.lName.Size = new System.Drawing.Size(37, 13);
            this.lName.TabIndex = 3;
            this.lName.Text = "Nome";
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(114, 22);
            this.tbName.MaxLength = 18;
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(123, 22);
            this.tbName.TabIndex = 4;
            this.tbName.Validating += new System.ComponentModel.CancelEventHandler(this.tbName_Validating);
            // 
            // cbMultipleGames
            // 
            this.cbMultipleGames.AutoSize = true;
            this.cbMultipleGames.Location = new System.Drawing.Point(246, 111);
            this.cbMultipleGames.Name = "cbMultipleGames";
            this.cbMultipleGames.Size = new System.Drawing.Size(101, 17);
            this.cbMultipleGames.TabIndex = 18;
            this.cbMultipleGames.Text = "Giochi multipli";
            this.cbMultipleGames.UseVisualStyleBackColor = true;
            this.cbMultipleGames.CheckedChanged += new System.EventHandler(this.cbMultipleGames_CheckedChanged);
            // 
            // gbRounds
            // 
            this.gbRounds.Controls.Add(this.lValidRounds);
            this.gbRounds.Controls.Add(this.nudValidRounds);
            this.gbRounds.Controls.Add(this.lTotalRounds);
            this.gbRounds.Controls.Add(this.nudTotalRounds);
            this.gbRounds.Location = new System.Drawing.Point(6, 98);
            this.gbRounds.Name = "gbRounds";
            this.gbRounds.Size = new System.Drawing.Size(231, 97);
            this.gbRounds.TabIndex = 11;
            this.gbRounds.TabStop = false;
            this.gbRounds.Text = "Incontri";
            // 
            // lValidRounds
            // 
            this.lValidRounds.AutoSize = true;
            this.lValidRounds.Location = new System.Drawing.Point(7, 58);
            this.lValidRounds.Name = "lValidRounds";
            this.lValidRounds.Size = new System.Drawing.Size(115, 13);
            this.lValidRounds.TabIndex = 14;
            this.lValidRounds.Text = "Validi per la classifica";
            // 
            // nudValidRounds
            // 
            this.nudValidRounds.Location = new System.Drawing.Point(125, 54);
            this.nudValidRounds.Name = "nudValidRounds";
            this.nudValidRounds.Size = new System.Drawing.Size(40, 22);
            this.nudValidRounds.TabIndex = 15;
            this.nudValidRounds.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudValidRounds.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudValidRounds.ValueChanged += new System.EventHandler(this.nudValidRounds_ValueChanged);
            // 
            // lTotalRounds
            // 
            this.lTotalRounds.AutoSize = true;
            this.lTotalRounds.Location = new System.Drawing.Point(88, 26);
            this.lTotalRounds.Name = "lTotalRounds";
            this.lTotalRounds.Size = new System.Drawing.Size(35, 13);
            this.lTotalRounds.TabIndex = 12;
            this.lTotalRounds.Text = "Totali";
            // 
            // nudTotalRounds
            // 
            this.nudTotalRounds.Location = new System.Drawing.Point(125, 22);
            this.nudTotalRounds.Name = "nudTotalRounds";
            this.nudTotalRounds.Size = new System.Drawing.Size(40, 22);
            this.nudTotalRounds.TabIndex = 13;
            this.nudTotalRounds.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudTotalRounds.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudTotalRounds.ValueChanged += new System.EventHandler(this.nudTotalRounds_ValueChanged);
            // 
            // dtpYear
            // 
            this.dtpYear.CustomFormat = "yyyy";
            this.dtpYear.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpYear.Location = new System.Drawing.Point(58, 22);
            this.dtpYear.Name = "dtpYear";
            this.dtpYear.ShowUpDown = true;
            this.dtpYear.Size = new System.Drawing.Size(50, 22);
            this.dtpYear.TabIndex = 2;
            this.dtpYear.ValueChanged += new System.EventHandler(this.dtpYear_ValueChanged);
            this.dtpYear.Validating += new System.ComponentModel.CancelEventHandler(this.dtpYear_Validating);
            // 
            // lStatus
            // 
            this.lStatus.AutoSize = true;
            this.lStatus.Location = new System.Drawing.Point(6, 49);
            this.lStatus.Name = "lStatus";
            this.lStatus.Size = new System.Drawing.Size(34, 13);
            this.lStatus.TabIndex = 9;
            this.lStatus.Text = "Stato";
            // 
            // lSeason
            // 
            this.lSeason.AutoSize = true;
            this.lSeason.Location = new System.Drawing.Point(6, 6);
            this.lSeason.Name = "lSeason";
            this.lSeason.Size = new System.Drawing.Size(53, 13);
            this.lSeason.TabIndex = 0;
            this.lSeason.Text = "Stagione";
            // 
            // cbStatus
            // 
            this.cbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStatus.FormattingEnabled = true;
            this.cbStatus.Items.AddRange(new object[] {
            "In corso",
            "Terminato"});
            this.cbStatus.Location = new System.Drawing.Point(6, 65);
            this.cbStatus.Name = "cbStatus";
            this.cbStatus.Size = new System.Drawing.Size(231, 21);
            this.cbStatus.TabIndex = 10;
            this.cbStatus.SelectedIndexChanged += new System.EventHandler(this.cbStatus_SelectedIndexChanged);
            // 
            // tcTabber
            // 
            this.tcTabber.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tcTabber.Controls.Add(this.tpGeneral);
            this.tcTabber.Controls.Add(this.tpGames);
            this.tcTabber.Location = new System.Drawing.Point(2, 2);
            this.tcTabber.Name = "tcTabber";
            this.tcTabber.SelectedIndex = 0;
            this.tcTabber.Size = new System.Drawing.Size(689, 435);
            this.tcTabber.TabIndex = 0;
            // 
            // fCircuit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 441);
            this.Controls.Add(this.tcTabber);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.bOk);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "fCircuit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Circuiti";
            this.tpGames.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudHeadtoHeadMatchesPriority)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCommonOpponentsScorePriority)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudUseBuchholzPriority)).EndInit();
            this.gbRounds.ResumeLayout(false);
            this.gbRounds.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudValidRounds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTotalRounds)).EndInit();
            this.tcTabber.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button bOk;
        private System.Windows.Forms.Button bCancel;
        private System.Windows.Forms.TabPage tpGames;
        private System.Windows.Forms.TreeView tvCircuit;
        private System.Windows.Forms.ListView lvCircuitGames;
        private System.Windows.Forms.ColumnHeader chGame;
        private System.Windows.Forms.TabPage tpGeneral;
        private System.Windows.Forms.DateTimePicker dtpYear;
        private System.Windows.Forms.Label lStatus;
        private System.Windows.Forms.Label lSeason;
        private System.Windows.Forms.ComboBox cbStatus;
        private System.Windows.Forms.TabControl tcTabber;
        private System.Windows.Forms.GroupBox gbRounds;
        private System.Windows.Forms.Label lValidRounds;
        private System.Windows.Forms.NumericUpDown nudValidRounds;
        private System.Windows.Forms.Label lTotalRounds;
        private System.Windows.Forms.NumericUpDown nudTotalRounds;
        private System.Windows.Forms.CheckBox cbMultipleGames;
        private System.Windows.Forms.Label lName;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.CheckBox cbAtPairs;
        private System.Windows.Forms.CheckBox cbSubScore;
        private System.Windows.Forms.DateTimePicker dtpPreviousYear;
        private System.Windows.Forms.CheckBox cbHeadtoHeadMatches;
        private System.Windows.Forms.Label lSuffix;
        private System.Windows.Forms.TextBox tbSuffix;
        private System.Windows.Forms.Label lDescription;
        private System.Windows.Forms.TextBox tbDescription;
        private System.Windows.Forms.CheckBox cbTwoPartsWinner;
        private System.Windows.Forms.CheckBox cbTwoParts;
        private System.Windows.Forms.CheckBox cbCommonOpponentsScore;
        private System.Windows.Forms.CheckBox cbUseBuchholz;
        private System.Windows.Forms.NumericUpDown nudHeadtoHeadMatchesPriority;
        private System.Windows.Forms.NumericUpDown nudCommonOpponentsScorePriority;
        private System.Windows.Forms.NumericUpDown nudUseBuchholzPriority;
    }
}
