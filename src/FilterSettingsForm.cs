/*
 * A modal dialog that loads the exclusion settings, lets the user edit them, and writes them back
 * only when something has changed. The Load handler fills four check boxes and the name list from
 * SettingsManager. The edit handlers work on the ListView, with IsValidKoumokumei guarding each
 * add or rename. They all share the flag m_bolUpdated, which Save uses to decide whether to write
 * and which FormClosing uses to decide whether to ask before throwing edits away. Save clears the
 * flag before closing, so a saved close never shows the discard prompt.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ScoreContactReport
{
    /// <summary>
    /// フィルタ設定画面クラス
    /// </summary>
    public class FilterSettingsForm : Form
    {
        /// <summary>
        /// 列挙：項目名列
        /// </summary>
        private const int INT_COL_KOUMOKUMEI = 1;

        /// <summary>
        /// 更新フラグ
        /// </summary>
        private bool m_bolUpdated;

        #region フォームコンポーネント
        private IContainer components;
        private GroupBox groupBox1;
        private Button btnSave;
        private Button btnCancel;
        private Label label1;
        private Button btnAdd;
        private TextBox txtKoumokumei;
        private Label label2;
        private Button btnUpdate;
        private Button btnCheckAll;
        private Button btnDelete;
        private Button btnUncheckAll;
        /// <summary>
        /// Each row has two sub-items. Sub-item 0 sits under the narrow check column and is always
        /// an empty string; the item name is at INT_COL_KOUMOKUMEI. Row check marks only pick rows
        /// for deletion and are never saved.
        /// </summary>
        private ListView lvKoumokumei;
        private ColumnHeader clmCheck;
        private ColumnHeader clmKoumokumei;
        private CheckBox chkExcludeZeroKen;
        private CheckBox chkExcludeZeroTen;
        private CheckBox chkExcludeTeigen;
        private CheckBox chkExcludeKaten;
        private GroupBox groupBox2;
        private Label label3;
        private Button btnShowManual;
        #endregion

        /// <summary>
        /// クラスのコンストラクタ
        /// </summary>
        public FilterSettingsForm()
        {
            // Control setup here also hooks up the Load and FormClosing handlers and every button
            // and check-box handler below.
            InitializeComponent();
        }

        /// <summary>
        /// フォーム初期化処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FilterSettingsForm_Load(object sender, EventArgs e)
        {
            // Setting Checked below raises CheckedChanged whenever the value changes, which sets
            // m_bolUpdated. The finally block clears the flag afterwards, so a freshly opened
            // dialog counts as unedited.
            try
            {
                // 集計対象外項目のデータを取得
                Settings setting = SettingsManager.Load();

                // チェックボックスにチェックを入れる
                chkExcludeZeroKen.Checked = setting.ExcludeZeroKensu;
                chkExcludeZeroTen.Checked = setting.ExcludeZeroTensu;
                chkExcludeTeigen.Checked = setting.ExcludeTeigen;
                chkExcludeKaten.Checked = setting.ExcludeKaten;

                // リストに画面表示
                foreach(var exclusionItem in setting.ExclusionItems)
                {
                    // The empty first string fills the check column, so the name lands at
                    // INT_COL_KOUMOKUMEI, the index every other method reads.
                    lvKoumokumei.Items.Add(new ListViewItem(new string[] { "", exclusionItem }));
                }
            }
            catch (Exception ex)
            {
                string strMsg = "フィルタ設定画面の表示中にエラーが発生しました。\r\n" + ex.Message;
                Log.OutLog(LogType.Error, ZalnemexFunc.FilterSettings, strMsg, ex);
                MessageBox.Show(this, strMsg, "zalnemex", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The finally block still runs after this return, so the flag is reset even when
                // loading fails, and the dialog opens with whatever was filled in before the
                // error.
                return;
            }
            finally
            {
                // 変更フラグを初期化
                m_bolUpdated = false;
            }
        }

        /// <summary>
        /// フォーム終了前処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FilterSettingsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Both the Save and Cancel buttons end in Close, so every way out of the dialog passes
            // through here.
            try
            {
                // 変更があった場合
                if (m_bolUpdated)
                {
                    // The prompt appears only while there are unsaved edits. A successful Save has
                    // already cleared the flag, so it closes without asking.
                    if (MessageBox.Show(this, "編集内容を破棄してフィルタ設定画面を閉じます。\n\nよろしいですか？", "zalnemex",
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        // Answering No cancels the close and keeps the dialog and its edits open.
                        // Answering Yes lets the close go ahead and nothing is saved.
                        e.Cancel = true;
                    }
                }
            }
            catch
            {
                ;
            }
        }

        /// <summary>
        /// 件数が0件のチェックボックスチェック変更時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkExcludeZeroKen_CheckedChanged(object sender, EventArgs e)
        {
            // This only marks the dialog as edited. The Teigen check box is also wired to this
            // handler, so toggling it counts as an edit too.
            m_bolUpdated = true;
        }

        /// <summary>
        /// 点数が0点のチェックボックスチェック変更時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkExcludeZeroTen_CheckedChanged(object sender, EventArgs e)
        {
            // As above, the Katen check box shares this handler, so all four check boxes feed the
            // same flag.
            m_bolUpdated = true;
        }
        
        /// <summary>
        /// 項目リスト選択行変更時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvKoumokumei_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndexChanged also fires when a selection is removed, and then
            // SelectedIndices is empty. The guard below skips that case, so the text box keeps its
            // last value.
            try
            {
                // 選択した場合のみ
                if (lvKoumokumei.SelectedIndices.Count != 0)
                {
                    // 入力文字列に選択行の項目名を表示
                    txtKoumokumei.Text = lvKoumokumei.Items[lvKoumokumei.SelectedIndices[0]].SubItems[INT_COL_KOUMOKUMEI].Text;
                }
            }
            catch
            {
                ;
            }
        }

        /// <summary>
        /// 項目名追加ボタン押下時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The name is trimmed before checking, so for example "  abc " is stored as "abc". A
            // name made only of spaces becomes empty and is rejected.
            try
            {
                // 入力文字列の前後のスペースを除去して取得
                string strName = txtKoumokumei.Text.Trim();

                // 追加する場合
                if (IsValidKoumokumei(strName, true) == true)
                {
                    // 項目名をリストに追加
                    lvKoumokumei.Items.Add(new ListViewItem(new string[] { "", strName}));

                    // 変更フラグを立てる
                    m_bolUpdated = true;

                    // 入力文字列を空にする
                    txtKoumokumei.Text = "";
                }
            }
            catch(Exception ex)
            {
                // IsValidKoumokumei shows its own message and returns false for bad input, so this
                // catch only sees unexpected exceptions.
                string strMsg = "項目名の追加に失敗しました。\r\n" + ex.Message;
                Log.OutLog(LogType.Error, ZalnemexFunc.FilterSettings, strMsg, ex);
                MessageBox.Show(this, strMsg, "zalnemex", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 項目名変更ボタン押下時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // The selection check must come before IsValidKoumokumei. In rename mode that method
            // reads SelectedIndices[0], which would throw on an empty selection.
            try
            {
                // 項目名リストで行が選択されていない場合
                if (lvKoumokumei.SelectedIndices.Count == 0)
                {
                    MessageBox.Show(this, "変更する項目を選択してください。",
                                    "zalnemex", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // 入力文字列の前後のスペースを除去して取得
                string strName = txtKoumokumei.Text.Trim();

                // 登録する場合
                if (IsValidKoumokumei(strName, false) == true)
                {
                    // 選択行の項目名と違う場合、変更フラグを立てる
                    m_bolUpdated = m_bolUpdated || (strName != lvKoumokumei.Items[lvKoumokumei.SelectedIndices[0]].SubItems[INT_COL_KOUMOKUMEI].Text);

                    // 項目名を再設定する
                    lvKoumokumei.Items[lvKoumokumei.SelectedIndices[0]].SubItems[INT_COL_KOUMOKUMEI].Text = strName;
                }
            }
            catch(Exception ex)
            {
                string strMsg = "項目名の変更に失敗しました。\r\n" + ex.Message;
                Log.OutLog(LogType.Error, ZalnemexFunc.FilterSettings, strMsg, ex);
                MessageBox.Show(this, strMsg, "zalnemex", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 項目名全選択ボタン押下時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCheckAll_Click(object sender, EventArgs e)
        {
            // Check marks are not part of the saved data, so checking or unchecking all rows does
            // not set m_bolUpdated.
            try
            {
                // 全チェック
                for(int intIndex = 0; intIndex < lvKoumokumei.Items.Count; intIndex++)
                {
                    lvKoumokumei.Items[intIndex].Checked = true;
                }
            }
            catch
            {
                ;
            }
        }

        /// <summary>
        /// 項目名全解除ボタン押下時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUncheckAll_Click(object sender, EventArgs e)
        {
            // This mirrors the check-all loop and likewise leaves the edit flag alone.
            try
            {
                // 全チェック解除
                for (int intIndex = 0; intIndex < lvKoumokumei.Items.Count; intIndex++)
                {
                    lvKoumokumei.Items[intIndex].Checked = false;
                }
            }
            catch
            {
                ;
            }
        }

        /// <summary>
        /// 項目名削除ボタン押下時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // An empty list and a list with no checked rows get separate messages. Nothing is
            // removed until the user confirms.
            try
            {
                // 削除項目が何もない場合
                if (lvKoumokumei.Items.Count == 0)
                {
                    MessageBox.Show(this, "削除する項目がありません。",
                                    "zalnemex", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // 削除する行を格納
                List<int> intIndex = new List<int>();

                // 削除対象の行を拾う
                for (int intIndexKoumoku = 0; intIndexKoumoku < lvKoumokumei.Items.Count; intIndexKoumoku++)
                {
                    // チェックボックスにチェックがついている場合
                    if (lvKoumokumei.Items[intIndexKoumoku].Checked == true)
                    {
                        // 削除対象の行Indexを格納
                        intIndex.Add(intIndexKoumoku);
                    }
                }

                // チェックが入った行がない場合
                if (intIndex.Count == 0)
                {
                    MessageBox.Show(this, "削除する項目にチェックをつけてください。",
                                    "zalnemex", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // 削除確認メッセージを表示する
                if (MessageBox.Show(this, "チェックされた項目を削除します。\n\nよろしいですか？",
                                    "zalnemex", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }

                // 反転ソートして、インデックスを逆から指定して削除する
                // ※逆から設定しないと、削除の影響をうける
                intIndex.Reverse();
                // The indices were collected in ascending order and reversed, so the highest row
                // goes first. Example: with checked rows 1 and 3, removing 1 first would shift the
                // old row 3 to index 2. Removing in the order 3, 1 keeps every stored index valid.
                for (int intLoop = 0; intLoop < intIndex.Count; intLoop++)
                {
                    lvKoumokumei.Items.RemoveAt(intIndex[intLoop]);
                }

                // リストを初期化する
                lvKoumokumei.SelectedIndices.Clear();

                // 変更フラグを立てる
                m_bolUpdated = true;
            }
            catch(Exception ex)
            {
                // If RemoveAt throws part way through, the rows already removed stay gone and the
                // flag is not set.
                string strMsg = "項目の削除に失敗しました。\r\n" + ex.Message;
                Log.OutLog(LogType.Error, ZalnemexFunc.FilterSettings, strMsg, ex);
                MessageBox.Show(this, strMsg, "zalnemex", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 保存ボタン押下時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // When nothing has changed, the settings file is left untouched and the dialog still
            // closes with OK.
            try
            {
                // 常態が更新されている場合
                if (m_bolUpdated == true)
                {
                    // 項目名リストを作成
                    List<string> strList = new List<string>();
                    // The list order on screen becomes the saved order. Check marks are ignored
                    // here; only the name text is saved.
                    for(int intIndex = 0; intIndex < lvKoumokumei.Items.Count; intIndex++)
                    {
                        strList.Add(lvKoumokumei.Items[intIndex].SubItems[INT_COL_KOUMOKUMEI].Text);
                    }

                    // 集計対象外項目のデータを取得
                    Settings setting = SettingsManager.Load();

                    // 画面状態を更新
                    setting.ExcludeZeroKensu = chkExcludeZeroKen.Checked;
                    setting.ExcludeZeroTensu = chkExcludeZeroTen.Checked;
                    setting.ExcludeTeigen = chkExcludeTeigen.Checked;
                    setting.ExcludeKaten = chkExcludeKaten.Checked;
                    // The settings are reloaded fresh, and only these five properties are replaced
                    // before saving the whole object again.
                    setting.ExclusionItems = strList;

                    // ファイルに保存する
                    SettingsManager.Save(setting, false);

                    // 保存ログを出力
                    Log.OutLog(LogType.Info, ZalnemexFunc.FilterSettings, "フィルタ設定を保存しました。", "");

                    // 変更フラグを初期化
                    m_bolUpdated = false;
                }

                // フォームを閉じる
                this.DialogResult = DialogResult.OK;
                // The flag was cleared just above, so the FormClosing handler lets this close go
                // ahead without a prompt.
                this.Close();
            }
            catch(Exception ex)
            {
                // If Load or Save throws, the dialog stays open and m_bolUpdated stays true, so
                // the user can retry or cancel.
                string strMsg = "フィルタ設定の保存に失敗しました。\r\n" + ex.Message;
                Log.OutLog(LogType.Error, ZalnemexFunc.FilterSettings, strMsg, ex);
                MessageBox.Show(this, strMsg, "zalnemex", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// キャンセルボタン押下時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // フォームを閉じる
                this.DialogResult = DialogResult.Cancel;
                // Close runs FormClosing, which asks for confirmation when there are unsaved edits
                // and can cancel the close.
                this.Close();
            }
            catch
            {
                ;
            }
        }

        /// <summary>
        /// マニュアル表示ボタン押下時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnShowManual_Click(object sender, EventArgs e)
        {
            // The manual is looked up in the entry executable's folder, not the current working
            // directory.
            try
            {
                // マニュアルPDFのパスを取得し、
                string strExeDir = Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
                // The file name is fixed, so a missing or renamed PDF makes Process.Start throw,
                // which is caught and reported below.
                string strPath = Path.Combine(strExeDir, "myus操作マニュアル.pdf");

                // 起動する
                System.Diagnostics.Process.Start(strPath);
            }
            catch (Exception ex)
            {
                // This is logged under the General category rather than FilterSettings.
                string strMsg = "マニュアルを表示できませんでした。\r\n" + ex.Message;
                Log.OutLog(LogType.Error, ZalnemexFunc.General, strMsg, ex);
                MessageBox.Show(this, strMsg, "zalnemex", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 入力した項目名が有効かを返す
        /// </summary>
        /// <param name="_strName">項目名</param>
        /// <param name="_bolAdd">加算フラグ(true=追加時、false=変更時)</param>
        /// <returns>項目名の有効状態(true=有効、false=無効)</returns>
        private bool IsValidKoumokumei(string _strName, bool _bolAdd)
        {
            // 項目名チェック
            if (string.IsNullOrEmpty(_strName))
            {
                // The method shows its own message for each rejection, so callers only need to
                // skip their update when it returns false.
                MessageBox.Show(this, "項目名を入力してください。",
                                "zalnemex", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // 登録済み項目と比較
            for (int intIndex = 0; intIndex < lvKoumokumei.Items.Count; intIndex++)
            {
                // 追加の場合、もしくは追加以外で変更する行と違う行の場合
                if ((_bolAdd) || (intIndex != lvKoumokumei.SelectedIndices[0]))
                {
                    // 登録済み項目名と一致した場合
                    if (_strName == lvKoumokumei.Items[intIndex].SubItems[INT_COL_KOUMOKUMEI].Text)
                    {
                        // The comparison uses ==, which is exact and case-sensitive, so "ABC" and
                        // "abc" count as different names. In rename mode the selected row is
                        // skipped, so a name may stay equal to itself.
                        MessageBox.Show(this, "入力した項目名はすでに存在するため、" +
                                        (_bolAdd ? "追加" : "更新") + "できません。",
                                        "zalnemex", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
            }

            // An empty list, or one whose names all differ from _strName, passes.
            return true;
        }

        /// <summary>
        /// オブジェクトを破棄する
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // This is the standard designer dispose pattern; the base class disposes the form's
            // controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// フォームコンポーネント設定メソッド
        /// </summary>
        /// <remarks>※このメソッドの内容はコードエディターで編集しないでください。</remarks>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterSettingsForm));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnCheckAll = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnUncheckAll = new System.Windows.Forms.Button();
            this.lvKoumokumei = new System.Windows.Forms.ListView();
            this.clmCheck = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.clmKoumokumei = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.btnUpdate = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.txtKoumokumei = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.chkExcludeZeroKen = new System.Windows.Forms.CheckBox();
            this.chkExcludeZeroTen = new System.Windows.Forms.CheckBox();
            this.chkExcludeTeigen = new System.Windows.Forms.CheckBox();
            this.chkExcludeKaten = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnShowManual = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnCheckAll);
            this.groupBox1.Controls.Add(this.btnDelete);
            this.groupBox1.Controls.Add(this.btnUncheckAll);
            this.groupBox1.Controls.Add(this.lvKoumokumei);
            this.groupBox1.Controls.Add(this.btnUpdate);
            this.groupBox1.Controls.Add(this.btnAdd);
            this.groupBox1.Controls.Add(this.txtKoumokumei);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(30, 303);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(780, 414);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "任意対象外リスト";
            // 
            // btnCheckAll
            // 
            this.btnCheckAll.Location = new System.Drawing.Point(26, 164);
            this.btnCheckAll.Name = "btnCheckAll";
            this.btnCheckAll.Size = new System.Drawing.Size(110, 40);
            this.btnCheckAll.TabIndex = 5;
            this.btnCheckAll.Text = "全選択";
            this.btnCheckAll.UseVisualStyleBackColor = true;
            this.btnCheckAll.Click += new System.EventHandler(this.btnCheckAll_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(277, 164);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(110, 40);
            this.btnDelete.TabIndex = 7;
            this.btnDelete.Text = "削除";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnUncheckAll
            // 
            this.btnUncheckAll.Location = new System.Drawing.Point(142, 164);
            this.btnUncheckAll.Name = "btnUncheckAll";
            this.btnUncheckAll.Size = new System.Drawing.Size(110, 40);
            this.btnUncheckAll.TabIndex = 6;
            this.btnUncheckAll.Text = "全解除";
            this.btnUncheckAll.UseVisualStyleBackColor = true;
            this.btnUncheckAll.Click += new System.EventHandler(this.btnUncheckAll_Click);
            // 
            // lvKoumokumei
            // 
            this.lvKoumokumei.CheckBoxes = true;
            this.lvKoumokumei.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clmCheck,
            this.clmKoumokumei});
            this.lvKoumokumei.FullRowSelect = true;
            this.lvKoumokumei.GridLines = true;
            this.lvKoumokumei.HideSelection = false;
            this.lvKoumokumei.Location = new System.Drawing.Point(26, 210);
            this.lvKoumokumei.MultiSelect = false;
            this.lvKoumokumei.Name = "lvKoumokumei";
            this.lvKoumokumei.Size = new System.Drawing.Size(729, 186);
            this.lvKoumokumei.TabIndex = 8;
            this.lvKoumokumei.UseCompatibleStateImageBehavior = false;
            this.lvKoumokumei.View = System.Windows.Forms.View.Details;
            this.lvKoumokumei.SelectedIndexChanged += new System.EventHandler(this.lvKoumokumei_SelectedIndexChanged);
            // 
            // clmCheck
            // 
            this.clmCheck.Text = "";
            this.clmCheck.Width = 23;
            // 
            // clmKoumokumei
            // 
            this.clmKoumokumei.Text = "項目名";
            this.clmKoumokumei.Width = 663;
            // 
            // btnUpdate
            // 
            this.btnUpdate.Location = new System.Drawing.Point(650, 107);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(100, 35);
            this.btnUpdate.TabIndex = 4;
            this.btnUpdate.Text = "変更";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(544, 107);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(100, 35);
            this.btnAdd.TabIndex = 3;
            this.btnAdd.Text = "追加";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // txtKoumokumei
            // 
            this.txtKoumokumei.Location = new System.Drawing.Point(136, 107);
            this.txtKoumokumei.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.txtKoumokumei.MaxLength = 20;
            this.txtKoumokumei.Name = "txtKoumokumei";
            this.txtKoumokumei.Size = new System.Drawing.Size(400, 35);
            this.txtKoumokumei.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(49, 110);
            this.label2.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 28);
            this.label2.TabIndex = 1;
            this.label2.Text = "項目名:";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(20, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(754, 66);
            this.label1.TabIndex = 0;
            this.label1.Text = "このリストは任意に設定した項目を各機能の集計対象外にすることができます。\r\nマッチ" +
    "ング方法は項目名の部分一致となります。詳細はマニュアルをご確認ください。";
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(551, 731);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(120, 45);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(680, 731);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(120, 45);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // chkExcludeZeroKen
            // 
            this.chkExcludeZeroKen.AutoSize = true;
            this.chkExcludeZeroKen.Location = new System.Drawing.Point(35, 34);
            this.chkExcludeZeroKen.Name = "chkExcludeZeroKen";
            this.chkExcludeZeroKen.Size = new System.Drawing.Size(347, 32);
            this.chkExcludeZeroKen.TabIndex = 0;
            this.chkExcludeZeroKen.Text = "件数が0件の項目を集計対象外にする";
            this.chkExcludeZeroKen.UseVisualStyleBackColor = true;
            this.chkExcludeZeroKen.CheckedChanged += new System.EventHandler(this.chkExcludeZeroKen_CheckedChanged);
            // 
            // chkExcludeZeroTen
            // 
            this.chkExcludeZeroTen.AutoSize = true;
            this.chkExcludeZeroTen.Location = new System.Drawing.Point(35, 71);
            this.chkExcludeZeroTen.Name = "chkExcludeZeroTen";
            this.chkExcludeZeroTen.Size = new System.Drawing.Size(347, 32);
            this.chkExcludeZeroTen.TabIndex = 1;
            this.chkExcludeZeroTen.Text = "点数が0点の項目を集計対象外にする";
            this.chkExcludeZeroTen.UseVisualStyleBackColor = true;
            this.chkExcludeZeroTen.CheckedChanged += new System.EventHandler(this.chkExcludeZeroTen_CheckedChanged);
            // 
            // chkExcludeTeigen
            // 
            this.chkExcludeTeigen.AutoSize = true;
            this.chkExcludeTeigen.Location = new System.Drawing.Point(35, 108);
            this.chkExcludeTeigen.Name = "chkExcludeTeigen";
            this.chkExcludeTeigen.Size = new System.Drawing.Size(278, 32);
            this.chkExcludeTeigen.TabIndex = 2;
            this.chkExcludeTeigen.Text = "逓減項目を集計対象外にする";
            this.chkExcludeTeigen.UseVisualStyleBackColor = true;
            this.chkExcludeTeigen.CheckedChanged += new System.EventHandler(this.chkExcludeZeroKen_CheckedChanged);
            // 
            // chkExcludeKaten
            // 
            this.chkExcludeKaten.AutoSize = true;
            this.chkExcludeKaten.Location = new System.Drawing.Point(35, 145);
            this.chkExcludeKaten.Name = "chkExcludeKaten";
            this.chkExcludeKaten.Size = new System.Drawing.Size(278, 32);
            this.chkExcludeKaten.TabIndex = 3;
            this.chkExcludeKaten.Text = "加点項目を集計対象外にする";
            this.chkExcludeKaten.UseVisualStyleBackColor = true;
            this.chkExcludeKaten.CheckedChanged += new System.EventHandler(this.chkExcludeZeroTen_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkExcludeZeroKen);
            this.groupBox2.Controls.Add(this.chkExcludeKaten);
            this.groupBox2.Controls.Add(this.chkExcludeTeigen);
            this.groupBox2.Controls.Add(this.chkExcludeZeroTen);
            this.groupBox2.Location = new System.Drawing.Point(30, 92);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(780, 188);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "集計対象外項目";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(25, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(625, 66);
            this.label3.TabIndex = 0;
            this.label3.Text = "各機能の集計対象外を設定することができます。\r\n※査定事由一覧、患者一覧を除く";
            // 
            // btnShowManual
            // 
            this.btnShowManual.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnShowManual.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(218)))), ((int)(((byte)(201)))));
            this.btnShowManual.FlatAppearance.BorderSize = 0;
            this.btnShowManual.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(241)))), ((int)(((byte)(223)))));
            this.btnShowManual.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(181)))), ((int)(((byte)(231)))), ((int)(((byte)(213)))));
            this.btnShowManual.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnShowManual.Font = new System.Drawing.Font("メイリオ", 12F);
            this.btnShowManual.Image = ((System.Drawing.Image)(resources.GetObject("btnShowManual.Image")));
            this.btnShowManual.Location = new System.Drawing.Point(774, 0);
            this.btnShowManual.Margin = new System.Windows.Forms.Padding(0);
            this.btnShowManual.Name = "btnShowManual";
            this.btnShowManual.Size = new System.Drawing.Size(60, 60);
            this.btnShowManual.TabIndex = 5;
            this.btnShowManual.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnShowManual.UseVisualStyleBackColor = false;
            this.btnShowManual.Click += new System.EventHandler(this.btnShowManual_Click);
            // 
            // FilterSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 28F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(834, 791);
            this.Controls.Add(this.btnShowManual);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("メイリオ", 14F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(6, 7, 6, 7);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FilterSettingsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "フィルタ設定";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FilterSettingsForm_FormClosing);
            this.Load += new System.EventHandler(this.FilterSettingsForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
