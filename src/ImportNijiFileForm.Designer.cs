namespace ScoreContactReport
{
    partial class ImportNijiFileForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportNijiFileForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnImport = new System.Windows.Forms.Button();
            this.txtImportLog = new System.Windows.Forms.TextBox();
            this.dgvImportFiles = new ScoreContactReport.controls.DoubleBufferedDataGridView();
            this.clmFileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmFileType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmDeleteFile = new System.Windows.Forms.DataGridViewButtonColumn();
            this.clmInfo = new System.Windows.Forms.DataGridViewImageColumn();
            this.lblDDArea = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.btnDownloadTemplate = new System.Windows.Forms.Button();
            this.dgvData = new ScoreContactReport.controls.DoubleBufferedDataGridView();
            this.lblTooltip = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvImportFiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).BeginInit();
            this.SuspendLayout();
            // 
            // btnImport
            // 
            this.btnImport.Location = new System.Drawing.Point(1187, 503);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(161, 48);
            this.btnImport.TabIndex = 7;
            this.btnImport.Text = "取込";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // txtImportLog
            // 
            this.txtImportLog.BackColor = System.Drawing.Color.White;
            this.txtImportLog.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtImportLog.Location = new System.Drawing.Point(22, 560);
            this.txtImportLog.Multiline = true;
            this.txtImportLog.Name = "txtImportLog";
            this.txtImportLog.ReadOnly = true;
            this.txtImportLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtImportLog.Size = new System.Drawing.Size(1326, 128);
            this.txtImportLog.TabIndex = 8;
            this.txtImportLog.WordWrap = false;
            // 
            // dgvImportFiles
            // 
            this.dgvImportFiles.AllowUserToAddRows = false;
            this.dgvImportFiles.AllowUserToDeleteRows = false;
            this.dgvImportFiles.AllowUserToResizeColumns = false;
            this.dgvImportFiles.AllowUserToResizeRows = false;
            this.dgvImportFiles.ColumnHeadersHeight = 48;
            this.dgvImportFiles.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvImportFiles.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmFileName,
            this.clmFileType,
            this.clmDeleteFile,
            this.clmInfo});
            this.dgvImportFiles.Location = new System.Drawing.Point(543, 284);
            this.dgvImportFiles.MultiSelect = false;
            this.dgvImportFiles.Name = "dgvImportFiles";
            this.dgvImportFiles.ReadOnly = true;
            this.dgvImportFiles.RowHeadersVisible = false;
            this.dgvImportFiles.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.dgvImportFiles.RowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvImportFiles.RowTemplate.Height = 40;
            this.dgvImportFiles.RowTemplate.ReadOnly = true;
            this.dgvImportFiles.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvImportFiles.ShowCellToolTips = false;
            this.dgvImportFiles.ShowEditingIcon = false;
            this.dgvImportFiles.Size = new System.Drawing.Size(805, 210);
            this.dgvImportFiles.TabIndex = 6;
            this.dgvImportFiles.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvImportFiles_CellContentClick);
            this.dgvImportFiles.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvImportFiles_CellMouseLeave);
            this.dgvImportFiles.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvImportFiles_CellMouseMove);
            this.dgvImportFiles.Paint += new System.Windows.Forms.PaintEventHandler(this.dgvImportFiles_Paint);
            // 
            // clmFileName
            // 
            this.clmFileName.Frozen = true;
            this.clmFileName.HeaderText = "ファイル名";
            this.clmFileName.Name = "clmFileName";
            this.clmFileName.ReadOnly = true;
            this.clmFileName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmFileName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmFileName.Width = 400;
            // 
            // clmFileType
            // 
            this.clmFileType.Frozen = true;
            this.clmFileType.HeaderText = "種別";
            this.clmFileType.Name = "clmFileType";
            this.clmFileType.ReadOnly = true;
            this.clmFileType.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmFileType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmFileType.Width = 280;
            // 
            // clmDeleteFile
            // 
            this.clmDeleteFile.Frozen = true;
            this.clmDeleteFile.HeaderText = "";
            this.clmDeleteFile.Name = "clmDeleteFile";
            this.clmDeleteFile.ReadOnly = true;
            this.clmDeleteFile.Text = "";
            this.clmDeleteFile.Width = 50;
            // 
            // clmInfo
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.NullValue = "null";
            this.clmInfo.DefaultCellStyle = dataGridViewCellStyle2;
            this.clmInfo.Frozen = true;
            this.clmInfo.HeaderText = "";
            this.clmInfo.Name = "clmInfo";
            this.clmInfo.ReadOnly = true;
            this.clmInfo.Width = 50;
            // 
            // lblDDArea
            // 
            this.lblDDArea.AllowDrop = true;
            this.lblDDArea.BackColor = System.Drawing.Color.White;
            this.lblDDArea.Location = new System.Drawing.Point(543, 125);
            this.lblDDArea.Name = "lblDDArea";
            this.lblDDArea.Size = new System.Drawing.Size(805, 156);
            this.lblDDArea.TabIndex = 5;
            this.lblDDArea.Text = "取り込みたいファイルを\r\nドラッグ＆ドロップしてください\r\n（最大4ファイル）";
            this.lblDDArea.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblDDArea.DragDrop += new System.Windows.Forms.DragEventHandler(this.lblDDArea_DragDrop);
            this.lblDDArea.DragEnter += new System.Windows.Forms.DragEventHandler(this.lblDDArea_DragEnter);
            this.lblDDArea.Paint += new System.Windows.Forms.PaintEventHandler(this.lblDDArea_Paint);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnClose.BackgroundImage")));
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(246)))), ((int)(((byte)(253)))));
            this.btnClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Font = new System.Drawing.Font("メイリオ", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnClose.Location = new System.Drawing.Point(1228, 700);
            this.btnClose.Margin = new System.Windows.Forms.Padding(8, 9, 8, 9);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(120, 50);
            this.btnClose.TabIndex = 9;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("メイリオ", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(18, 23);
            this.label1.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(753, 28);
            this.label1.TabIndex = 0;
            this.label1.Text = "増減点連絡書ファイルをドラッグ＆ドロップで登録し、取り込みを実行してください。";
            // 
            // btnDownloadTemplate
            // 
            this.btnDownloadTemplate.Font = new System.Drawing.Font("メイリオ", 14F);
            this.btnDownloadTemplate.Location = new System.Drawing.Point(22, 66);
            this.btnDownloadTemplate.Name = "btnDownloadTemplate";
            this.btnDownloadTemplate.Size = new System.Drawing.Size(420, 42);
            this.btnDownloadTemplate.TabIndex = 1;
            this.btnDownloadTemplate.Text = "二次査定入力用テンプレートのダウンロード";
            this.btnDownloadTemplate.UseVisualStyleBackColor = true;
            this.btnDownloadTemplate.Click += new System.EventHandler(this.btnDownloadTemplate_Click);
            // 
            // dgvData
            // 
            this.dgvData.AllowUserToAddRows = false;
            this.dgvData.AllowUserToDeleteRows = false;
            this.dgvData.AllowUserToResizeColumns = false;
            this.dgvData.AllowUserToResizeRows = false;
            this.dgvData.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.BottomCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("メイリオ", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvData.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvData.ColumnHeadersHeight = 96;
            this.dgvData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvData.Location = new System.Drawing.Point(22, 125);
            this.dgvData.Margin = new System.Windows.Forms.Padding(8, 9, 8, 9);
            this.dgvData.MultiSelect = false;
            this.dgvData.Name = "dgvData";
            this.dgvData.ReadOnly = true;
            this.dgvData.RowHeadersVisible = false;
            this.dgvData.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            this.dgvData.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvData.RowTemplate.Height = 40;
            this.dgvData.RowTemplate.ReadOnly = true;
            this.dgvData.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvData.ShowCellToolTips = false;
            this.dgvData.ShowEditingIcon = false;
            this.dgvData.Size = new System.Drawing.Size(510, 369);
            this.dgvData.TabIndex = 3;
            this.dgvData.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvData_CellContentClick);
            this.dgvData.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvData_CellFormatting);
            this.dgvData.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvData_CellMouseLeave);
            this.dgvData.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvData_CellMouseMove);
            this.dgvData.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvData_CellPainting);
            this.dgvData.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dgvData_Scroll);
            this.dgvData.Paint += new System.Windows.Forms.PaintEventHandler(this.dgvData_Paint);
            // 
            // lblTooltip
            // 
            this.lblTooltip.AutoSize = true;
            this.lblTooltip.BackColor = System.Drawing.Color.White;
            this.lblTooltip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTooltip.Font = new System.Drawing.Font("メイリオ", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTooltip.Location = new System.Drawing.Point(722, 534);
            this.lblTooltip.Name = "lblTooltip";
            this.lblTooltip.Padding = new System.Windows.Forms.Padding(5);
            this.lblTooltip.Size = new System.Drawing.Size(138, 40);
            this.lblTooltip.TabIndex = 10;
            this.lblTooltip.Text = "ツールチップ";
            this.lblTooltip.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 512);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(631, 33);
            this.label2.TabIndex = 4;
            this.label2.Text = "※この画面には一次査定の取り込み状況は表示されていません";
            // 
            // ImportNijiFileForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(13F, 31F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(244)))), ((int)(((byte)(231)))));
            this.ClientSize = new System.Drawing.Size(1371, 768);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblTooltip);
            this.Controls.Add(this.dgvData);
            this.Controls.Add(this.btnDownloadTemplate);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.txtImportLog);
            this.Controls.Add(this.dgvImportFiles);
            this.Controls.Add(this.lblDDArea);
            this.Controls.Add(this.btnClose);
            this.Font = new System.Drawing.Font("メイリオ", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(6, 7, 6, 7);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportNijiFileForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "二次取込データの設定";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ImportNijiFileForm_FormClosing);
            this.Load += new System.EventHandler(this.ImportNijiFileForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvImportFiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.TextBox txtImportLog;
        private controls.DoubleBufferedDataGridView dgvImportFiles;
        private System.Windows.Forms.Label lblDDArea;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnDownloadTemplate;
        private controls.DoubleBufferedDataGridView dgvData;
        private System.Windows.Forms.Label lblTooltip;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmFileName;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmFileType;
        private System.Windows.Forms.DataGridViewButtonColumn clmDeleteFile;
        private System.Windows.Forms.DataGridViewImageColumn clmInfo;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmYear;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmMonth;
        private controls.DataGridViewDisableButtonColumn clmDeleteData;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmSyahoDpc;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmSyahoIka;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmKokuhoDpc;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmKokuhoIka;
    }
}
