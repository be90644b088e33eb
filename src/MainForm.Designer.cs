namespace ScoreContactReport
{
    partial class MainForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.rboSyukei = new System.Windows.Forms.RadioButton();
            this.rboRanking = new System.Windows.Forms.RadioButton();
            this.rboSateiJiyuIchiran = new System.Windows.Forms.RadioButton();
            this.rboTrend = new System.Windows.Forms.RadioButton();
            this.btnImportFile = new System.Windows.Forms.Button();
            this.btnShowLog = new System.Windows.Forms.Button();
            this.lblSinryoDate = new System.Windows.Forms.Label();
            this.cmbSinryoDateFrom = new System.Windows.Forms.ComboBox();
            this.lblSinryoDateKara = new System.Windows.Forms.Label();
            this.cmbSinryoDateTo = new System.Windows.Forms.ComboBox();
            this.pnlMainConditions = new System.Windows.Forms.Panel();
            this.pnlHoken = new System.Windows.Forms.Panel();
            this.lblHoken = new System.Windows.Forms.Label();
            this.rboHokenAll = new System.Windows.Forms.RadioButton();
            this.rboHokenSyaho = new System.Windows.Forms.RadioButton();
            this.rboHokenKokuho = new System.Windows.Forms.RadioButton();
            this.pnlNyugai = new System.Windows.Forms.Panel();
            this.lblNyugai = new System.Windows.Forms.Label();
            this.rboNyugaiAll = new System.Windows.Forms.RadioButton();
            this.rboNyugaiNyuin = new System.Windows.Forms.RadioButton();
            this.rboNyugaiGairai = new System.Windows.Forms.RadioButton();
            this.pnlHyoji = new System.Windows.Forms.Panel();
            this.lblHyoji = new System.Windows.Forms.Label();
            this.rboKensu = new System.Windows.Forms.RadioButton();
            this.rboTensu = new System.Windows.Forms.RadioButton();
            this.pnlRankingConditions = new System.Windows.Forms.Panel();
            this.pnlJiyu = new System.Windows.Forms.Panel();
            this.lblJiyu = new System.Windows.Forms.Label();
            this.rboJiyuAll = new System.Windows.Forms.RadioButton();
            this.rboJiyuA = new System.Windows.Forms.RadioButton();
            this.rboJiyuB = new System.Windows.Forms.RadioButton();
            this.rboJiyuC = new System.Windows.Forms.RadioButton();
            this.rboJiyuD = new System.Windows.Forms.RadioButton();
            this.pnlSinryoKubun = new System.Windows.Forms.Panel();
            this.lblSinryoKubun = new System.Windows.Forms.Label();
            this.rboSinryoKubunAll = new System.Windows.Forms.RadioButton();
            this.rboSinryoKubunSinsatu = new System.Windows.Forms.RadioButton();
            this.rboSinryoKubunToyaku = new System.Windows.Forms.RadioButton();
            this.rboSinryoKubunCyusya = new System.Windows.Forms.RadioButton();
            this.rboSinryoKubunSyochi = new System.Windows.Forms.RadioButton();
            this.rboSinryoKubunSyujutu = new System.Windows.Forms.RadioButton();
            this.rboSinryoKubunKensa = new System.Windows.Forms.RadioButton();
            this.rboSinryoKubunGazo = new System.Windows.Forms.RadioButton();
            this.rboSinryoKubunSonota = new System.Windows.Forms.RadioButton();
            this.rboSinryoKubunNyuin = new System.Windows.Forms.RadioButton();
            this.pnlSinryoKubun_TrendGraph = new System.Windows.Forms.Panel();
            this.lblSinryoKubun_TrendGraph = new System.Windows.Forms.Label();
            this.rboSinryoKubunAll_TrendGraph = new System.Windows.Forms.RadioButton();
            this.rboSinryoKubunSinsatu_TrendGraph = new System.Windows.Forms.RadioButton();
            this.rboSinryoKubunToyaku_TrendGraph = new System.Windows.Forms.RadioButton();
            this.rboSinryoKubunCyusya_TrendGraph = new System.Windows.Forms.RadioButton();
            this.rboSinryoKubunSyochi_TrendGraph = new System.Windows.Forms.RadioButton();
            this.rboSinryoKubunSyujutu_TrendGraph = new System.Windows.Forms.RadioButton();
            this.rboSinryoKubunKensa_TrendGraph = new System.Windows.Forms.RadioButton();
            this.rboSinryoKubunGazo_TrendGraph = new System.Windows.Forms.RadioButton();
            this.rboSinryoKubunSonota_TrendGraph = new System.Windows.Forms.RadioButton();
            this.rboSinryoKubunNyuin_TrendGraph = new System.Windows.Forms.RadioButton();
            this.pnlAssessmentContentsConditions = new System.Windows.Forms.Panel();
            this.lblAssessmentItems = new System.Windows.Forms.Label();
            this.cmbAssessmentItems = new System.Windows.Forms.ComboBox();
            this.lblKanjaName = new System.Windows.Forms.Label();
            this.txtKanjaName = new System.Windows.Forms.TextBox();
            this.pnlSinryokaCode = new System.Windows.Forms.Panel();
            this.lblSinryokaCode = new System.Windows.Forms.Label();
            this.cmbSinryokaCode = new System.Windows.Forms.ComboBox();
            this.pnlTensuGokei = new System.Windows.Forms.Panel();
            this.lblTensuGokeiTitle = new System.Windows.Forms.Label();
            this.lblTensuGokei = new System.Windows.Forms.Label();
            this.pnlData = new System.Windows.Forms.Panel();
            this.dgvData = new ScoreContactReport.controls.DoubleBufferedDataGridView();
            this.pltGraph = new ScottPlot.FormsPlot();
            this.pltTrendGraph = new ScottPlot.FormsPlot();
            this.lblBlankGraph = new System.Windows.Forms.Label();
            this.lblBlankTrendGraph = new System.Windows.Forms.Label();
            this.lblGraphDescription = new System.Windows.Forms.Label();
            this.chkShowHanrei = new System.Windows.Forms.CheckBox();
            this.btnTop10Trend = new System.Windows.Forms.Button();
            this.btnZennenDogetuHikaku = new System.Windows.Forms.Button();
            this.btnZenzennenDogetuHikaku = new System.Windows.Forms.Button();
            this.lblTooltip = new System.Windows.Forms.Label();
            this.pnlLeft.SuspendLayout();
            this.pnlMainConditions.SuspendLayout();
            this.pnlHoken.SuspendLayout();
            this.pnlNyugai.SuspendLayout();
            this.pnlHyoji.SuspendLayout();
            this.pnlRankingConditions.SuspendLayout();
            this.pnlJiyu.SuspendLayout();
            this.pnlSinryoKubun.SuspendLayout();
            this.pnlSinryoKubun_TrendGraph.SuspendLayout();
            this.pnlAssessmentContentsConditions.SuspendLayout();
            this.pnlSinryokaCode.SuspendLayout();
            this.pnlTensuGokei.SuspendLayout();
            this.pnlData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlLeft
            // 
            this.pnlLeft.BackColor = System.Drawing.Color.White;
            this.pnlLeft.Controls.Add(this.rboSyukei);
            this.pnlLeft.Controls.Add(this.rboRanking);
            this.pnlLeft.Controls.Add(this.rboSateiJiyuIchiran);
            this.pnlLeft.Controls.Add(this.rboTrend);
            this.pnlLeft.Controls.Add(this.btnImportFile);
            this.pnlLeft.Controls.Add(this.btnShowLog);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(204, 730);
            this.pnlLeft.TabIndex = 0;
            // 
            // rboSyukei
            // 
            this.rboSyukei.Appearance = System.Windows.Forms.Appearance.Button;
            this.rboSyukei.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.rboSyukei.Checked = true;
            this.rboSyukei.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(171, 218, 201);
            this.rboSyukei.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rboSyukei.Font = new System.Drawing.Font("メイリオ", 14F);
            this.rboSyukei.Location = new System.Drawing.Point(12, 20);
            this.rboSyukei.Name = "rboSyukei";
            this.rboSyukei.Size = new System.Drawing.Size(180, 50);
            this.rboSyukei.TabIndex = 0;
            this.rboSyukei.TabStop = true;
            this.rboSyukei.Text = "集計";
            this.rboSyukei.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rboSyukei.UseVisualStyleBackColor = false;
            this.rboSyukei.CheckedChanged += new System.EventHandler(this.rboView_CheckedChanged);
            // 
            // rboRanking
            // 
            this.rboRanking.Appearance = System.Windows.Forms.Appearance.Button;
            this.rboRanking.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.rboRanking.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(171, 218, 201);
            this.rboRanking.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rboRanking.Font = new System.Drawing.Font("メイリオ", 14F);
            this.rboRanking.Location = new System.Drawing.Point(12, 78);
            this.rboRanking.Name = "rboRanking";
            this.rboRanking.Size = new System.Drawing.Size(180, 50);
            this.rboRanking.TabIndex = 1;
            this.rboRanking.Text = "ランキング";
            this.rboRanking.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rboRanking.UseVisualStyleBackColor = false;
            this.rboRanking.CheckedChanged += new System.EventHandler(this.rboView_CheckedChanged);
            // 
            // rboSateiJiyuIchiran
            // 
            this.rboSateiJiyuIchiran.Appearance = System.Windows.Forms.Appearance.Button;
            this.rboSateiJiyuIchiran.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.rboSateiJiyuIchiran.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(171, 218, 201);
            this.rboSateiJiyuIchiran.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rboSateiJiyuIchiran.Font = new System.Drawing.Font("メイリオ", 14F);
            this.rboSateiJiyuIchiran.Location = new System.Drawing.Point(12, 136);
            this.rboSateiJiyuIchiran.Name = "rboSateiJiyuIchiran";
            this.rboSateiJiyuIchiran.Size = new System.Drawing.Size(180, 50);
            this.rboSateiJiyuIchiran.TabIndex = 2;
            this.rboSateiJiyuIchiran.Text = "査定事由一覧";
            this.rboSateiJiyuIchiran.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rboSateiJiyuIchiran.UseVisualStyleBackColor = false;
            this.rboSateiJiyuIchiran.CheckedChanged += new System.EventHandler(this.rboView_CheckedChanged);
            // 
            // rboTrend
            // 
            this.rboTrend.Appearance = System.Windows.Forms.Appearance.Button;
            this.rboTrend.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.rboTrend.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(171, 218, 201);
            this.rboTrend.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rboTrend.Font = new System.Drawing.Font("メイリオ", 14F);
            this.rboTrend.Location = new System.Drawing.Point(12, 194);
            this.rboTrend.Name = "rboTrend";
            this.rboTrend.Size = new System.Drawing.Size(180, 50);
            this.rboTrend.TabIndex = 3;
            this.rboTrend.Text = "推移";
            this.rboTrend.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rboTrend.UseVisualStyleBackColor = false;
            this.rboTrend.CheckedChanged += new System.EventHandler(this.rboView_CheckedChanged);
            // 
            // btnImportFile
            // 
            this.btnImportFile.BackColor = System.Drawing.Color.FromArgb(171, 218, 201);
            this.btnImportFile.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(189, 241, 223);
            this.btnImportFile.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(181, 231, 213);
            this.btnImportFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImportFile.Font = new System.Drawing.Font("メイリオ", 12F);
            this.btnImportFile.Location = new System.Drawing.Point(12, 610);
            this.btnImportFile.Name = "btnImportFile";
            this.btnImportFile.Size = new System.Drawing.Size(180, 48);
            this.btnImportFile.TabIndex = 4;
            this.btnImportFile.Text = "ファイル取込";
            this.btnImportFile.UseVisualStyleBackColor = false;
            this.btnImportFile.Click += new System.EventHandler(this.btnImportFile_Click);
            // 
            // btnShowLog
            // 
            this.btnShowLog.Font = new System.Drawing.Font("メイリオ", 12F);
            this.btnShowLog.Location = new System.Drawing.Point(12, 668);
            this.btnShowLog.Name = "btnShowLog";
            this.btnShowLog.Size = new System.Drawing.Size(180, 48);
            this.btnShowLog.TabIndex = 5;
            this.btnShowLog.Text = "操作ログ";
            this.btnShowLog.UseVisualStyleBackColor = true;
            this.btnShowLog.Click += new System.EventHandler(this.btnShowLog_Click);
            // 
            // lblSinryoDate
            // 
            this.lblSinryoDate.AutoSize = true;
            this.lblSinryoDate.Location = new System.Drawing.Point(224, 16);
            this.lblSinryoDate.Name = "lblSinryoDate";
            this.lblSinryoDate.Size = new System.Drawing.Size(80, 24);
            this.lblSinryoDate.TabIndex = 1;
            this.lblSinryoDate.Text = "診療年月";
            // 
            // cmbSinryoDateFrom
            // 
            this.cmbSinryoDateFrom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSinryoDateFrom.FormattingEnabled = true;
            this.cmbSinryoDateFrom.Location = new System.Drawing.Point(314, 12);
            this.cmbSinryoDateFrom.Name = "cmbSinryoDateFrom";
            this.cmbSinryoDateFrom.Size = new System.Drawing.Size(120, 32);
            this.cmbSinryoDateFrom.TabIndex = 2;
            this.cmbSinryoDateFrom.SelectedIndexChanged += new System.EventHandler(this.cmbSinryoDate_SelectedIndexChanged);
            // 
            // lblSinryoDateKara
            // 
            this.lblSinryoDateKara.AutoSize = true;
            this.lblSinryoDateKara.Location = new System.Drawing.Point(440, 16);
            this.lblSinryoDateKara.Name = "lblSinryoDateKara";
            this.lblSinryoDateKara.Size = new System.Drawing.Size(24, 24);
            this.lblSinryoDateKara.TabIndex = 3;
            this.lblSinryoDateKara.Text = "～";
            // 
            // cmbSinryoDateTo
            // 
            this.cmbSinryoDateTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSinryoDateTo.FormattingEnabled = true;
            this.cmbSinryoDateTo.Location = new System.Drawing.Point(470, 12);
            this.cmbSinryoDateTo.Name = "cmbSinryoDateTo";
            this.cmbSinryoDateTo.Size = new System.Drawing.Size(120, 32);
            this.cmbSinryoDateTo.TabIndex = 4;
            this.cmbSinryoDateTo.SelectedIndexChanged += new System.EventHandler(this.cmbSinryoDate_SelectedIndexChanged);
            // 
            // pnlMainConditions
            // 
            this.pnlMainConditions.Controls.Add(this.pnlHoken);
            this.pnlMainConditions.Controls.Add(this.pnlNyugai);
            this.pnlMainConditions.Location = new System.Drawing.Point(630, 5);
            this.pnlMainConditions.Name = "pnlMainConditions";
            this.pnlMainConditions.Size = new System.Drawing.Size(600, 50);
            this.pnlMainConditions.TabIndex = 5;
            // 
            // pnlHoken
            // 
            this.pnlHoken.Controls.Add(this.lblHoken);
            this.pnlHoken.Controls.Add(this.rboHokenAll);
            this.pnlHoken.Controls.Add(this.rboHokenSyaho);
            this.pnlHoken.Controls.Add(this.rboHokenKokuho);
            this.pnlHoken.Location = new System.Drawing.Point(0, 0);
            this.pnlHoken.Name = "pnlHoken";
            this.pnlHoken.Size = new System.Drawing.Size(290, 50);
            this.pnlHoken.TabIndex = 0;
            // 
            // lblHoken
            // 
            this.lblHoken.AutoSize = true;
            this.lblHoken.Location = new System.Drawing.Point(0, 12);
            this.lblHoken.Name = "lblHoken";
            this.lblHoken.Size = new System.Drawing.Size(44, 24);
            this.lblHoken.TabIndex = 0;
            this.lblHoken.Text = "保険";
            // 
            // rboHokenAll
            // 
            this.rboHokenAll.AutoSize = true;
            this.rboHokenAll.Checked = true;
            this.rboHokenAll.Location = new System.Drawing.Point(60, 10);
            this.rboHokenAll.Name = "rboHokenAll";
            this.rboHokenAll.Size = new System.Drawing.Size(64, 28);
            this.rboHokenAll.TabIndex = 1;
            this.rboHokenAll.TabStop = true;
            this.rboHokenAll.Text = "全て";
            this.rboHokenAll.UseVisualStyleBackColor = true;
            this.rboHokenAll.CheckedChanged += new System.EventHandler(this.rboConditions_CheckedChanged);
            // 
            // rboHokenSyaho
            // 
            this.rboHokenSyaho.AutoSize = true;
            this.rboHokenSyaho.Location = new System.Drawing.Point(132, 10);
            this.rboHokenSyaho.Name = "rboHokenSyaho";
            this.rboHokenSyaho.Size = new System.Drawing.Size(64, 28);
            this.rboHokenSyaho.TabIndex = 2;
            this.rboHokenSyaho.Text = "社保";
            this.rboHokenSyaho.UseVisualStyleBackColor = true;
            this.rboHokenSyaho.CheckedChanged += new System.EventHandler(this.rboConditions_CheckedChanged);
            // 
            // rboHokenKokuho
            // 
            this.rboHokenKokuho.AutoSize = true;
            this.rboHokenKokuho.Location = new System.Drawing.Point(204, 10);
            this.rboHokenKokuho.Name = "rboHokenKokuho";
            this.rboHokenKokuho.Size = new System.Drawing.Size(64, 28);
            this.rboHokenKokuho.TabIndex = 3;
            this.rboHokenKokuho.Text = "国保";
            this.rboHokenKokuho.UseVisualStyleBackColor = true;
            this.rboHokenKokuho.CheckedChanged += new System.EventHandler(this.rboConditions_CheckedChanged);
            // 
            // pnlNyugai
            // 
            this.pnlNyugai.Controls.Add(this.lblNyugai);
            this.pnlNyugai.Controls.Add(this.rboNyugaiAll);
            this.pnlNyugai.Controls.Add(this.rboNyugaiNyuin);
            this.pnlNyugai.Controls.Add(this.rboNyugaiGairai);
            this.pnlNyugai.Location = new System.Drawing.Point(300, 0);
            this.pnlNyugai.Name = "pnlNyugai";
            this.pnlNyugai.Size = new System.Drawing.Size(290, 50);
            this.pnlNyugai.TabIndex = 1;
            // 
            // lblNyugai
            // 
            this.lblNyugai.AutoSize = true;
            this.lblNyugai.Location = new System.Drawing.Point(0, 12);
            this.lblNyugai.Name = "lblNyugai";
            this.lblNyugai.Size = new System.Drawing.Size(44, 24);
            this.lblNyugai.TabIndex = 0;
            this.lblNyugai.Text = "入外";
            // 
            // rboNyugaiAll
            // 
            this.rboNyugaiAll.AutoSize = true;
            this.rboNyugaiAll.Checked = true;
            this.rboNyugaiAll.Location = new System.Drawing.Point(60, 10);
            this.rboNyugaiAll.Name = "rboNyugaiAll";
            this.rboNyugaiAll.Size = new System.Drawing.Size(64, 28);
            this.rboNyugaiAll.TabIndex = 1;
            this.rboNyugaiAll.TabStop = true;
            this.rboNyugaiAll.Text = "全て";
            this.rboNyugaiAll.UseVisualStyleBackColor = true;
            this.rboNyugaiAll.CheckedChanged += new System.EventHandler(this.rboConditions_CheckedChanged);
            // 
            // rboNyugaiNyuin
            // 
            this.rboNyugaiNyuin.AutoSize = true;
            this.rboNyugaiNyuin.Location = new System.Drawing.Point(132, 10);
            this.rboNyugaiNyuin.Name = "rboNyugaiNyuin";
            this.rboNyugaiNyuin.Size = new System.Drawing.Size(64, 28);
            this.rboNyugaiNyuin.TabIndex = 2;
            this.rboNyugaiNyuin.Text = "入院";
            this.rboNyugaiNyuin.UseVisualStyleBackColor = true;
            this.rboNyugaiNyuin.CheckedChanged += new System.EventHandler(this.rboConditions_CheckedChanged);
            // 
            // rboNyugaiGairai
            // 
            this.rboNyugaiGairai.AutoSize = true;
            this.rboNyugaiGairai.Location = new System.Drawing.Point(204, 10);
            this.rboNyugaiGairai.Name = "rboNyugaiGairai";
            this.rboNyugaiGairai.Size = new System.Drawing.Size(64, 28);
            this.rboNyugaiGairai.TabIndex = 3;
            this.rboNyugaiGairai.Text = "外来";
            this.rboNyugaiGairai.UseVisualStyleBackColor = true;
            this.rboNyugaiGairai.CheckedChanged += new System.EventHandler(this.rboConditions_CheckedChanged);
            // 
            // pnlHyoji
            // 
            this.pnlHyoji.Controls.Add(this.lblHyoji);
            this.pnlHyoji.Controls.Add(this.rboKensu);
            this.pnlHyoji.Controls.Add(this.rboTensu);
            this.pnlHyoji.Location = new System.Drawing.Point(1250, 5);
            this.pnlHyoji.Name = "pnlHyoji";
            this.pnlHyoji.Size = new System.Drawing.Size(330, 50);
            this.pnlHyoji.TabIndex = 6;
            // 
            // lblHyoji
            // 
            this.lblHyoji.AutoSize = true;
            this.lblHyoji.Location = new System.Drawing.Point(0, 12);
            this.lblHyoji.Name = "lblHyoji";
            this.lblHyoji.Size = new System.Drawing.Size(44, 24);
            this.lblHyoji.TabIndex = 0;
            this.lblHyoji.Text = "表示";
            // 
            // rboKensu
            // 
            this.rboKensu.AutoSize = true;
            this.rboKensu.Checked = true;
            this.rboKensu.Location = new System.Drawing.Point(60, 10);
            this.rboKensu.Name = "rboKensu";
            this.rboKensu.Size = new System.Drawing.Size(64, 28);
            this.rboKensu.TabIndex = 1;
            this.rboKensu.TabStop = true;
            this.rboKensu.Text = "件数";
            this.rboKensu.UseVisualStyleBackColor = true;
            this.rboKensu.CheckedChanged += new System.EventHandler(this.rboView_CheckedChanged);
            // 
            // rboTensu
            // 
            this.rboTensu.AutoSize = true;
            this.rboTensu.Location = new System.Drawing.Point(132, 10);
            this.rboTensu.Name = "rboTensu";
            this.rboTensu.Size = new System.Drawing.Size(64, 28);
            this.rboTensu.TabIndex = 2;
            this.rboTensu.Text = "点数";
            this.rboTensu.UseVisualStyleBackColor = true;
            this.rboTensu.CheckedChanged += new System.EventHandler(this.rboView_CheckedChanged);
            // 
            // pnlRankingConditions
            // 
            this.pnlRankingConditions.Controls.Add(this.pnlJiyu);
            this.pnlRankingConditions.Controls.Add(this.pnlSinryoKubun);
            this.pnlRankingConditions.Location = new System.Drawing.Point(224, 60);
            this.pnlRankingConditions.Name = "pnlRankingConditions";
            this.pnlRankingConditions.Size = new System.Drawing.Size(1356, 70);
            this.pnlRankingConditions.TabIndex = 7;
            // 
            // pnlJiyu
            // 
            this.pnlJiyu.Controls.Add(this.lblJiyu);
            this.pnlJiyu.Controls.Add(this.rboJiyuAll);
            this.pnlJiyu.Controls.Add(this.rboJiyuA);
            this.pnlJiyu.Controls.Add(this.rboJiyuB);
            this.pnlJiyu.Controls.Add(this.rboJiyuC);
            this.pnlJiyu.Controls.Add(this.rboJiyuD);
            this.pnlJiyu.Location = new System.Drawing.Point(0, 0);
            this.pnlJiyu.Name = "pnlJiyu";
            this.pnlJiyu.Size = new System.Drawing.Size(380, 70);
            this.pnlJiyu.TabIndex = 0;
            // 
            // lblJiyu
            // 
            this.lblJiyu.AutoSize = true;
            this.lblJiyu.Location = new System.Drawing.Point(0, 24);
            this.lblJiyu.Name = "lblJiyu";
            this.lblJiyu.Size = new System.Drawing.Size(44, 24);
            this.lblJiyu.TabIndex = 0;
            this.lblJiyu.Text = "事由";
            // 
            // rboJiyuAll
            // 
            this.rboJiyuAll.AutoSize = true;
            this.rboJiyuAll.Checked = true;
            this.rboJiyuAll.Location = new System.Drawing.Point(60, 22);
            this.rboJiyuAll.Name = "rboJiyuAll";
            this.rboJiyuAll.Size = new System.Drawing.Size(64, 28);
            this.rboJiyuAll.TabIndex = 1;
            this.rboJiyuAll.TabStop = true;
            this.rboJiyuAll.Text = "全て";
            this.rboJiyuAll.UseVisualStyleBackColor = true;
            this.rboJiyuAll.CheckedChanged += new System.EventHandler(this.rboConditions_CheckedChanged);
            // 
            // rboJiyuA
            // 
            this.rboJiyuA.AutoSize = true;
            this.rboJiyuA.Location = new System.Drawing.Point(132, 22);
            this.rboJiyuA.Name = "rboJiyuA";
            this.rboJiyuA.Size = new System.Drawing.Size(44, 28);
            this.rboJiyuA.TabIndex = 2;
            this.rboJiyuA.Text = "A";
            this.rboJiyuA.UseVisualStyleBackColor = true;
            this.rboJiyuA.CheckedChanged += new System.EventHandler(this.rboConditions_CheckedChanged);
            // 
            // rboJiyuB
            // 
            this.rboJiyuB.AutoSize = true;
            this.rboJiyuB.Location = new System.Drawing.Point(184, 22);
            this.rboJiyuB.Name = "rboJiyuB";
            this.rboJiyuB.Size = new System.Drawing.Size(44, 28);
            this.rboJiyuB.TabIndex = 3;
            this.rboJiyuB.Text = "B";
            this.rboJiyuB.UseVisualStyleBackColor = true;
            this.rboJiyuB.CheckedChanged += new System.EventHandler(this.rboConditions_CheckedChanged);
            // 
            // rboJiyuC
            // 
            this.rboJiyuC.AutoSize = true;
            this.rboJiyuC.Location = new System.Drawing.Point(236, 22);
            this.rboJiyuC.Name = "rboJiyuC";
            this.rboJiyuC.Size = new System.Drawing.Size(44, 28);
            this.rboJiyuC.TabIndex = 4;
            this.rboJiyuC.Text = "C";
            this.rboJiyuC.UseVisualStyleBackColor = true;
            this.rboJiyuC.CheckedChanged += new System.EventHandler(this.rboConditions_CheckedChanged);
            // 
            // rboJiyuD
            // 
            this.rboJiyuD.AutoSize = true;
            this.rboJiyuD.Location = new System.Drawing.Point(288, 22);
            this.rboJiyuD.Name = "rboJiyuD";
            this.rboJiyuD.Size = new System.Drawing.Size(44, 28);
            this.rboJiyuD.TabIndex = 5;
            this.rboJiyuD.Text = "D";
            this.rboJiyuD.UseVisualStyleBackColor = true;
            this.rboJiyuD.CheckedChanged += new System.EventHandler(this.rboConditions_CheckedChanged);
            // 
            // pnlSinryoKubun
            // 
            this.pnlSinryoKubun.Controls.Add(this.lblSinryoKubun);
            this.pnlSinryoKubun.Controls.Add(this.rboSinryoKubunAll);
            this.pnlSinryoKubun.Controls.Add(this.rboSinryoKubunSinsatu);
            this.pnlSinryoKubun.Controls.Add(this.rboSinryoKubunToyaku);
            this.pnlSinryoKubun.Controls.Add(this.rboSinryoKubunCyusya);
            this.pnlSinryoKubun.Controls.Add(this.rboSinryoKubunSyochi);
            this.pnlSinryoKubun.Controls.Add(this.rboSinryoKubunSyujutu);
            this.pnlSinryoKubun.Controls.Add(this.rboSinryoKubunKensa);
            this.pnlSinryoKubun.Controls.Add(this.rboSinryoKubunGazo);
            this.pnlSinryoKubun.Controls.Add(this.rboSinryoKubunSonota);
            this.pnlSinryoKubun.Controls.Add(this.rboSinryoKubunNyuin);
            this.pnlSinryoKubun.Location = new System.Drawing.Point(390, 0);
            this.pnlSinryoKubun.Name = "pnlSinryoKubun";
            this.pnlSinryoKubun.Size = new System.Drawing.Size(966, 70);
            this.pnlSinryoKubun.TabIndex = 1;
            // 
            // lblSinryoKubun
            // 
            this.lblSinryoKubun.AutoSize = true;
            this.lblSinryoKubun.Location = new System.Drawing.Point(0, 24);
            this.lblSinryoKubun.Name = "lblSinryoKubun";
            this.lblSinryoKubun.Size = new System.Drawing.Size(80, 24);
            this.lblSinryoKubun.TabIndex = 0;
            this.lblSinryoKubun.Text = "診療区分";
            // 
            // rboSinryoKubunAll
            // 
            this.rboSinryoKubunAll.AutoSize = true;
            this.rboSinryoKubunAll.Checked = true;
            this.rboSinryoKubunAll.Location = new System.Drawing.Point(100, 22);
            this.rboSinryoKubunAll.Name = "rboSinryoKubunAll";
            this.rboSinryoKubunAll.Size = new System.Drawing.Size(64, 28);
            this.rboSinryoKubunAll.TabIndex = 1;
            this.rboSinryoKubunAll.TabStop = true;
            this.rboSinryoKubunAll.Text = "全て";
            this.rboSinryoKubunAll.UseVisualStyleBackColor = true;
            this.rboSinryoKubunAll.CheckedChanged += new System.EventHandler(this.rboConditions_CheckedChanged);
            // 
            // rboSinryoKubunSinsatu
            // 
            this.rboSinryoKubunSinsatu.AutoSize = true;
            this.rboSinryoKubunSinsatu.Location = new System.Drawing.Point(172, 22);
            this.rboSinryoKubunSinsatu.Name = "rboSinryoKubunSinsatu";
            this.rboSinryoKubunSinsatu.Size = new System.Drawing.Size(64, 28);
            this.rboSinryoKubunSinsatu.TabIndex = 2;
            this.rboSinryoKubunSinsatu.Text = "診察";
            this.rboSinryoKubunSinsatu.UseVisualStyleBackColor = true;
            this.rboSinryoKubunSinsatu.CheckedChanged += new System.EventHandler(this.rboConditions_CheckedChanged);
            // 
            // rboSinryoKubunToyaku
            // 
            this.rboSinryoKubunToyaku.AutoSize = true;
            this.rboSinryoKubunToyaku.Location = new System.Drawing.Point(244, 22);
            this.rboSinryoKubunToyaku.Name = "rboSinryoKubunToyaku";
            this.rboSinryoKubunToyaku.Size = new System.Drawing.Size(64, 28);
            this.rboSinryoKubunToyaku.TabIndex = 3;
            this.rboSinryoKubunToyaku.Text = "投薬";
            this.rboSinryoKubunToyaku.UseVisualStyleBackColor = true;
            this.rboSinryoKubunToyaku.CheckedChanged += new System.EventHandler(this.rboConditions_CheckedChanged);
            // 
            // rboSinryoKubunCyusya
            // 
            this.rboSinryoKubunCyusya.AutoSize = true;
            this.rboSinryoKubunCyusya.Location = new System.Drawing.Point(316, 22);
            this.rboSinryoKubunCyusya.Name = "rboSinryoKubunCyusya";
            this.rboSinryoKubunCyusya.Size = new System.Drawing.Size(64, 28);
            this.rboSinryoKubunCyusya.TabIndex = 4;
            this.rboSinryoKubunCyusya.Text = "注射";
            this.rboSinryoKubunCyusya.UseVisualStyleBackColor = true;
            this.rboSinryoKubunCyusya.CheckedChanged += new System.EventHandler(this.rboConditions_CheckedChanged);
            // 
            // rboSinryoKubunSyochi
            // 
            this.rboSinryoKubunSyochi.AutoSize = true;
            this.rboSinryoKubunSyochi.Location = new System.Drawing.Point(388, 22);
            this.rboSinryoKubunSyochi.Name = "rboSinryoKubunSyochi";
            this.rboSinryoKubunSyochi.Size = new System.Drawing.Size(64, 28);
            this.rboSinryoKubunSyochi.TabIndex = 5;
            this.rboSinryoKubunSyochi.Text = "処置";
            this.rboSinryoKubunSyochi.UseVisualStyleBackColor = true;
            this.rboSinryoKubunSyochi.CheckedChanged += new System.EventHandler(this.rboConditions_CheckedChanged);
            // 
            // rboSinryoKubunSyujutu
            // 
            this.rboSinryoKubunSyujutu.AutoSize = true;
            this.rboSinryoKubunSyujutu.Location = new System.Drawing.Point(460, 22);
            this.rboSinryoKubunSyujutu.Name = "rboSinryoKubunSyujutu";
            this.rboSinryoKubunSyujutu.Size = new System.Drawing.Size(64, 28);
            this.rboSinryoKubunSyujutu.TabIndex = 6;
            this.rboSinryoKubunSyujutu.Text = "手術";
            this.rboSinryoKubunSyujutu.UseVisualStyleBackColor = true;
            this.rboSinryoKubunSyujutu.CheckedChanged += new System.EventHandler(this.rboConditions_CheckedChanged);
            // 
            // rboSinryoKubunKensa
            // 
            this.rboSinryoKubunKensa.AutoSize = true;
            this.rboSinryoKubunKensa.Location = new System.Drawing.Point(532, 22);
            this.rboSinryoKubunKensa.Name = "rboSinryoKubunKensa";
            this.rboSinryoKubunKensa.Size = new System.Drawing.Size(64, 28);
            this.rboSinryoKubunKensa.TabIndex = 7;
            this.rboSinryoKubunKensa.Text = "検査";
            this.rboSinryoKubunKensa.UseVisualStyleBackColor = true;
            this.rboSinryoKubunKensa.CheckedChanged += new System.EventHandler(this.rboConditions_CheckedChanged);
            // 
            // rboSinryoKubunGazo
            // 
            this.rboSinryoKubunGazo.AutoSize = true;
            this.rboSinryoKubunGazo.Location = new System.Drawing.Point(604, 22);
            this.rboSinryoKubunGazo.Name = "rboSinryoKubunGazo";
            this.rboSinryoKubunGazo.Size = new System.Drawing.Size(64, 28);
            this.rboSinryoKubunGazo.TabIndex = 8;
            this.rboSinryoKubunGazo.Text = "画像";
            this.rboSinryoKubunGazo.UseVisualStyleBackColor = true;
            this.rboSinryoKubunGazo.CheckedChanged += new System.EventHandler(this.rboConditions_CheckedChanged);
            // 
            // rboSinryoKubunSonota
            // 
            this.rboSinryoKubunSonota.AutoSize = true;
            this.rboSinryoKubunSonota.Location = new System.Drawing.Point(676, 22);
            this.rboSinryoKubunSonota.Name = "rboSinryoKubunSonota";
            this.rboSinryoKubunSonota.Size = new System.Drawing.Size(80, 28);
            this.rboSinryoKubunSonota.TabIndex = 9;
            this.rboSinryoKubunSonota.Text = "その他";
            this.rboSinryoKubunSonota.UseVisualStyleBackColor = true;
            this.rboSinryoKubunSonota.CheckedChanged += new System.EventHandler(this.rboConditions_CheckedChanged);
            // 
            // rboSinryoKubunNyuin
            // 
            this.rboSinryoKubunNyuin.AutoSize = true;
            this.rboSinryoKubunNyuin.Location = new System.Drawing.Point(764, 22);
            this.rboSinryoKubunNyuin.Name = "rboSinryoKubunNyuin";
            this.rboSinryoKubunNyuin.Size = new System.Drawing.Size(64, 28);
            this.rboSinryoKubunNyuin.TabIndex = 10;
            this.rboSinryoKubunNyuin.Text = "入院";
            this.rboSinryoKubunNyuin.UseVisualStyleBackColor = true;
            this.rboSinryoKubunNyuin.CheckedChanged += new System.EventHandler(this.rboConditions_CheckedChanged);
            // 
            // pnlSinryoKubun_TrendGraph
            // 
            this.pnlSinryoKubun_TrendGraph.Controls.Add(this.lblSinryoKubun_TrendGraph);
            this.pnlSinryoKubun_TrendGraph.Controls.Add(this.rboSinryoKubunAll_TrendGraph);
            this.pnlSinryoKubun_TrendGraph.Controls.Add(this.rboSinryoKubunSinsatu_TrendGraph);
            this.pnlSinryoKubun_TrendGraph.Controls.Add(this.rboSinryoKubunToyaku_TrendGraph);
            this.pnlSinryoKubun_TrendGraph.Controls.Add(this.rboSinryoKubunCyusya_TrendGraph);
            this.pnlSinryoKubun_TrendGraph.Controls.Add(this.rboSinryoKubunSyochi_TrendGraph);
            this.pnlSinryoKubun_TrendGraph.Controls.Add(this.rboSinryoKubunSyujutu_TrendGraph);
            this.pnlSinryoKubun_TrendGraph.Controls.Add(this.rboSinryoKubunKensa_TrendGraph);
            this.pnlSinryoKubun_TrendGraph.Controls.Add(this.rboSinryoKubunGazo_TrendGraph);
            this.pnlSinryoKubun_TrendGraph.Controls.Add(this.rboSinryoKubunSonota_TrendGraph);
            this.pnlSinryoKubun_TrendGraph.Controls.Add(this.rboSinryoKubunNyuin_TrendGraph);
            this.pnlSinryoKubun_TrendGraph.Location = new System.Drawing.Point(624, 60);
            this.pnlSinryoKubun_TrendGraph.Name = "pnlSinryoKubun_TrendGraph";
            this.pnlSinryoKubun_TrendGraph.Size = new System.Drawing.Size(956, 70);
            this.pnlSinryoKubun_TrendGraph.TabIndex = 9;
            this.pnlSinryoKubun_TrendGraph.Visible = false;
            // 
            // lblSinryoKubun_TrendGraph
            // 
            this.lblSinryoKubun_TrendGraph.AutoSize = true;
            this.lblSinryoKubun_TrendGraph.Location = new System.Drawing.Point(16, 24);
            this.lblSinryoKubun_TrendGraph.Name = "lblSinryoKubun_TrendGraph";
            this.lblSinryoKubun_TrendGraph.Size = new System.Drawing.Size(80, 24);
            this.lblSinryoKubun_TrendGraph.TabIndex = 0;
            this.lblSinryoKubun_TrendGraph.Text = "診療区分";
            // 
            // rboSinryoKubunAll_TrendGraph
            // 
            this.rboSinryoKubunAll_TrendGraph.AutoSize = true;
            this.rboSinryoKubunAll_TrendGraph.Checked = true;
            this.rboSinryoKubunAll_TrendGraph.Location = new System.Drawing.Point(116, 22);
            this.rboSinryoKubunAll_TrendGraph.Name = "rboSinryoKubunAll_TrendGraph";
            this.rboSinryoKubunAll_TrendGraph.Size = new System.Drawing.Size(64, 28);
            this.rboSinryoKubunAll_TrendGraph.TabIndex = 1;
            this.rboSinryoKubunAll_TrendGraph.TabStop = true;
            this.rboSinryoKubunAll_TrendGraph.Text = "全て";
            this.rboSinryoKubunAll_TrendGraph.UseVisualStyleBackColor = true;
            this.rboSinryoKubunAll_TrendGraph.CheckedChanged += new System.EventHandler(this.rboConditions_CheckedChanged);
            // 
            // rboSinryoKubunSinsatu_TrendGraph
            // 
            this.rboSinryoKubunSinsatu_TrendGraph.AutoSize = true;
            this.rboSinryoKubunSinsatu_TrendGraph.Location = new System.Drawing.Point(188, 22);
            this.rboSinryoKubunSinsatu_TrendGraph.Name = "rboSinryoKubunSinsatu_TrendGraph";
            this.rboSinryoKubunSinsatu_TrendGraph.Size = new System.Drawing.Size(64, 28);
            this.rboSinryoKubunSinsatu_TrendGraph.TabIndex = 2;
            this.rboSinryoKubunSinsatu_TrendGraph.Text = "診察";
            this.rboSinryoKubunSinsatu_TrendGraph.UseVisualStyleBackColor = true;
            this.rboSinryoKubunSinsatu_TrendGraph.CheckedChanged += new System.EventHandler(this.rboConditions_CheckedChanged);
            // 
            // rboSinryoKubunToyaku_TrendGraph
            // 
            this.rboSinryoKubunToyaku_TrendGraph.AutoSize = true;
            this.rboSinryoKubunToyaku_TrendGraph.Location = new System.Drawing.Point(260, 22);
            this.rboSinryoKubunToyaku_TrendGraph.Name = "rboSinryoKubunToyaku_TrendGraph";
            this.rboSinryoKubunToyaku_TrendGraph.Size = new System.Drawing.Size(64, 28);
            this.rboSinryoKubunToyaku_TrendGraph.TabIndex = 3;
            this.rboSinryoKubunToyaku_TrendGraph.Text = "投薬";
            this.rboSinryoKubunToyaku_TrendGraph.UseVisualStyleBackColor = true;
            this.rboSinryoKubunToyaku_TrendGraph.CheckedChanged += new System.EventHandler(this.rboConditions_CheckedChanged);
            // 
            // rboSinryoKubunCyusya_TrendGraph
            // 
            this.rboSinryoKubunCyusya_TrendGraph.AutoSize = true;
            this.rboSinryoKubunCyusya_TrendGraph.Location = new System.Drawing.Point(332, 22);
            this.rboSinryoKubunCyusya_TrendGraph.Name = "rboSinryoKubunCyusya_TrendGraph";
            this.rboSinryoKubunCyusya_TrendGraph.Size = new System.Drawing.Size(64, 28);
            this.rboSinryoKubunCyusya_TrendGraph.TabIndex = 4;
            this.rboSinryoKubunCyusya_TrendGraph.Text = "注射";
            this.rboSinryoKubunCyusya_TrendGraph.UseVisualStyleBackColor = true;
            this.rboSinryoKubunCyusya_TrendGraph.CheckedChanged += new System.EventHandler(this.rboConditions_CheckedChanged);
            // 
            // rboSinryoKubunSyochi_TrendGraph
            // 
            this.rboSinryoKubunSyochi_TrendGraph.AutoSize = true;
            this.rboSinryoKubunSyochi_TrendGraph.Location = new System.Drawing.Point(404, 22);
            this.rboSinryoKubunSyochi_TrendGraph.Name = "rboSinryoKubunSyochi_TrendGraph";
            this.rboSinryoKubunSyochi_TrendGraph.Size = new System.Drawing.Size(64, 28);
            this.rboSinryoKubunSyochi_TrendGraph.TabIndex = 5;
            this.rboSinryoKubunSyochi_TrendGraph.Text = "処置";
            this.rboSinryoKubunSyochi_TrendGraph.UseVisualStyleBackColor = true;
            this.rboSinryoKubunSyochi_TrendGraph.CheckedChanged += new System.EventHandler(this.rboConditions_CheckedChanged);
            // 
            // rboSinryoKubunSyujutu_TrendGraph
            // 
            this.rboSinryoKubunSyujutu_TrendGraph.AutoSize = true;
            this.rboSinryoKubunSyujutu_TrendGraph.Location = new System.Drawing.Point(476, 22);
            this.rboSinryoKubunSyujutu_TrendGraph.Name = "rboSinryoKubunSyujutu_TrendGraph";
            this.rboSinryoKubunSyujutu_TrendGraph.Size = new System.Drawing.Size(64, 28);
            this.rboSinryoKubunSyujutu_TrendGraph.TabIndex = 6;
            this.rboSinryoKubunSyujutu_TrendGraph.Text = "手術";
            this.rboSinryoKubunSyujutu_TrendGraph.UseVisualStyleBackColor = true;
            this.rboSinryoKubunSyujutu_TrendGraph.CheckedChanged += new System.EventHandler(this.rboConditions_CheckedChanged);
            // 
            // rboSinryoKubunKensa_TrendGraph
            // 
            this.rboSinryoKubunKensa_TrendGraph.AutoSize = true;
            this.rboSinryoKubunKensa_TrendGraph.Location = new System.Drawing.Point(548, 22);
            this.rboSinryoKubunKensa_TrendGraph.Name = "rboSinryoKubunKensa_TrendGraph";
            this.rboSinryoKubunKensa_TrendGraph.Size = new System.Drawing.Size(64, 28);
            this.rboSinryoKubunKensa_TrendGraph.TabIndex = 7;
            this.rboSinryoKubunKensa_TrendGraph.Text = "検査";
            this.rboSinryoKubunKensa_TrendGraph.UseVisualStyleBackColor = true;
            this.rboSinryoKubunKensa_TrendGraph.CheckedChanged += new System.EventHandler(this.rboConditions_CheckedChanged);
            // 
            // rboSinryoKubunGazo_TrendGraph
            // 
            this.rboSinryoKubunGazo_TrendGraph.AutoSize = true;
            this.rboSinryoKubunGazo_TrendGraph.Location = new System.Drawing.Point(620, 22);
            this.rboSinryoKubunGazo_TrendGraph.Name = "rboSinryoKubunGazo_TrendGraph";
            this.rboSinryoKubunGazo_TrendGraph.Size = new System.Drawing.Size(64, 28);
            this.rboSinryoKubunGazo_TrendGraph.TabIndex = 8;
            this.rboSinryoKubunGazo_TrendGraph.Text = "画像";
            this.rboSinryoKubunGazo_TrendGraph.UseVisualStyleBackColor = true;
            this.rboSinryoKubunGazo_TrendGraph.CheckedChanged += new System.EventHandler(this.rboConditions_CheckedChanged);
            // 
            // rboSinryoKubunSonota_TrendGraph
            // 
            this.rboSinryoKubunSonota_TrendGraph.AutoSize = true;
            this.rboSinryoKubunSonota_TrendGraph.Location = new System.Drawing.Point(692, 22);
            this.rboSinryoKubunSonota_TrendGraph.Name = "rboSinryoKubunSonota_TrendGraph";
            this.rboSinryoKubunSonota_TrendGraph.Size = new System.Drawing.Size(80, 28);
            this.rboSinryoKubunSonota_TrendGraph.TabIndex = 9;
            this.rboSinryoKubunSonota_TrendGraph.Text = "その他";
            this.rboSinryoKubunSonota_TrendGraph.UseVisualStyleBackColor = true;
            this.rboSinryoKubunSonota_TrendGraph.CheckedChanged += new System.EventHandler(this.rboConditions_CheckedChanged);
            // 
            // rboSinryoKubunNyuin_TrendGraph
            // 
            this.rboSinryoKubunNyuin_TrendGraph.AutoSize = true;
            this.rboSinryoKubunNyuin_TrendGraph.Location = new System.Drawing.Point(780, 22);
            this.rboSinryoKubunNyuin_TrendGraph.Name = "rboSinryoKubunNyuin_TrendGraph";
            this.rboSinryoKubunNyuin_TrendGraph.Size = new System.Drawing.Size(64, 28);
            this.rboSinryoKubunNyuin_TrendGraph.TabIndex = 10;
            this.rboSinryoKubunNyuin_TrendGraph.Text = "入院";
            this.rboSinryoKubunNyuin_TrendGraph.UseVisualStyleBackColor = true;
            this.rboSinryoKubunNyuin_TrendGraph.CheckedChanged += new System.EventHandler(this.rboConditions_CheckedChanged);
            // 
            // pnlAssessmentContentsConditions
            // 
            this.pnlAssessmentContentsConditions.Controls.Add(this.lblAssessmentItems);
            this.pnlAssessmentContentsConditions.Controls.Add(this.cmbAssessmentItems);
            this.pnlAssessmentContentsConditions.Controls.Add(this.lblKanjaName);
            this.pnlAssessmentContentsConditions.Controls.Add(this.txtKanjaName);
            this.pnlAssessmentContentsConditions.Location = new System.Drawing.Point(224, 60);
            this.pnlAssessmentContentsConditions.Name = "pnlAssessmentContentsConditions";
            this.pnlAssessmentContentsConditions.Size = new System.Drawing.Size(1356, 70);
            this.pnlAssessmentContentsConditions.TabIndex = 8;
            this.pnlAssessmentContentsConditions.Visible = false;
            // 
            // lblAssessmentItems
            // 
            this.lblAssessmentItems.AutoSize = true;
            this.lblAssessmentItems.Location = new System.Drawing.Point(0, 24);
            this.lblAssessmentItems.Name = "lblAssessmentItems";
            this.lblAssessmentItems.Size = new System.Drawing.Size(80, 24);
            this.lblAssessmentItems.TabIndex = 0;
            this.lblAssessmentItems.Text = "査定項目";
            // 
            // cmbAssessmentItems
            // 
            this.cmbAssessmentItems.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAssessmentItems.FormattingEnabled = true;
            this.cmbAssessmentItems.Location = new System.Drawing.Point(90, 20);
            this.cmbAssessmentItems.Name = "cmbAssessmentItems";
            this.cmbAssessmentItems.Size = new System.Drawing.Size(560, 32);
            this.cmbAssessmentItems.TabIndex = 1;
            this.cmbAssessmentItems.SelectedIndexChanged += new System.EventHandler(this.cmbConditions_SelectedIndexChanged);
            // 
            // lblKanjaName
            // 
            this.lblKanjaName.AutoSize = true;
            this.lblKanjaName.Location = new System.Drawing.Point(680, 24);
            this.lblKanjaName.Name = "lblKanjaName";
            this.lblKanjaName.Size = new System.Drawing.Size(62, 24);
            this.lblKanjaName.TabIndex = 2;
            this.lblKanjaName.Text = "患者名";
            // 
            // txtKanjaName
            // 
            this.txtKanjaName.Location = new System.Drawing.Point(760, 20);
            this.txtKanjaName.Name = "txtKanjaName";
            this.txtKanjaName.Size = new System.Drawing.Size(260, 31);
            this.txtKanjaName.TabIndex = 3;
            this.txtKanjaName.TextChanged += new System.EventHandler(this.txtKanjaName_TextChanged);
            // 
            // pnlSinryokaCode
            // 
            this.pnlSinryokaCode.Controls.Add(this.lblSinryokaCode);
            this.pnlSinryokaCode.Controls.Add(this.cmbSinryokaCode);
            this.pnlSinryokaCode.Location = new System.Drawing.Point(224, 60);
            this.pnlSinryokaCode.Name = "pnlSinryokaCode";
            this.pnlSinryokaCode.Size = new System.Drawing.Size(400, 70);
            this.pnlSinryokaCode.TabIndex = 10;
            // 
            // lblSinryokaCode
            // 
            this.lblSinryokaCode.AutoSize = true;
            this.lblSinryokaCode.Location = new System.Drawing.Point(0, 24);
            this.lblSinryokaCode.Name = "lblSinryokaCode";
            this.lblSinryokaCode.Size = new System.Drawing.Size(62, 24);
            this.lblSinryokaCode.TabIndex = 0;
            this.lblSinryokaCode.Text = "診療科";
            // 
            // cmbSinryokaCode
            // 
            this.cmbSinryokaCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSinryokaCode.FormattingEnabled = true;
            this.cmbSinryokaCode.Location = new System.Drawing.Point(90, 20);
            this.cmbSinryokaCode.Name = "cmbSinryokaCode";
            this.cmbSinryokaCode.Size = new System.Drawing.Size(300, 32);
            this.cmbSinryokaCode.TabIndex = 1;
            this.cmbSinryokaCode.SelectedIndexChanged += new System.EventHandler(this.cmbConditions_SelectedIndexChanged);
            // 
            // pnlTensuGokei
            // 
            this.pnlTensuGokei.Controls.Add(this.lblTensuGokeiTitle);
            this.pnlTensuGokei.Controls.Add(this.lblTensuGokei);
            this.pnlTensuGokei.Location = new System.Drawing.Point(1280, 60);
            this.pnlTensuGokei.Name = "pnlTensuGokei";
            this.pnlTensuGokei.Size = new System.Drawing.Size(300, 70);
            this.pnlTensuGokei.TabIndex = 11;
            // 
            // lblTensuGokeiTitle
            // 
            this.lblTensuGokeiTitle.AutoSize = true;
            this.lblTensuGokeiTitle.Location = new System.Drawing.Point(0, 24);
            this.lblTensuGokeiTitle.Name = "lblTensuGokeiTitle";
            this.lblTensuGokeiTitle.Size = new System.Drawing.Size(80, 24);
            this.lblTensuGokeiTitle.TabIndex = 0;
            this.lblTensuGokeiTitle.Text = "点数合計";
            // 
            // lblTensuGokei
            // 
            this.lblTensuGokei.BackColor = System.Drawing.Color.White;
            this.lblTensuGokei.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTensuGokei.Font = new System.Drawing.Font("メイリオ", 14F);
            this.lblTensuGokei.Location = new System.Drawing.Point(100, 16);
            this.lblTensuGokei.Name = "lblTensuGokei";
            this.lblTensuGokei.Size = new System.Drawing.Size(190, 38);
            this.lblTensuGokei.TabIndex = 1;
            this.lblTensuGokei.Text = "0";
            this.lblTensuGokei.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnlData
            // 
            this.pnlData.Controls.Add(this.dgvData);
            this.pnlData.Location = new System.Drawing.Point(224, 150);
            this.pnlData.Name = "pnlData";
            this.pnlData.Size = new System.Drawing.Size(569, 490);
            this.pnlData.TabIndex = 12;
            // 
            // dgvData
            // 
            this.dgvData.AllowUserToAddRows = false;
            this.dgvData.AllowUserToDeleteRows = false;
            this.dgvData.AllowUserToResizeRows = false;
            this.dgvData.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("メイリオ", 12F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvData.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvData.ColumnHeadersHeight = 52;
            this.dgvData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("メイリオ", 12F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvData.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvData.Location = new System.Drawing.Point(0, 0);
            this.dgvData.MultiSelect = false;
            this.dgvData.Name = "dgvData";
            this.dgvData.ReadOnly = true;
            this.dgvData.RowHeadersVisible = false;
            this.dgvData.RowTemplate.Height = 40;
            this.dgvData.RowTemplate.ReadOnly = true;
            this.dgvData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvData.ShowCellToolTips = false;
            this.dgvData.Size = new System.Drawing.Size(569, 490);
            this.dgvData.TabIndex = 0;
            this.dgvData.VirtualMode = true;
            this.dgvData.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvData_CellDoubleClick);
            this.dgvData.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvData_CellValueNeeded);
            // 
            // pltGraph
            // 
            this.pltGraph.BackColor = System.Drawing.Color.White;
            this.pltGraph.Location = new System.Drawing.Point(813, 150);
            this.pltGraph.Margin = new System.Windows.Forms.Padding(0);
            this.pltGraph.Name = "pltGraph";
            this.pltGraph.Size = new System.Drawing.Size(770, 490);
            this.pltGraph.TabIndex = 13;
            this.pltGraph.MouseLeave += new System.EventHandler(this.pltGraph_MouseLeave);
            this.pltGraph.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pltGraph_MouseMove);
            // 
            // pltTrendGraph
            // 
            this.pltTrendGraph.BackColor = System.Drawing.Color.White;
            this.pltTrendGraph.Location = new System.Drawing.Point(224, 150);
            this.pltTrendGraph.Margin = new System.Windows.Forms.Padding(0);
            this.pltTrendGraph.Name = "pltTrendGraph";
            this.pltTrendGraph.Size = new System.Drawing.Size(739, 490);
            this.pltTrendGraph.TabIndex = 14;
            this.pltTrendGraph.Visible = false;
            this.pltTrendGraph.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pltTrendGraph_MouseDown);
            this.pltTrendGraph.MouseLeave += new System.EventHandler(this.pltTrendGraph_MouseLeave);
            this.pltTrendGraph.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pltTrendGraph_MouseMove);
            // 
            // lblBlankGraph
            // 
            this.lblBlankGraph.BackColor = System.Drawing.Color.White;
            this.lblBlankGraph.Font = new System.Drawing.Font("メイリオ", 16F);
            this.lblBlankGraph.Location = new System.Drawing.Point(813, 150);
            this.lblBlankGraph.Name = "lblBlankGraph";
            this.lblBlankGraph.Size = new System.Drawing.Size(770, 490);
            this.lblBlankGraph.TabIndex = 15;
            this.lblBlankGraph.Text = "データがありません";
            this.lblBlankGraph.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblBlankGraph.Visible = false;
            // 
            // lblBlankTrendGraph
            // 
            this.lblBlankTrendGraph.BackColor = System.Drawing.Color.White;
            this.lblBlankTrendGraph.Font = new System.Drawing.Font("メイリオ", 16F);
            this.lblBlankTrendGraph.Location = new System.Drawing.Point(224, 150);
            this.lblBlankTrendGraph.Name = "lblBlankTrendGraph";
            this.lblBlankTrendGraph.Size = new System.Drawing.Size(739, 490);
            this.lblBlankTrendGraph.TabIndex = 16;
            this.lblBlankTrendGraph.Text = "データがありません";
            this.lblBlankTrendGraph.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblBlankTrendGraph.Visible = false;
            // 
            // lblGraphDescription
            // 
            this.lblGraphDescription.AutoSize = true;
            this.lblGraphDescription.BackColor = System.Drawing.Color.White;
            this.lblGraphDescription.Location = new System.Drawing.Point(815, 152);
            this.lblGraphDescription.Name = "lblGraphDescription";
            this.lblGraphDescription.Size = new System.Drawing.Size(122, 24);
            this.lblGraphDescription.TabIndex = 17;
            this.lblGraphDescription.Text = "○査定○月内訳";
            this.lblGraphDescription.Visible = false;
            // 
            // chkShowHanrei
            // 
            this.chkShowHanrei.AutoSize = true;
            this.chkShowHanrei.BackColor = System.Drawing.Color.White;
            this.chkShowHanrei.Checked = true;
            this.chkShowHanrei.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowHanrei.Font = new System.Drawing.Font("メイリオ", 10F);
            this.chkShowHanrei.Location = new System.Drawing.Point(234, 163);
            this.chkShowHanrei.Name = "chkShowHanrei";
            this.chkShowHanrei.Size = new System.Drawing.Size(57, 25);
            this.chkShowHanrei.TabIndex = 18;
            this.chkShowHanrei.Text = "凡例";
            this.chkShowHanrei.UseVisualStyleBackColor = false;
            this.chkShowHanrei.Visible = false;
            this.chkShowHanrei.CheckedChanged += new System.EventHandler(this.chkShowHanrei_CheckedChanged);
            // 
            // btnTop10Trend
            // 
            this.btnTop10Trend.Font = new System.Drawing.Font("メイリオ", 10F);
            this.btnTop10Trend.Location = new System.Drawing.Point(985, 176);
            this.btnTop10Trend.Name = "btnTop10Trend";
            this.btnTop10Trend.Size = new System.Drawing.Size(180, 32);
            this.btnTop10Trend.TabIndex = 19;
            this.btnTop10Trend.Text = "上位10件のトレンド";
            this.btnTop10Trend.UseVisualStyleBackColor = true;
            this.btnTop10Trend.Visible = false;
            this.btnTop10Trend.Click += new System.EventHandler(this.btnTop10Trend_Click);
            // 
            // btnZennenDogetuHikaku
            // 
            this.btnZennenDogetuHikaku.Font = new System.Drawing.Font("メイリオ", 10F);
            this.btnZennenDogetuHikaku.Location = new System.Drawing.Point(653, 155);
            this.btnZennenDogetuHikaku.Name = "btnZennenDogetuHikaku";
            this.btnZennenDogetuHikaku.Size = new System.Drawing.Size(150, 30);
            this.btnZennenDogetuHikaku.TabIndex = 20;
            this.btnZennenDogetuHikaku.Text = "前年同月比較";
            this.btnZennenDogetuHikaku.UseVisualStyleBackColor = true;
            this.btnZennenDogetuHikaku.Visible = false;
            this.btnZennenDogetuHikaku.Click += new System.EventHandler(this.btnDogetuHikaku_Click);
            // 
            // btnZenzennenDogetuHikaku
            // 
            this.btnZenzennenDogetuHikaku.Font = new System.Drawing.Font("メイリオ", 10F);
            this.btnZenzennenDogetuHikaku.Location = new System.Drawing.Point(808, 155);
            this.btnZenzennenDogetuHikaku.Name = "btnZenzennenDogetuHikaku";
            this.btnZenzennenDogetuHikaku.Size = new System.Drawing.Size(150, 30);
            this.btnZenzennenDogetuHikaku.TabIndex = 21;
            this.btnZenzennenDogetuHikaku.Text = "前々年同月比較";
            this.btnZenzennenDogetuHikaku.UseVisualStyleBackColor = true;
            this.btnZenzennenDogetuHikaku.Visible = false;
            this.btnZenzennenDogetuHikaku.Click += new System.EventHandler(this.btnDogetuHikaku_Click);
            // 
            // lblTooltip
            // 
            this.lblTooltip.AutoSize = true;
            this.lblTooltip.BackColor = System.Drawing.Color.White;
            this.lblTooltip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTooltip.Font = new System.Drawing.Font("メイリオ", 14F);
            this.lblTooltip.Location = new System.Drawing.Point(1100, 660);
            this.lblTooltip.Name = "lblTooltip";
            this.lblTooltip.Padding = new System.Windows.Forms.Padding(5);
            this.lblTooltip.Size = new System.Drawing.Size(271, 40);
            this.lblTooltip.TabIndex = 22;
            this.lblTooltip.Text = "円グラフ上のツールチップ用";
            this.lblTooltip.UseCompatibleTextRendering = true;
            this.lblTooltip.Visible = false;
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(231, 244, 231);
            this.ClientSize = new System.Drawing.Size(1600, 730);
            this.Controls.Add(this.lblTooltip);
            this.Controls.Add(this.chkShowHanrei);
            this.Controls.Add(this.lblGraphDescription);
            this.Controls.Add(this.btnTop10Trend);
            this.Controls.Add(this.btnZennenDogetuHikaku);
            this.Controls.Add(this.btnZenzennenDogetuHikaku);
            this.Controls.Add(this.pltGraph);
            this.Controls.Add(this.lblBlankGraph);
            this.Controls.Add(this.pltTrendGraph);
            this.Controls.Add(this.lblBlankTrendGraph);
            this.Controls.Add(this.pnlData);
            this.Controls.Add(this.pnlSinryokaCode);
            this.Controls.Add(this.pnlSinryoKubun_TrendGraph);
            this.Controls.Add(this.pnlTensuGokei);
            this.Controls.Add(this.pnlRankingConditions);
            this.Controls.Add(this.pnlAssessmentContentsConditions);
            this.Controls.Add(this.pnlMainConditions);
            this.Controls.Add(this.pnlHyoji);
            this.Controls.Add(this.cmbSinryoDateTo);
            this.Controls.Add(this.lblSinryoDateKara);
            this.Controls.Add(this.cmbSinryoDateFrom);
            this.Controls.Add(this.lblSinryoDate);
            this.Controls.Add(this.pnlLeft);
            this.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "zalnemex";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.pnlLeft.ResumeLayout(false);
            this.pnlMainConditions.ResumeLayout(false);
            this.pnlHoken.ResumeLayout(false);
            this.pnlHoken.PerformLayout();
            this.pnlNyugai.ResumeLayout(false);
            this.pnlNyugai.PerformLayout();
            this.pnlHyoji.ResumeLayout(false);
            this.pnlHyoji.PerformLayout();
            this.pnlRankingConditions.ResumeLayout(false);
            this.pnlJiyu.ResumeLayout(false);
            this.pnlJiyu.PerformLayout();
            this.pnlSinryoKubun.ResumeLayout(false);
            this.pnlSinryoKubun.PerformLayout();
            this.pnlSinryoKubun_TrendGraph.ResumeLayout(false);
            this.pnlSinryoKubun_TrendGraph.PerformLayout();
            this.pnlAssessmentContentsConditions.ResumeLayout(false);
            this.pnlAssessmentContentsConditions.PerformLayout();
            this.pnlSinryokaCode.ResumeLayout(false);
            this.pnlSinryokaCode.PerformLayout();
            this.pnlTensuGokei.ResumeLayout(false);
            this.pnlTensuGokei.PerformLayout();
            this.pnlData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.RadioButton rboSyukei;
        private System.Windows.Forms.RadioButton rboRanking;
        private System.Windows.Forms.RadioButton rboSateiJiyuIchiran;
        private System.Windows.Forms.RadioButton rboTrend;
        private System.Windows.Forms.Button btnImportFile;
        private System.Windows.Forms.Button btnShowLog;
        private System.Windows.Forms.Label lblSinryoDate;
        private System.Windows.Forms.ComboBox cmbSinryoDateFrom;
        private System.Windows.Forms.Label lblSinryoDateKara;
        private System.Windows.Forms.ComboBox cmbSinryoDateTo;
        private System.Windows.Forms.Panel pnlMainConditions;
        private System.Windows.Forms.Panel pnlHoken;
        private System.Windows.Forms.Label lblHoken;
        private System.Windows.Forms.RadioButton rboHokenAll;
        private System.Windows.Forms.RadioButton rboHokenSyaho;
        private System.Windows.Forms.RadioButton rboHokenKokuho;
        private System.Windows.Forms.Panel pnlNyugai;
        private System.Windows.Forms.Label lblNyugai;
        private System.Windows.Forms.RadioButton rboNyugaiAll;
        private System.Windows.Forms.RadioButton rboNyugaiNyuin;
        private System.Windows.Forms.RadioButton rboNyugaiGairai;
        private System.Windows.Forms.Panel pnlHyoji;
        private System.Windows.Forms.Label lblHyoji;
        private System.Windows.Forms.RadioButton rboKensu;
        private System.Windows.Forms.RadioButton rboTensu;
        private System.Windows.Forms.Panel pnlRankingConditions;
        private System.Windows.Forms.Panel pnlJiyu;
        private System.Windows.Forms.Label lblJiyu;
        private System.Windows.Forms.RadioButton rboJiyuAll;
        private System.Windows.Forms.RadioButton rboJiyuA;
        private System.Windows.Forms.RadioButton rboJiyuB;
        private System.Windows.Forms.RadioButton rboJiyuC;
        private System.Windows.Forms.RadioButton rboJiyuD;
        private System.Windows.Forms.Panel pnlSinryoKubun;
        private System.Windows.Forms.Label lblSinryoKubun;
        private System.Windows.Forms.RadioButton rboSinryoKubunAll;
        private System.Windows.Forms.RadioButton rboSinryoKubunSinsatu;
        private System.Windows.Forms.RadioButton rboSinryoKubunToyaku;
        private System.Windows.Forms.RadioButton rboSinryoKubunCyusya;
        private System.Windows.Forms.RadioButton rboSinryoKubunSyochi;
        private System.Windows.Forms.RadioButton rboSinryoKubunSyujutu;
        private System.Windows.Forms.RadioButton rboSinryoKubunKensa;
        private System.Windows.Forms.RadioButton rboSinryoKubunGazo;
        private System.Windows.Forms.RadioButton rboSinryoKubunSonota;
        private System.Windows.Forms.RadioButton rboSinryoKubunNyuin;
        private System.Windows.Forms.Panel pnlSinryoKubun_TrendGraph;
        private System.Windows.Forms.Label lblSinryoKubun_TrendGraph;
        private System.Windows.Forms.RadioButton rboSinryoKubunAll_TrendGraph;
        private System.Windows.Forms.RadioButton rboSinryoKubunSinsatu_TrendGraph;
        private System.Windows.Forms.RadioButton rboSinryoKubunToyaku_TrendGraph;
        private System.Windows.Forms.RadioButton rboSinryoKubunCyusya_TrendGraph;
        private System.Windows.Forms.RadioButton rboSinryoKubunSyochi_TrendGraph;
        private System.Windows.Forms.RadioButton rboSinryoKubunSyujutu_TrendGraph;
        private System.Windows.Forms.RadioButton rboSinryoKubunKensa_TrendGraph;
        private System.Windows.Forms.RadioButton rboSinryoKubunGazo_TrendGraph;
        private System.Windows.Forms.RadioButton rboSinryoKubunSonota_TrendGraph;
        private System.Windows.Forms.RadioButton rboSinryoKubunNyuin_TrendGraph;
        private System.Windows.Forms.Panel pnlAssessmentContentsConditions;
        private System.Windows.Forms.Label lblAssessmentItems;
        private System.Windows.Forms.ComboBox cmbAssessmentItems;
        private System.Windows.Forms.Label lblKanjaName;
        private System.Windows.Forms.TextBox txtKanjaName;
        private System.Windows.Forms.Panel pnlSinryokaCode;
        private System.Windows.Forms.Label lblSinryokaCode;
        private System.Windows.Forms.ComboBox cmbSinryokaCode;
        private System.Windows.Forms.Panel pnlTensuGokei;
        private System.Windows.Forms.Label lblTensuGokeiTitle;
        private System.Windows.Forms.Label lblTensuGokei;
        private System.Windows.Forms.Panel pnlData;
        private controls.DoubleBufferedDataGridView dgvData;
        private ScottPlot.FormsPlot pltGraph;
        private ScottPlot.FormsPlot pltTrendGraph;
        private System.Windows.Forms.Label lblBlankGraph;
        private System.Windows.Forms.Label lblBlankTrendGraph;
        private System.Windows.Forms.Label lblGraphDescription;
        private System.Windows.Forms.CheckBox chkShowHanrei;
        private System.Windows.Forms.Button btnTop10Trend;
        private System.Windows.Forms.Button btnZennenDogetuHikaku;
        private System.Windows.Forms.Button btnZenzennenDogetuHikaku;
        private System.Windows.Forms.Label lblTooltip;
    }
}
