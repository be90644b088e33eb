namespace ScoreContactReport
{
    partial class KanjaListForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KanjaListForm));
            this.dgvData = new ScoreContactReport.controls.DoubleBufferedDataGridView();
            this.cmnDataMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmnCopyCsvClipboard = new System.Windows.Forms.ToolStripMenuItem();
            this.lblTooltip = new System.Windows.Forms.Label();
            this.clmSantei = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmHoken = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmNyugai = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmSinryokaName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmKanjaName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmKarteNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmReceptNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmHokenjaNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmSinryoKubun = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmJiyu = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmSateiKoumoku = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmNaiyo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).BeginInit();
            this.cmnDataMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvData
            // 
            this.dgvData.AllowUserToAddRows = false;
            this.dgvData.AllowUserToDeleteRows = false;
            this.dgvData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvData.ColumnHeadersHeight = 48;
            this.dgvData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmSantei,
            this.clmHoken,
            this.clmNyugai,
            this.clmSinryokaName,
            this.clmKanjaName,
            this.clmKarteNo,
            this.clmReceptNo,
            this.clmHokenjaNo,
            this.clmSinryoKubun,
            this.clmJiyu,
            this.clmSateiKoumoku,
            this.clmNaiyo});
            this.dgvData.ContextMenuStrip = this.cmnDataMenu;
            this.dgvData.Location = new System.Drawing.Point(16, 17);
            this.dgvData.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.dgvData.Name = "dgvData";
            this.dgvData.ReadOnly = true;
            this.dgvData.RowHeadersVisible = false;
            this.dgvData.RowTemplate.Height = 40;
            this.dgvData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvData.ShowCellToolTips = false;
            this.dgvData.Size = new System.Drawing.Size(952, 527);
            this.dgvData.TabIndex = 0;
            this.dgvData.VirtualMode = true;
            this.dgvData.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvData_CellFormatting);
            this.dgvData.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvData_CellMouseLeave);
            this.dgvData.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvData_CellMouseMove);
            this.dgvData.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvData_CellPainting);
            this.dgvData.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvData_CellValueNeeded);
            this.dgvData.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dgvData_Scroll);
            this.dgvData.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvData_KeyDown);
            this.dgvData.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvData_MouseDown);
            // 
            // cmnDataMenu
            // 
            this.cmnDataMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmnCopyCsvClipboard});
            this.cmnDataMenu.Name = "cmlData";
            this.cmnDataMenu.Size = new System.Drawing.Size(226, 26);
            this.cmnDataMenu.Opening += new System.ComponentModel.CancelEventHandler(this.cmnDataMenu_Opening);
            // 
            // cmnCopyCsvClipboard
            // 
            this.cmnCopyCsvClipboard.Name = "cmnCopyCsvClipboard";
            this.cmnCopyCsvClipboard.Size = new System.Drawing.Size(225, 22);
            this.cmnCopyCsvClipboard.Text = "選択範囲をクリップボードにコピー";
            this.cmnCopyCsvClipboard.Click += new System.EventHandler(this.cmnCopyCsvClipboard_Click);
            // 
            // lblTooltip
            // 
            this.lblTooltip.AutoSize = true;
            this.lblTooltip.BackColor = System.Drawing.Color.White;
            this.lblTooltip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTooltip.Font = new System.Drawing.Font("メイリオ", 14F);
            this.lblTooltip.Location = new System.Drawing.Point(701, 9);
            this.lblTooltip.Name = "lblTooltip";
            this.lblTooltip.Padding = new System.Windows.Forms.Padding(5);
            this.lblTooltip.Size = new System.Drawing.Size(271, 40);
            this.lblTooltip.TabIndex = 11;
            this.lblTooltip.Text = "円グラフ上のツールチップ用";
            this.lblTooltip.Visible = false;
            // 
            // clmSantei
            // 
            this.clmSantei.HeaderText = "算定";
            this.clmSantei.Name = "clmSantei";
            this.clmSantei.ReadOnly = true;
            this.clmSantei.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmSantei.Width = 80;
            // 
            // clmHoken
            // 
            this.clmHoken.HeaderText = "保険";
            this.clmHoken.Name = "clmHoken";
            this.clmHoken.ReadOnly = true;
            this.clmHoken.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmHoken.Width = 80;
            // 
            // clmNyugai
            // 
            this.clmNyugai.HeaderText = "入外";
            this.clmNyugai.Name = "clmNyugai";
            this.clmNyugai.ReadOnly = true;
            this.clmNyugai.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmNyugai.Width = 80;
            // 
            // clmSinryokaName
            // 
            this.clmSinryokaName.HeaderText = "診療科名称";
            this.clmSinryokaName.Name = "clmSinryokaName";
            this.clmSinryokaName.ReadOnly = true;
            this.clmSinryokaName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmSinryokaName.Width = 180;
            // 
            // clmKanjaName
            // 
            this.clmKanjaName.HeaderText = "患者名";
            this.clmKanjaName.Name = "clmKanjaName";
            this.clmKanjaName.ReadOnly = true;
            this.clmKanjaName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmKanjaName.Width = 240;
            // 
            // clmKarteNo
            // 
            this.clmKarteNo.HeaderText = "カルテ番号";
            this.clmKarteNo.Name = "clmKarteNo";
            this.clmKarteNo.ReadOnly = true;
            this.clmKarteNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmKarteNo.Width = 190;
            // 
            // clmReceptNo
            // 
            this.clmReceptNo.HeaderText = "レセプト番号";
            this.clmReceptNo.Name = "cclmReceptNo";
            this.clmReceptNo.ReadOnly = true;
            this.clmReceptNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmReceptNo.Width = 170;
            // 
            // clmHokenjaNo
            // 
            this.clmHokenjaNo.HeaderText = "保険者番号";
            this.clmHokenjaNo.Name = "clmHokenjaNo";
            this.clmHokenjaNo.ReadOnly = true;
            this.clmHokenjaNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmHokenjaNo.Width = 150;
            // 
            // clmSinryoKubun
            // 
            this.clmSinryoKubun.HeaderText = "診区";
            this.clmSinryoKubun.Name = "clmSinryoKubun";
            this.clmSinryoKubun.ReadOnly = true;
            this.clmSinryoKubun.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmSinryoKubun.Width = 150;
            // 
            // clmJiyu
            // 
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.clmJiyu.DefaultCellStyle = dataGridViewCellStyle1;
            this.clmJiyu.HeaderText = "事由";
            this.clmJiyu.Name = "clmJiyu";
            this.clmJiyu.ReadOnly = true;
            this.clmJiyu.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmJiyu.Width = 150;
            // 
            // clmSateiKoumoku
            // 
            this.clmSateiKoumoku.HeaderText = "査定項目";
            this.clmSateiKoumoku.Name = "clmSateiKoumoku";
            this.clmSateiKoumoku.ReadOnly = true;
            this.clmSateiKoumoku.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmSateiKoumoku.Width = 150;
            // 
            // clmNaiyo
            // 
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.clmNaiyo.DefaultCellStyle = dataGridViewCellStyle2;
            this.clmNaiyo.HeaderText = "内容";
            this.clmNaiyo.Name = "clmNaiyo";
            this.clmNaiyo.ReadOnly = true;
            this.clmNaiyo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmNaiyo.Width = 150;
            // 
            // KanjaListForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(13F, 31F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 561);
            this.Controls.Add(this.lblTooltip);
            this.Controls.Add(this.dgvData);
            this.Font = new System.Drawing.Font("メイリオ", 16F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.Name = "KanjaListForm";
            this.ShowInTaskbar = false;
            this.Text = "患者一覧";
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).EndInit();
            this.cmnDataMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// データグリッドビュー
        /// </summary>
        private controls.DoubleBufferedDataGridView dgvData;
        /// <summary>
        /// コンテキストメニュー
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip cmnDataMenu;
        /// <summary>
        /// コンテキストメニュー「選択範囲をクリップボードにコピー」
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem cmnCopyCsvClipboard;
        /// <summary>
        /// ツールチップ表示用ラベル
        /// </summary>
        private System.Windows.Forms.Label lblTooltip;

        /// <summary>
        /// 算定カラム
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn clmSantei;
        /// <summary>
        /// 保険カラム
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn clmHoken;
        /// <summary>
        /// 入外カラム
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn clmNyugai;
        /// <summary>
        /// 診療科名称カラム
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn clmSinryokaName;
        /// <summary>
        /// 患者名カラム
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn clmKanjaName;
        /// <summary>
        /// カルテ番号カラム
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn clmKarteNo;
        /// <summary>
        /// レセプト番号カラム
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn clmReceptNo;
        /// <summary>
        /// 保険者番号カラム
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn clmHokenjaNo;
        /// <summary>
        /// 診区カラム
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn clmSinryoKubun;
        /// <summary>
        /// 事由カラム
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn clmJiyu;
        /// <summary>
        /// 査定項目カラム
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn clmSateiKoumoku;
        /// <summary>
        /// 内容カラム
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn clmNaiyo;
    }
}
