/*
 * Shows one chart window whose data comes from a SQL query and parameter dictionary passed in by
 * the caller. The constructor turns off plot interaction, and LoadDbData runs the query on the
 * local SQLite file, stores the current settings and hands the table to DrawGraph. DrawGraph
 * builds one of three layouts depending on SubFormGraphType: a top-ten pie, one or more monthly
 * line series, or four comparison lines with a breakdown pie beside them. The A–D buttons and the
 * reload button never query directly; they call the reload delegate given by the caller with the
 * selected letter. The mouse handlers share m_lstSignalPlots, m_marker and the previous line and
 * point indices: MouseMove finds the nearest point, MouseDown reuses those indices to load the
 * breakdown, and a background thread shows pie tooltips once the pointer position is stable.
 */
using ScottPlot;
using ScottPlot.Renderable;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace ScoreContactReport
{
    /// <summary>
    /// Implements IPieGraphTooltip. The public ShowPieGraphTooltip(Point) marshals itself onto the
    /// UI thread, so the helper thread started in ShowPiGraphTooltip can call back into the form.
    /// </summary>
    public class SubForm : Form, IPieGraphTooltip
    {
        /// <summary>
        /// _getSateiColor is optional; when it is null, or returns null for a label, a series keeps
        /// its palette colour. _bolIsKensuChecked switches pie and tooltip texts between 件 (counts)
        /// and 点 (points, stored negative and shown negated).
        /// </summary>
        public SubForm(string _strGraphTitle, Action<string> _actReload, SubFormGraphType _type, string _strSql, Dictionary<string, object> _dic, List<string> _lstTargetSinryoDate, bool _bolIsKensuChecked = false, Func<string, Color?> _getSateiColor = null)
        {
            InitializeComponent();

            // Hides any visible or pending pie tooltip when the window loses focus, so the label
            // does not stay on screen after the user switches away.
            this.Deactivate += (s, e) => {
                CancelTooltip();
            };

            // 処理中は抑止する。
            m_bolIsUpdating = true;

            // ズーム・パン操作を無効にする。
            pltGraph.RightClicked -= pltGraph.DefaultRightClickEvent;
            // With zoom, pan and the default right-click menu removed, the axis limits and manual
            // month ticks set by DrawGraph stay fixed. The nearest-point search in MouseMove and
            // the tick lookup in LoadUtiwakeDbData both rely on this.
            pltGraph.Configuration.ScrollWheelZoom = false;
            pltGraph.Configuration.Zoom = false;
            pltGraph.Configuration.Pan = false;
            pltGraph.Configuration.DoubleClickBenchmark = false;

            pltSubGraph.RightClicked -= pltSubGraph.DefaultRightClickEvent;
            pltSubGraph.Configuration.ScrollWheelZoom = false;
            pltSubGraph.Configuration.Zoom = false;
            pltSubGraph.Configuration.Pan = false;
            pltSubGraph.Configuration.DoubleClickBenchmark = false;

            // The 診療科内訳 pie is never reloaded or exported, and btnDownloadCsv_Click has
            // no branch for it, so these three buttons are hidden for that type.
            btnReload.Visible = (_type != SubFormGraphType.診療科内訳);
            btnDownloadCsv.Visible = (_type != SubFormGraphType.診療科内訳);
            btnSaveImage.Visible = (_type != SubFormGraphType.診療科内訳);

            // 査定可否に対応した色を取得するデリゲートを指定
            getColor = _getSateiColor;

            // This runs while m_bolIsUpdating is true. When LoadDbData selects the A–D button from
            // "$jiyu", the resulting CheckedChanged event does not fire the reload delegate a
            // second time.
            LoadDbData(_strGraphTitle, _actReload, _type, _strSql, _dic, _lstTargetSinryoDate, _bolIsKensuChecked);

            m_bolIsUpdating = false;
        }

        /// <summary>
        /// 画面load時処理
        /// </summary>
        private void SubForm_Load(object sender, EventArgs e)
        {
            // Centres the window on its owner. For example, an owner at Left 100 with Width 1000
            // and a form 800 wide gives Left = 100 + (1000 - 800) / 2 = 200. With no owner the
            // property access throws, and the empty catch leaves the default position.
            try {
                // 親ウィンドウの中央位置に合わせる。
                Left = Owner.Left + (Owner.Width - this.Width) / 2;
                Top = Owner.Top + (Owner.Height - this.Height) / 2;
            } catch {
            }
        }

        /// <summary>
        /// 事由変更時処理
        /// </summary>
        private void rboJiyu_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires for both the button being cleared and the one being selected.
            // Only the newly checked button passes this test, so each switch calls the reload
            // delegate once.
            if (!m_bolIsUpdating && ((RadioButton)sender).Checked) {
                try {
                    // The flag stays set while the delegate runs. Any LoadDbData call it makes
                    // therefore sees m_bolIsUpdating already true, does not take ownership of the
                    // flag, and its programmatic Checked changes cannot re-enter this handler.
                    m_bolIsUpdating = true;
                    if (rboJiyuA.Checked) {
                        m_actReload("A");
                    } else if (rboJiyuB.Checked) {
                        m_actReload("B");
                    } else if (rboJiyuC.Checked) {
                        m_actReload("C");
                    } else if (rboJiyuD.Checked) {
                        m_actReload("D");
                    }
                } finally {
                    m_bolIsUpdating = false;
                }
            }
        }

        /// <summary>
        /// 「表とグラフを∨」ボタン押下時処理
        /// </summary>
        private void btnSaveImage_Click(object sender, EventArgs e)
        {
            // Opens the copy/save menu directly under the button: (0, Height) is relative to the
            // button's top-left corner.
            cmnCopyOrSaveMenu.Show(btnSaveImage, new Point(0, btnSaveImage.Height));
        }

        /// <summary>
        /// 「クリップボードにコピー」押下時処理
        /// </summary>
        private void cmnCopyImage_Click(object sender, EventArgs e)
        {
            try {
                EncoderParameters eps = new EncoderParameters(1);
                eps.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (byte)100);
                
                // 非表示コントロールをイメージに書き出してクリップボードにコピーする
                using (Bitmap bmpForm = Util.CaptureActiveWindow(GetImageRect()))
                {
                    // The bitmap is disposed when the using block ends, after SetImage has placed
                    // it on the clipboard.
                    Clipboard.SetImage(bmpForm);
                }
                
                //クリップボードにデータがあるかどうかを確認
                IDataObject da = Clipboard.GetDataObject();
                // Success is reported only if a bitmap can be read back from the clipboard; if
                // none is found, nothing is shown and nothing is logged.
                if (da != null && (Image)da.GetData(DataFormats.Bitmap) != null) {
                    Log.OutLog(LogType.Info, ZalnemexFunc.CopyImage, "表とグラフをクリップボードにコピーしました。", "");
                    MessageBox.Show(this, "表とグラフをクリップボードにコピーしました。", "zalnemex", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            } catch (Exception ex) {
                // Every failure, whether capture or clipboard access, ends here with the exception
                // text appended to the message.
                string strMsg = "表とグラフのコピーに失敗しました。\r\n" + ex.Message;
                Log.OutLog(LogType.Error, ZalnemexFunc.CopyImage, strMsg, ex);
                MessageBox.Show(this, strMsg, "zalnemex", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 「ファイルに保存」押下時処理
        /// </summary>
        private void cmnSaveImageFile_Click(object sender, EventArgs e)
        {
            // strFile stays null until the user confirms the dialog. The catch block uses this to
            // decide whether the file-in-use message can name a file.
            string strFile = null;
            try {
                // 画像ファイル種類を取得して SaveFileDialog のフィルター値を作る
                int nImgIdx = -1;
                // The filter entries are built in the same order as this array.
                // SaveFileDialog.FilterIndex is 1-based, so a chosen index n maps back to icis[n -
                // 1]; for example, if the PNG encoder is fifth, FilterIndex is 5 and icis[4] is
                // used.
                ImageCodecInfo[] icis = ImageCodecInfo.GetImageEncoders();
                using (SaveFileDialog sfd = new SaveFileDialog()) {
                    string strSep = "";
                    int nIdx = 0;
                    foreach (ImageCodecInfo ici in icis) {
                        // The display name drops the first eight characters of the codec name, and
                        // "Codec" is replaced with "ファイル".
                        string strName = ici.CodecName.Substring(8).Replace("Codec", "ファイル").Trim();
                        // Each entry has the form "name (pattern)|pattern", with the pattern
                        // lower-cased. The separator is empty only for the first entry, so the
                        // filter string never starts with "|".
                        sfd.Filter = String.Format("{0}{1}{2} ({3})|{3}", sfd.Filter, strSep, strName, ici.FilenameExtension.ToLower());
                        nIdx++;
                        // PNGを初期フィルターにする
                        if (strName.Contains("PNG")) {
                            sfd.FilterIndex = nIdx;
                        }
                        strSep = "|";
                    }
                    // The "all files" entry is appended after the encoders, so its index is
                    // icis.Length + 1.
                    sfd.Filter = String.Format("{0}{1}{2} ({3})|{3}", sfd.Filter, strSep, "すべてのファイル(*.*)", "*.*");

                    sfd.AddExtension = true;
                    sfd.OverwritePrompt = true;
                    sfd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

                    // The filter index is read only after OK, so nImgIdx stays -1 whenever strFile
                    // is null and the save block is skipped.
                    if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                        strFile = sfd.FileName;
                        nImgIdx = sfd.FilterIndex;
                    }
                }

                if (strFile != null) {
                    EncoderParameters eps = new EncoderParameters(1);
                    eps.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (byte)100);

                    // 非表示コントロールをイメージに書き出す
                    using (Bitmap bmpForm = Util.CaptureActiveWindow(GetImageRect()))
                    {
                        // 保存先のパスファイル名で、選択した形式のファイルに書き出す
                        // (すべてのファイルでは拡張子の形式、該当がなければ PNG)
                        ImageCodecInfo ici = nImgIdx <= icis.Length ? icis[nImgIdx - 1]
                            : icis.FirstOrDefault(c => c.FilenameExtension.ToLower().Split(';').Contains("*" + Path.GetExtension(strFile).ToLower()))
                              ?? icis.First(c => c.FormatID == ImageFormat.Png.Guid);
                        bmpForm.Save(strFile, ici, eps);
                    }
                    
                    Log.OutLog(LogType.Info, ZalnemexFunc.SaveImage, string.Format("表とグラフを画像ファイルに保存しました。\r\nファイル: {0}", strFile), "");
                    MessageBox.Show(this, "表とグラフを画像ファイルに保存しました。", "zalnemex", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // Opens Explorer with the saved file selected.
                    Process.Start("explorer.exe", string.Format("/select,\"{0}\"", strFile));
                }
            } catch (Exception ex) {
                string strMsg = "表とグラフの画像ファイル保存に失敗しました。\n";
                // For an IOException carrying this particular HResult, the message names the file
                // and tells the user that another process is holding it. Every other failure
                // appends the exception text instead.
                if (strFile != null && (ex is IOException && ex.HResult == Defs.ERROR_SHARING_VIOLATION)) {
                    strMsg += string.Format("ファイル {0} は別のプロセスで使用中です。\r\nプロセスを終了してからファイルを保存してください。", Path.GetFileName(strFile));
                } else {
                    strMsg += ex.Message;
                }
                Log.OutLog(LogType.Error, ZalnemexFunc.SaveImage, strMsg, ex);
                MessageBox.Show(this, strMsg, "zalnemex", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 「CSVダウンロード」押下時処理
        /// </summary>
        private void btnDownloadCsv_Click(object sender, EventArgs e)
        {
            string strFile = null;
            try {
                using (SaveFileDialog sfd = new SaveFileDialog()) {
                    // The default name is the window title, an underscore, a 14-digit local
                    // timestamp and ".csv".
                    sfd.FileName = this.Text + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".csv";
                    sfd.Filter = "CSV ファイル (*.csv)|*.csv|すべてのファイル (*.*)|*.*";
                    // The dialog starts in the user's Documents (Personal) folder.
                    sfd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    sfd.OverwritePrompt = true;

                    if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                        strFile = sfd.FileName;
                    }
                }

                if (strFile != null) {
                    // FileMode.Create truncates an existing file, and FileShare.None makes the
                    // open fail when another process holds the file, which leads to the in-use
                    // message. The UTF8Encoding(true) writer emits a byte-order mark first.
                    using (var fs = new System.IO.FileStream(strFile, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None))
                    using (System.IO.TextWriter sw = new System.IO.StreamWriter(fs, new System.Text.UTF8Encoding(true))) {

                        // Only these three types write rows. For any other type the file is
                        // created containing just the byte-order mark, and success is still
                        // reported.
                        if (m_type == SubFormGraphType.上位10件トレンド) {
                            OutputCsv_TrendTop10(sw);
                        } else if (m_type == SubFormGraphType.行為別トレンドグラフ) {
                            OutputCsv_KoibetuTrend(sw);
                        } else if (m_type == SubFormGraphType.診療科別行為トレンドグラフ) {
                            OutputCsv_SinryokabetuKoiTrend(sw);
                        }
                    }

                    // The log line uses SubFormGraphTypeExt.GetName for the current type, so the
                    // entry says which chart was exported.
                    Log.OutLog(LogType.Info, ZalnemexFunc.SaveCsv, string.Format(SubFormGraphTypeExt.GetName(m_type) + "をCSVファイルに保存しました。\r\nファイル: {0}", strFile), "");
                    MessageBox.Show(this, "CSVファイルに保存しました。", "zalnemex", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    Process.Start("explorer.exe", string.Format("/select,\"{0}\"", strFile));
                }
            } catch (Exception ex) {
                string strMsg = "CSVファイルの保存に失敗しました。\n";
                if (strFile != null && (ex is IOException && ex.HResult == Defs.ERROR_SHARING_VIOLATION)) {
                    strMsg += string.Format("ファイル {0} は別のプロセスで使用中です。\r\nプロセスを終了してからファイルを保存してください。", Path.GetFileName(strFile));
                } else {
                    strMsg += ex.Message;
                }
                Log.OutLog(LogType.Error, ZalnemexFunc.SaveCsv, strMsg, ex);
                MessageBox.Show(this, strMsg, "zalnemex", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 再読込押下時処理
        /// </summary>
        private void btnReload_Click(object sender, EventArgs e) => ReloadDbData();

        /// <summary>
        /// 凡例表示チェック変更時処理
        /// </summary>
        private void chkShowHanrei_CheckedChanged(object sender, EventArgs e) {
            
            // A series appears in the legend only when its Label is non-null. This handler covers
            // the types whose labels persist. 上位10件トレンド and 診療科別行為トレンドグラフ labels are set
            // per hover in pltGraph_MouseMove instead, so nothing happens for them here. Any
            // exception is swallowed.
            try {
                if (m_type == SubFormGraphType.行為別トレンドグラフ) {
                    // pltGraph.Tag holds the "$naiyo" value stored by DrawGraph, so the label can
                    // be restored without the parameter dictionary.
                    m_lstSignalPlots[0].Label = chkShowHanrei.Checked ? (string)pltGraph.Tag : null;
                    pltGraph.Refresh(false, false);
                } else if (m_type == SubFormGraphType.前年同月比較 || m_type == SubFormGraphType.前々年同月比較) {
                    // The four fixed labels match the series order built in DrawGraph: column 1 is
                    // A, column 4 is D.
                    if (chkShowHanrei.Checked) {
                        m_lstSignalPlots[0].Label = "A査定";
                        m_lstSignalPlots[1].Label = "B査定";
                        m_lstSignalPlots[2].Label = "C査定";
                        m_lstSignalPlots[3].Label = "D査定";
                    } else {
                        m_lstSignalPlots[0].Label = null;
                        m_lstSignalPlots[1].Label = null;
                        m_lstSignalPlots[2].Label = null;
                        m_lstSignalPlots[3].Label = null;
                    }
                    pltGraph.Refresh(false, false);
                }
            } catch {
            }
        }

        /// <summary>
        /// pltGraph マウスダウン時処理
        /// </summary>
        private void pltGraph_MouseDown(object sender, MouseEventArgs e)
        {
            // A click uses the line and point found by the last MouseMove. Both indices are -1
            // after MouseLeave or after DrawGraph resets m_intPrevPtIdx, so a click before the
            // pointer has moved over the chart loads nothing.
            if (m_type == SubFormGraphType.前年同月比較 || m_type == SubFormGraphType.前々年同月比較) {
                if (m_intPrevLineIdx != -1 && m_intPrevPtIdx != -1) {
                    LoadUtiwakeDbData(m_intPrevLineIdx, m_intPrevPtIdx);
                }
            }
        }

        /// <summary>
        /// pltGraph マウス移動時処理
        /// </summary>
        private void pltGraph_MouseMove(object sender, MouseEventArgs e)
        {
            // 常時マウス位置の近くに円グラフのポイントがあるかを確認しポイントの情報をツールチップで表示する
            // ※ Control.MouseEnterだと、グラフ領域から円グラフ領域に移動した時点でイベント処理が走らない
            ShowPiGraphTooltip(pltGraph, e.Location, (m_type == SubFormGraphType.診療科内訳));

            // Runs for every line-chart type. The pie tooltip call above handles 診療科内訳.
            try {
                if (m_type == SubFormGraphType.上位10件トレンド || m_type == SubFormGraphType.行為別トレンドグラフ || m_type == SubFormGraphType.診療科別行為トレンドグラフ || m_type == SubFormGraphType.前年同月比較 || m_type == SubFormGraphType.前々年同月比較) {
                    // マーカー座標を算出し、アンカーを追加する
                    if (m_marker != null) {
                        // Mouse position in axis units, not pixels.
                        double mouseCoordX, mouseCoordY;
                        (mouseCoordX, mouseCoordY) = pltGraph.GetMouseCoordinates();
                        // Pixels-per-unit of X divided by that of Y. GetPointNearest uses it to
                        // weigh horizontal and vertical distance as they appear on screen. For
                        // example, 50 px per month on X and 0.5 px per unit on Y give a ratio of
                        // 100.
                        double pixelRatio = pltGraph.Plot.XAxis.Dims.PxPerUnit / pltGraph.Plot.YAxis.Dims.PxPerUnit;
                        int nearestPointIdx = -1;
                        double nearestPointX = -1;
                        double nearestPointY = -1;
                        // Starts at the largest double so the first series always becomes the
                        // initial candidate.
                        double dMinDist = double.MaxValue;

                        // Each series contributes its own nearest point, and the closest one
                        // across all series wins. The marker is not in m_lstSignalPlots, so it
                        // never competes with the data points.
                        for (int j = 0; j < m_lstSignalPlots.Count; j++) {
                            if (m_type == SubFormGraphType.上位10件トレンド || m_type == SubFormGraphType.診療科別行為トレンドグラフ) {
                                // For the two multi-line trend types all labels are cleared first,
                                // so at most one legend entry, for the series under the pointer,
                                // appears afterwards.
                                m_lstSignalPlots[j].Label = null;
                            }
                            double currentPointX, currentPointY;
                            int currentPointIdx;
                            (currentPointX, currentPointY, currentPointIdx) = m_lstSignalPlots[j].GetPointNearest(mouseCoordX, mouseCoordY, pixelRatio);
                            double currentDist = Util.GetDistance(currentPointX, currentPointY, mouseCoordX, mouseCoordY);

                            if (currentDist < dMinDist) {
                                dMinDist = currentDist;
                                nearestPointX = currentPointX;
                                nearestPointY = currentPointY;
                                nearestPointIdx = currentPointIdx;
                                // m_intPrevLineIdx changes only on a strictly closer point, so on
                                // a tie the earlier series in the list keeps the line index.
                                m_intPrevLineIdx = j;
                            }
                        }

                        if (m_type == SubFormGraphType.上位10件トレンド || m_type == SubFormGraphType.診療科別行為トレンドグラフ) {
                            // The range check guards against a line index left over from a
                            // previous chart that had more series.
                            if (chkShowHanrei.Checked && 0 <= m_intPrevLineIdx && m_intPrevLineIdx < m_lstSignalPlots.Count) {
                                m_lstSignalPlots[m_intPrevLineIdx].Label = m_lstLabels[m_intPrevLineIdx];
                                // Render is called, not Refresh, for the per-move redraws.
                                pltGraph.Render(false, false);
                            }
                        }
                        // With no series, the nearest point stays (-1, -1) with index -1, and the
                        // marker is left as it is.
                        if (m_lstSignalPlots.Count != 0) {
                            // Redraws only when the nearest point actually changes. Moving within
                            // the same point's neighbourhood does not re-render on every mouse
                            // event.
                            if (m_intPrevPtIdx != nearestPointIdx || m_marker.Xs[0] != nearestPointX || m_marker.Ys[0] != nearestPointY) {
                                m_intPrevPtIdx = nearestPointIdx;
                                // The marker is a one-point scatter whose coordinate arrays are
                                // updated in place instead of adding a new plottable.
                                m_marker.Xs[0] = nearestPointX;
                                m_marker.Ys[0] = nearestPointY;
                                // The text shows the raw Y value through double.ToString, placed
                                // at the point's own coordinates.
                                m_markerText.Label = nearestPointY.ToString();
                                m_markerText.X = nearestPointX;
                                m_markerText.Y = nearestPointY;
                                m_markerText.IsVisible = true;
                                m_marker.IsVisible = true;
                                pltGraph.Render(false, false);
                            }
                        }
                    }
                }
            } catch (Exception x) {
                // Errors during hover tracking go only to the console; the UI is left as it was.
                Console.WriteLine(x.ToString());
            }
        }

        /// <summary>
        /// pltGraph マウスオーバーを外した時処理
        /// </summary>
        private void pltGraph_MouseLeave(object sender, EventArgs e)
        {
            // The tooltip is cancelled for every type, including the pie view.
            CancelTooltip();
            try {
                if (m_type == SubFormGraphType.上位10件トレンド || m_type == SubFormGraphType.行為別トレンドグラフ || m_type == SubFormGraphType.診療科別行為トレンドグラフ || m_type == SubFormGraphType.前年同月比較 || m_type == SubFormGraphType.前々年同月比較) {
                    // Only the hover-labelled trend types lose their labels. 行為別トレンドグラフ and the
                    // comparison types keep the labels that the legend checkbox controls.
                    if (m_type != SubFormGraphType.行為別トレンドグラフ && m_type != SubFormGraphType.前年同月比較 && m_type != SubFormGraphType.前々年同月比較) {
                        for (int i = 0; i < m_lstSignalPlots.Count; i++) {
                            m_lstSignalPlots[i].Label = null;
                        }
                    }
                    if (m_marker != null) {
                        m_marker.IsVisible = false;
                        m_markerText.IsVisible = false;
                        // Clearing the point index also disables the click breakdown until the
                        // pointer moves over the chart again.
                        m_intPrevPtIdx = -1;
                    }
                    pltGraph.Render(false, false);
                }
            } catch (Exception x) {
                Console.WriteLine(x.ToString());
            }
        }

        /// <summary>
        /// pltSubGraph マウス移動時処理
        /// </summary>
        private void pltSubGraph_MouseMove(object sender, MouseEventArgs e)
        {
            // 常時マウス位置の近くに円グラフのポイントがあるかを確認しポイントの情報をツールチップで表示する
            // ※ Control.MouseEnterだと、グラフ領域から円グラフ領域に移動した時点でイベント処理が走らない
            ShowPiGraphTooltip(pltSubGraph, e.Location, (m_type == SubFormGraphType.前年同月比較 || m_type == SubFormGraphType.前々年同月比較));
        }

        /// <summary>
        /// pltSubGraph マウスオーバーを外した時処理
        /// </summary>
        private void pltSubGraph_MouseLeave(object sender, EventArgs e) => CancelTooltip();

        /// <summary>
        /// グラフを再読込する
        /// </summary>
        public void ReloadDbData() {
            // Does nothing when no delegate has been stored, which happens when LoadDbData failed
            // before assigning it, or when no A–D button is checked.
            if (m_actReload != null) {
                if (rboJiyuA.Checked) {
                    m_actReload("A");
                } else if (rboJiyuB.Checked) {
                    m_actReload("B");
                } else if (rboJiyuC.Checked) {
                    m_actReload("C");
                } else if (rboJiyuD.Checked) {
                    m_actReload("D");
                }
            }
        }

        /// <summary>
        /// データベースを読み込んでグラフを表示する
        /// </summary>
        public void LoadDbData(string _strGraphTitle, Action<string> _actReload, SubFormGraphType _type, string _strSql, Dictionary<string, object> _dic, List<string> _lstTargetSinryoDate, bool _bolIsKensuChecked)
        {
            // dt stays null when anything below throws, and DrawGraph is then skipped so the
            // previous chart, already reset, is not redrawn.
            DataTable dt = null;
            try {
                // Sets the window caption; lblTitle is given the same text further down.
                Text = _strGraphTitle;

                // m_type still holds the previous chart's type here, because it is assigned only
                // after the query succeeds. The window is therefore widened or narrowed only on a
                // transition into or out of the comparison layout. For example, Width 800 becomes
                // 800 + (1350 - 800) = 1350.
                if (m_type != SubFormGraphType.前年同月比較 && m_type != SubFormGraphType.前々年同月比較
                    && (_type == SubFormGraphType.前年同月比較 || _type == SubFormGraphType.前々年同月比較)) {
                    // 表示するグラフ幅を広げる
                    MinimumSize = new Size(1350, MinimumSize.Height);
                    if (Width < 1350) {
                        Width += (1350 - Width);
                    }
                    // The main plot ends 10 px before the breakdown plot starts, so the two sit
                    // side by side.
                    pltGraph.Width = pltSubGraph.Left - (pltGraph.Left + 10);
                    btnReload.Left = pltGraph.Left;
                } else if ((m_type == SubFormGraphType.前年同月比較 || m_type == SubFormGraphType.前々年同月比較)
                  && _type != SubFormGraphType.前年同月比較 && _type != SubFormGraphType.前々年同月比較) {
                    // Returning to a single-plot layout restores the 800 minimum and lets pltGraph
                    // span the client width less 10 px on each side. The width itself is not
                    // shrunk back.
                    MinimumSize = new Size(800, MinimumSize.Height);
                    pltGraph.Width = ClientRectangle.Width - 20;
                    // Puts the reload button back at its designer position; the comparison layout
                    // had moved it under the plot's left edge.
                    btnReload.Left = 345;
                }

                lblSubGraphDescription.Left = pltGraph.Left + 2;
                lblSubGraphDescription.Top = pltGraph.Top + 2;

                lblTitle.Text = _strGraphTitle;

                chkShowHanrei.Visible = (_type != SubFormGraphType.診療科内訳);
                // The breakdown pie exists only for the two comparison types; for every other type
                // it is hidden.
                pltSubGraph.Visible = (_type == SubFormGraphType.前年同月比較 || _type == SubFormGraphType.前々年同月比較);
                lblBlankSubGraph.Visible = false;
                
                lblSubGraphDescription.Visible = false;
                // Places the breakdown caption at the top-left of pltSubGraph. It stays hidden
                // until a point is clicked.
                lblSubGraphDescription.Left = pltSubGraph.Left + 2;
                lblSubGraphDescription.Top = pltSubGraph.Top + 2;

                if (_type == SubFormGraphType.診療科内訳) {
                    rboJiyuA.Visible = false;
                    rboJiyuB.Visible = false;
                    rboJiyuC.Visible = false;
                    rboJiyuD.Visible = false;


                    // Moves the plot up to y = 65 while keeping its bottom edge fixed. From the
                    // designer Top of 124 the height grows by 59. The space gained is where the
                    // A–D buttons were.
                    pltGraph.Height += (pltGraph.Top - 65);
                    pltGraph.Top = 65;
                } else {
                    lblTitle.Visible = true;
                    rboJiyuA.Enabled = true;
                    rboJiyuB.Enabled = true;
                    rboJiyuC.Enabled = true;
                    rboJiyuD.Enabled = true;

                    // 事由をDictionaryから取る
                    object jiyuValue = null;

                    bool bolRestFlg = false;

                    // bolRestFlg records whether this call took the update flag. The flag is
                    // released only in that case, so a flag already held by the constructor or the
                    // radio handler stays set when this call returns.
                    try {
                        // 処理中は抑止する。
                        if (!m_bolIsUpdating) {
                            m_bolIsUpdating = true;
                            bolRestFlg = true;
                        }

                        // The "$jiyu" parameter decides which button is shown as selected. A value
                        // other than A–D leaves the current selection, and a non-string value
                        // throws and ends in the outer catch.
                        if (_dic.TryGetValue("$jiyu", out jiyuValue)) {
                            if ((string)jiyuValue == "A") {
                                rboJiyuA.Checked = true;
                            } else if ((string)jiyuValue == "B") {
                                rboJiyuB.Checked = true;
                            } else if ((string)jiyuValue == "C") {
                                rboJiyuC.Checked = true;
                            } else if ((string)jiyuValue == "D") {
                                rboJiyuD.Checked = true;
                            }
                        }

                    } finally {
                        if (bolRestFlg) {
                            m_bolIsUpdating = false;
                        }
                    }
                }

                // The connection lives only for this query, and only the first result table is
                // used.
                using (DBAccess db = new DBAccess(Defs.STR_DB_FILENAME)) {
                    dt = db.GetData(_strSql, _dic).Tables[0];
                }

                // All current-state properties are updated together and only after a successful
                // query. On failure they keep the previous chart's values, including m_type and
                // the reload delegate.
                m_strCurrentTitle = _strGraphTitle;
                m_actReload = _actReload;
                m_type = _type;
                m_strCurrentSql = _strSql;
                m_dicCurrent = _dic;
                m_bolCurrentIsKensuChecked = _bolIsKensuChecked;

            } catch (Exception ex) {
                // On failure the main plot is cleared before the error dialog, so an old chart is
                // not left showing under a new title.
                pltGraph.Reset();
                string strMsg = "データベース情報を取得中にエラーが発生しました。\r\n" + ex.Message;
                Log.OutLog(LogType.Error, ZalnemexFunc.SubForm, strMsg, ex);
                MessageBox.Show(this, strMsg, "zalnemex", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // グラフを表示する
            if (dt != null) {
                // _type equals m_type at this point, because the assignments above ran without an
                // exception whenever dt is non-null.
                DrawGraph(_type, dt, _dic, _lstTargetSinryoDate, _bolIsKensuChecked);
            }
        }

        /// <summary>
        /// データベースを読み込んで折れ線グラフのポイントの内訳を表示する
        /// </summary>
        private void LoadUtiwakeDbData(int _intLineIdx, int _intPtIdx)
        {
            // The breakdown exists only for the comparison layouts; for any other type the caption
            // is simply hidden.
            if (m_type == SubFormGraphType.前年同月比較 || m_type == SubFormGraphType.前々年同月比較) {
                if (_intLineIdx != -1 && _intPtIdx != -1) {
                    // The clicked indices are kept in separate fields, so later hover movement,
                    // which overwrites the previous-point fields, does not change which breakdown
                    // is on screen.
                    m_intClickLineIdx = _intLineIdx;
                    m_intClickPtIdx = _intPtIdx;

                    using (DBAccess db = new DBAccess(Defs.STR_DB_FILENAME)) {
                        // DrawGraph placed one manual tick at each x index, so the tick at the
                        // point index carries that point's month text.
                        string strTargetSinryoDate = pltGraph.Plot.XAxis.GetTicks()[m_intClickPtIdx].Label;
                        string strJiyu = "";
                        if (m_intClickLineIdx == 0) {
                            strJiyu = "A";
                        } else if (m_intClickLineIdx == 1) {
                            strJiyu = "B";
                        } else if (m_intClickLineIdx == 2) {
                            strJiyu = "C";
                        } else if (m_intClickLineIdx == 3) {
                            strJiyu = "D";
                        }

                        // The owner must be a MainForm; its current filter conditions and
                        // parameters are reused, and the clicked month and letter are added to
                        // them.
                        List<string> lstConditions = ((MainForm)Owner).GetSqlConditions(false);
                        lstConditions.Add("if.target_sinryo_date = $target_sinryo_date");
                        lstConditions.Add("sns.jiyu = $jiyu");
                        Dictionary<string, object> dicParam = ((MainForm)Owner).CreateSqlParams(false);
                        dicParam.Add("$target_sinryo_date", strTargetSinryoDate);
                        dicParam.Add("$jiyu", strJiyu);

                        // Groups claim details by naiyo and counts them. It ranks by count
                        // descending, then by sinryo_kubun and naiyo ascending, and keeps the
                        // first 50 rows. sinryo_kubun rounds kasyo1 down to a multiple of ten, for
                        // example 23 → 20, and rows rounding to 0 are excluded. The two conditions
                        // added above are always present, so the placeholder always becomes " AND
                        // …".
                        string strSql = string.Format(@"
SELECT
  ROW_NUMBER() OVER() AS ranking,
  sinryo_kubun,
  naiyo,
  kensu
FROM (
  SELECT
    ss.sinryo_kubun, -- 診療区分,
    sns.naiyo,       -- 請求内容
    COALESCE(COUNT(1), 0) AS kensu
  FROM
    import_file if
      INNER JOIN zogenten_renrakujo zr ON if.id = zr.import_file_id
      INNER JOIN zogenten_meisai zm ON zr.id = zm.zogenten_renrakujo_id
      INNER JOIN kanja k ON zm.kanja_id = k.id
      INNER JOIN (SELECT id, zogenten_meisai_id, CAST(kasyo1 AS INTEGER) / 10 * 10 AS sinryo_kubun FROM sinryo_sikibetu) ss ON zm.id = ss.zogenten_meisai_id
      INNER JOIN sinryo_sikibetu_link ssl ON ss.id = ssl.sinryo_sikibetu_id
      INNER JOIN seikyu_naiyo_syosai sns ON ssl.id = sns.sinryo_sikibetu_link_id
  WHERE
    ss.sinryo_kubun != 0
    AND sns.naiyo != ''
    AND sns.jiyu != ''
    AND sns.naiyo NOT LIKE '%逓減%'
    AND sns.hosei_naiyo NOT LIKE '%逓減%'
    {0}
  GROUP BY
    sns.naiyo        -- 請求内容
  ORDER BY
    kensu DESC,
    ss.sinryo_kubun ASC,
    sns.naiyo ASC
) tbl
LIMIT 50
", lstConditions.Count == 0 ? "" : (" AND " + string.Join(" AND ", lstConditions)));

                        // Result columns are ranking, sinryo_kubun, naiyo and kensu, in that
                        // order; DrawTrendUtiwakeGraph reads indices 2 and 3.
                        DataTable dt = db.GetData(strSql, dicParam).Tables[0];

                        lblSubGraphDescription.Visible = true;
                        // The tick label must parse as a date. It is shown as "yyyy年M月" after the
                        // letter.
                        lblSubGraphDescription.Text = string.Format("{0}査定 {1} 内訳", strJiyu, DateTime.Parse(strTargetSinryoDate).ToString("yyyy年M月"));
                        DrawTrendUtiwakeGraph(dt);
                    }
                } else {
                    lblSubGraphDescription.Visible = false;
                }
            } else {
                lblSubGraphDescription.Visible = false;
            }
        }

        /// <summary>
        /// データがない場合に画面を強制的にブランク表示にする
        /// </summary>
        public void SetForceBlank()
        {
            // Public so the caller can blank the window. It hides the chart, title and legend
            // toggle and disables the A–D buttons, but leaves pltSubGraph as it is.
            Text = "(データがありません)";
            lblTitle.Visible = false;
            pltGraph.Visible = false;
            chkShowHanrei.Visible = false;
            lblBlankGraph.Visible = true;
            rboJiyuA.Enabled = false;
            rboJiyuB.Enabled = false;
            rboJiyuC.Enabled = false;
            rboJiyuD.Enabled = false;
        }

        /// <summary>
        /// グラフを描画する
        /// </summary>
        private void DrawGraph(SubFormGraphType _type, DataTable _dt, Dictionary<string, object> _dic, List<string> _lstTargetSinryoDate, bool _bolIsKensuChecked)
        {
            // The master list maps raw department labels (Before) to display labels (After) for
            // the pie and the department trend.
            try {
                List<SinryokaMasterItem> lstMaster = SettingsManager.Load().SinryokaMaster;

                // Reset discards every plottable, including any marker from the previous chart, so
                // each branch below re-creates what it needs.
                pltGraph.Reset();

                // 色の設定
                pltGraph.Plot.Palette = new ScottPlot.Drawing.Palette(Defs.STR_GRAPH_COLOR_PALETTE, "Custom");
                // Tag is cleared so a label list or "$naiyo" value from the previous chart is not
                // used by tooltips or the legend toggle.
                pltGraph.Tag = null;

                // 上は凡例のために 30ポイントあけておく。
                pltGraph.Plot.Layout(top: 30);

                // グラフ筆
                if (_type == SubFormGraphType.診療科内訳) {
                    lblTitle.Visible = true;
                    chkShowHanrei.Visible = false;
                    rboJiyuA.Enabled = true;
                    rboJiyuB.Enabled = true;
                    rboJiyuC.Enabled = true;
                    rboJiyuD.Enabled = true;

                    // The pie has no legend, so the top margin reserved above is removed again.
                    pltGraph.Plot.Layout(top: 0);

                    // At most ten slices, taken from the first rows in the order the query
                    // returned them.
                    int recordCount = Math.Min(_dt.Rows.Count, 10);
                    
                    var Data = new
                    {
                        values = new List<double>(recordCount),
                        labels = new List<string>(recordCount),
                    };
                    string label = null;
                    for (int i = 0; i < recordCount; i++) {
                        // Column 5 holds the value and column 2 the label in this query's result.
                        // The cast needs an integer column.
                        Data.values.Add((long)_dt.Rows[i][5]);  // 件数

                        // 診療科名称
                        label = (string)_dt.Rows[i][2];
                        // An empty or null department label is shown as "(未設定)".
                        if (string.IsNullOrEmpty(label)) {
                            label = "(未設定)";
                        }
                        // There is no break, so mappings can chain. With Before X → After Y
                        // followed by Before Y → After Z, a raw X ends up labelled Z.
                        foreach (SinryokaMasterItem item in lstMaster) {
                            if (label == item.Before) {
                                label = item.After;
                            }
                        }
                        Data.labels.Add(label);
                    }
                    
                    // 診療科別実績円グラフ
                    if (Data.values.Count != 0) {
                        double[] values = Data.values.ToArray();
                        double _dblSum;

                        pltGraph.Visible = true;
                        lblBlankGraph.Visible = false;

                        var myPie = pltGraph.Plot.AddPie(values);
                        myPie.SliceFont.Size = Util.Pt2Px(12);
                        myPie.SliceFont.Color = Color.Black;
                        myPie.ShowLabels = true;
                        _dblSum = Data.values.Sum();
                        if (_bolIsKensuChecked) {
                            // Percentages use "###.#": 3 of 12 gives "25%" and 1 of 3 gives
                            // "33.3%".
                            myPie.SliceLabels = Enumerable.Range(0, Data.values.Count).Select(i => $"{Util.TrimPieGraphString(Data.labels[i])}\n{Data.values[i] / _dblSum * 100.0:###.#}%({Data.values[i]}件)").ToArray();
                        } else {
                            // In the points branch the stored values are negated for display.
                            // Sharing a negative sum keeps the percentages positive: for -30 and
                            // -10, the sum is -40 and the slices read 75% (30点) and 25% (10点).
                            myPie.SliceLabels = Enumerable.Range(0, Data.values.Count).Select(i => $"{Util.TrimPieGraphString(Data.labels[i])}\n{Data.values[i] / _dblSum * 100.0:###.#}%({-Data.values[i]}点)").ToArray();
                        }
                        // The tooltip uses these untrimmed labels, while the slice labels above
                        // are shortened by Util.TrimPieGraphString.
                        pltGraph.Tag = Data.labels;   // ツールチップ最表示用
                    } else {
                        pltGraph.Visible = false;
                        lblBlankGraph.Visible = true;
                    }

                    pltGraph.Plot.XAxis.TickLabelStyle(fontSize: Util.Pt2Px(18), fontName: "メイリオ");
                    pltGraph.Plot.YAxis.TickLabelStyle(fontSize: Util.Pt2Px(18), fontName: "メイリオ");

                } else if (_type == SubFormGraphType.上位10件トレンド) {
                    rboJiyuA.Visible = true;
                    rboJiyuB.Visible = true;
                    rboJiyuC.Visible = true;
                    rboJiyuD.Visible = true;

                    m_lstSignalPlots = new List<ScottPlot.Plottable.ScatterPlot>();
                    m_lstLabels = new List<string>();
                    bool bolShowPlotArea = false;
                    // Only the first ten rows become lines.
                    int rowCount = Math.Min(_dt.Rows.Count, 10);
                    if (rowCount != 0) {
                        List<string> ticksLabels = new List<string>();
                        List<int> resColNumbers = new List<int>();
                        // Months follow the order of _lstTargetSinryoDate. Each is looked up among
                        // the column captions after column 0, which holds the row label. Target
                        // months with no matching column are skipped, so the x positions stay
                        // consecutive with no gaps.
                        for (int j = 0; j < _lstTargetSinryoDate.Count; j++) {
                            for (int k = 1; k < Math.Min(36, _dt.Columns.Count - 1); k++) {
                                if (_lstTargetSinryoDate[j] == _dt.Columns[k].Caption) {
                                    ticksLabels.Add(_dt.Columns[k].Caption);
                                    resColNumbers.Add(k);
                                    break;
                                }
                            }
                        }

                        // X values are plain indices 0..n-1, and the month text exists only as
                        // tick labels.
                        double[] xs = Enumerable.Range(0, ticksLabels.Count).Select(i => (double)i).ToArray();
                        pltGraph.Plot.XAxis.ManualTickPositions(xs, ticksLabels.ToArray());

                        // 複数の折れ線グラフを描画
                        for (int i = 0; i < rowCount; i++) {
                            List<double> ys = new List<double>();
                            for (int j = 0; j < resColNumbers.Count; j++) {
                                ys.Add((long)_dt.Rows[i][resColNumbers[j]]);
                                // The plot is shown only if at least one value in any row is
                                // non-zero; an all-zero result shows the blank label instead.
                                bolShowPlotArea |= (ys[ys.Count - 1] != 0);
                            }
                            m_lstSignalPlots.Add(pltGraph.Plot.AddScatter(xs, ys.ToArray(), lineWidth: 1, markerShape: ScottPlot.MarkerShape.filledCircle, lineStyle: ScottPlot.LineStyle.Solid));
                            if (getColor != null) {
                                // Colour lookup uses the raw row label in column 0.
                                Color? color = getColor((string)_dt.Rows[i][0]);
                                if (color != null) {
                                    m_lstSignalPlots[m_lstSignalPlots.Count - 1].Color = color.Value;
                                }
                            }
                            // m_lstLabels stays parallel to m_lstSignalPlots. MouseMove and the
                            // CSV export index both lists with the same value.
                            m_lstLabels.Add((string)_dt.Rows[i][0]);
                        }
                    }

                    pltGraph.Visible = bolShowPlotArea;
                    chkShowHanrei.Visible = bolShowPlotArea;
                    lblBlankGraph.Visible = !bolShowPlotArea;

                    if (bolShowPlotArea) {
                        // マーカー追加
                        m_marker = pltGraph.Plot.AddScatter(new double[1], new double[1], lineWidth: 1, markerShape: ScottPlot.MarkerShape.filledCircle, lineStyle: ScottPlot.LineStyle.Solid);
                        m_marker.Color = Color.Red;
                        m_marker.MarkerSize = 10;
                        m_marker.MarkerShape = ScottPlot.MarkerShape.openCircle;
                        m_marker.IsVisible = false;
                        m_markerText = pltGraph.Plot.AddText("", 0, 0, Util.Pt2Px(12), Color.Black);
                        m_markerText.IsVisible = false;
                    }
                    
                    // The legend is enabled, but entries appear only for series whose Label is
                    // set.
                    pltGraph.Plot.Legend(enable: true, location: Alignment.UpperLeft).FontSize = Util.Pt2Px(12);
                    pltGraph.Plot.XAxis.TickLabelStyle(fontSize: Util.Pt2Px(14), fontName: "メイリオ", rotation: 60);
                    pltGraph.Plot.YAxis.TickLabelStyle(fontSize: Util.Pt2Px(14), fontName: "メイリオ");

                } else if (_type == SubFormGraphType.行為別トレンドグラフ) {
                    rboJiyuA.Visible = true;
                    rboJiyuB.Visible = true;
                    rboJiyuC.Visible = true;
                    rboJiyuD.Visible = true;

                    List<string> ticksLabels = new List<string>();
                    List<double> ys = new List<double>();

                    // 線のみ
                    bool bolShowPlotArea = false;
                    // Column 0 holds the month text and column 1 the value. Order follows the
                    // target list, and target months missing from the result are skipped.
                    for (int j = 0; j < _lstTargetSinryoDate.Count; j++) {
                        for (int i = 0; i < _dt.Rows.Count; i++) {
                            if (_lstTargetSinryoDate[j] == (string)_dt.Rows[i][0]) {
                                ticksLabels.Add((string)_dt.Rows[i][0]);
                                ys.Add((long)_dt.Rows[i][1]);
                                bolShowPlotArea |= (ys[ys.Count - 1] != 0);
                                break;
                            }
                        }
                    }

                    pltGraph.Visible = bolShowPlotArea;
                    chkShowHanrei.Visible = bolShowPlotArea;
                    lblBlankGraph.Visible = !bolShowPlotArea;

                    if (bolShowPlotArea) {
                        pltGraph.Visible = true;
                        chkShowHanrei.Visible = true;
                        lblBlankGraph.Visible = false;

                        double[] xs = Enumerable.Range(0, ticksLabels.Count).Select(i => (double)i).ToArray();
                        pltGraph.Plot.XAxis.ManualTickPositions(xs, ticksLabels.ToArray());

                        m_lstSignalPlots = new List<ScottPlot.Plottable.ScatterPlot>();
                        m_lstSignalPlots.Add(pltGraph.Plot.AddScatter(xs, ys.ToArray(), lineWidth: 1, markerShape: ScottPlot.MarkerShape.filledCircle, lineStyle: ScottPlot.LineStyle.Solid));
                        // The single series takes its label from "$naiyo"; a dictionary without
                        // that key throws and ends in the catch below.
                        if (chkShowHanrei.Checked) {
                            m_lstSignalPlots[0].Label = (string)_dic["$naiyo"];
                        }
                        
                        // Tag keeps the label so that chkShowHanrei_CheckedChanged can restore it
                        // later.
                        pltGraph.Tag = _dic["$naiyo"];
                        if (getColor != null) {
                            Color? color = getColor((string)_dic["$naiyo"]);
                            if (color != null) {
                                m_lstSignalPlots[0].Color = color.Value;
                            }
                        }

                        // マーカー追加
                        m_marker = pltGraph.Plot.AddScatter(new double[1], new double[1], lineWidth: 1, markerShape: ScottPlot.MarkerShape.filledCircle, lineStyle: ScottPlot.LineStyle.Solid);
                        m_marker.Color = Color.Red;
                        m_marker.MarkerSize = 10;
                        m_marker.MarkerShape = ScottPlot.MarkerShape.openCircle;
                        m_marker.IsVisible = false;
                        m_markerText = pltGraph.Plot.AddText("", 0, 0, Util.Pt2Px(12), Color.Black);
                        m_markerText.IsVisible = false;
                    }

                    pltGraph.Plot.Legend(enable: true, location: Alignment.UpperLeft).FontSize = Util.Pt2Px(12);
                    pltGraph.Plot.XAxis.TickLabelStyle(fontSize: Util.Pt2Px(14), fontName: "メイリオ", rotation: 60);
                    pltGraph.Plot.YAxis.TickLabelStyle(fontSize: Util.Pt2Px(14), fontName: "メイリオ");

                } else if (_type == SubFormGraphType.診療科別行為トレンドグラフ) {
                    rboJiyuA.Visible = true;
                    rboJiyuB.Visible = true;
                    rboJiyuC.Visible = true;
                    rboJiyuD.Visible = true;

                    m_lstSignalPlots = new List<ScottPlot.Plottable.ScatterPlot>();
                    m_lstLabels = new List<string>();
                    if (_dt.Rows.Count != 0) {
                        pltGraph.Visible = true;
                        chkShowHanrei.Visible = true;
                        lblBlankGraph.Visible = false;

                        List<string> ticksLabels = new List<string>();
                        List<int> resColNumbers = new List<int>();
                        for (int j = 0; j < _lstTargetSinryoDate.Count; j++) {
                            // Same month-to-column lookup as 上位10件トレンド, but every row is drawn.
                            // The plot is shown whenever any row exists, even when all values are
                            // zero.
                            for (int k = 1; k < Math.Min(36, _dt.Columns.Count); k++) {
                                if (_lstTargetSinryoDate[j] == _dt.Columns[k].Caption) {
                                    ticksLabels.Add(_dt.Columns[k].Caption);
                                    resColNumbers.Add(k);
                                    break;
                                }
                            }
                        }

                        double[] xs = Enumerable.Range(0, ticksLabels.Count).Select(i => (double)i).ToArray();
                        pltGraph.Plot.XAxis.ManualTickPositions(xs, ticksLabels.ToArray());

                        // 複数の折れ線グラフを描画
                        List<SinryokaMasterItem> lstMaster2 = SettingsManager.Load().SinryokaMaster;
                        for (int i = 0; i < _dt.Rows.Count; i++) {
                            List<double> ys = new List<double>();
                            for (int j = 0; j < resColNumbers.Count; j++) {
                                ys.Add((long)_dt.Rows[i][resColNumbers[j]]);
                            }
                            m_lstSignalPlots.Add(pltGraph.Plot.AddScatter(xs, ys.ToArray(), lineWidth: 1, markerShape: ScottPlot.MarkerShape.filledCircle, lineStyle: ScottPlot.LineStyle.Solid));
                            // Unlike the pie branch, the first matching master entry wins and no
                            // chaining occurs.
                            string strLabel = string.IsNullOrEmpty((string)_dt.Rows[i][0]) ? "(未設定)" : (string)_dt.Rows[i][0];
                            bool bolArrive = false;
                            for (int j = 0; j < lstMaster2.Count; j++) {
                                if (strLabel == lstMaster2[j].Before) {
                                    m_lstLabels.Add(lstMaster2[j].After);
                                    bolArrive = true;
                                    break;
                                }
                            }
                            if (!bolArrive) {
                                m_lstLabels.Add(strLabel);
                            }
                        }

                        // マーカー追加
                        m_marker = pltGraph.Plot.AddScatter(new double[1], new double[1], lineWidth: 1, markerShape: ScottPlot.MarkerShape.filledCircle, lineStyle: ScottPlot.LineStyle.Solid);
                        m_marker.Color = Color.Red;
                        m_marker.MarkerSize = 10;
                        m_marker.MarkerShape = ScottPlot.MarkerShape.openCircle;
                        m_marker.IsVisible = false;
                        m_markerText = pltGraph.Plot.AddText("", 0, 0, Util.Pt2Px(12), Color.Black);
                        m_markerText.IsVisible = false;
                    } else {
                        pltGraph.Visible = false;
                        chkShowHanrei.Visible = false;
                        lblBlankGraph.Visible = true;
                    }
                    
                    pltGraph.Plot.Legend(enable: true, location: Alignment.UpperLeft).FontSize = Util.Pt2Px(12);
                    pltGraph.Plot.XAxis.TickLabelStyle(fontSize: Util.Pt2Px(14), fontName: "メイリオ", rotation: 60);
                    pltGraph.Plot.YAxis.TickLabelStyle(fontSize: Util.Pt2Px(14), fontName: "メイリオ");

                } else if (_type == SubFormGraphType.前年同月比較 || _type == SubFormGraphType.前々年同月比較) {
                    rboJiyuA.Visible = false;
                    rboJiyuB.Visible = false;
                    rboJiyuC.Visible = false;
                    rboJiyuD.Visible = false;

                    if (_dt.Rows.Count != 0) {
                        lblBlankGraph.Visible = false;

                        pltGraph.Visible = true;
                        chkShowHanrei.Visible = true;

                        List<string> ticksLabels = new List<string>();
                        List<double> ys1 = new List<double>();
                        List<double> ys2 = new List<double>();
                        List<double> ys3 = new List<double>();
                        List<double> ys4 = new List<double>();
                        // X order follows the result rows, not the target list. Rows whose month
                        // is not in the list are dropped.
                        for (int i = 0; i < _dt.Rows.Count; i++) {
                            for (int j = 0; j < _lstTargetSinryoDate.Count; j++) {
                                if ((string)_dt.Rows[i][0] == _lstTargetSinryoDate[j]) {
                                    ticksLabels.Add((string)_dt.Rows[i][0]);
                                    ys1.Add((long)_dt.Rows[i][1]);
                                    ys2.Add((long)_dt.Rows[i][2]);
                                    ys3.Add((long)_dt.Rows[i][3]);
                                    ys4.Add((long)_dt.Rows[i][4]);
                                    break;
                                }
                            }
                        }

                        double[] xs = Enumerable.Range(0, ticksLabels.Count).Select(i => (double)i).ToArray();
                        pltGraph.Plot.XAxis.ManualTickPositions(xs, ticksLabels.ToArray());

                        // This order is fixed: LoadUtiwakeDbData maps line index 0–3 to A–D, and
                        // the legend toggle labels indices 0–3 the same way.
                        m_lstSignalPlots = new List<ScottPlot.Plottable.ScatterPlot>();
                        m_lstSignalPlots.Add(pltGraph.Plot.AddScatter(xs, ys1.ToArray(), lineWidth: 1, markerShape: ScottPlot.MarkerShape.filledCircle, lineStyle: ScottPlot.LineStyle.Solid));
                        m_lstSignalPlots.Add(pltGraph.Plot.AddScatter(xs, ys2.ToArray(), lineWidth: 1, markerShape: ScottPlot.MarkerShape.filledCircle, lineStyle: ScottPlot.LineStyle.Solid));
                        m_lstSignalPlots.Add(pltGraph.Plot.AddScatter(xs, ys3.ToArray(), lineWidth: 1, markerShape: ScottPlot.MarkerShape.filledCircle, lineStyle: ScottPlot.LineStyle.Solid));
                        m_lstSignalPlots.Add(pltGraph.Plot.AddScatter(xs, ys4.ToArray(), lineWidth: 1, markerShape: ScottPlot.MarkerShape.filledCircle, lineStyle: ScottPlot.LineStyle.Solid));
                        if (chkShowHanrei.Checked) {
                            m_lstSignalPlots[0].Label = "A査定";
                            m_lstSignalPlots[1].Label = "B査定";
                            m_lstSignalPlots[2].Label = "C査定";
                            m_lstSignalPlots[3].Label = "D査定";
                        }

                        // マーカー追加
                        m_marker = pltGraph.Plot.AddScatter(new double[1], new double[1], lineWidth: 1, markerShape: ScottPlot.MarkerShape.filledCircle, lineStyle: ScottPlot.LineStyle.Solid);
                        m_marker.Color = Color.Red;
                        m_marker.MarkerSize = 10;
                        m_marker.MarkerShape = ScottPlot.MarkerShape.openCircle;
                        m_marker.IsVisible = false;
                        m_markerText = pltGraph.Plot.AddText("", 0, 0, Util.Pt2Px(12), Color.Black);
                        m_markerText.IsVisible = false;
                    } else {
                        pltGraph.Visible = false;
                        chkShowHanrei.Visible = false;
                        lblBlankGraph.Visible = true;
                    }

                    pltGraph.Plot.Legend(enable: true, location: Alignment.UpperLeft).FontSize = Util.Pt2Px(12);
                    pltGraph.Plot.XAxis.TickLabelStyle(fontSize: Util.Pt2Px(14), fontName: "メイリオ", rotation: 60);
                    pltGraph.Plot.YAxis.TickLabelStyle(fontSize: Util.Pt2Px(14), fontName: "メイリオ");

                    // 内訳グラフ用データ準備
                    pltSubGraph.Reset();
                    pltSubGraph.Plot.Layout(top: 30);
                    ScottPlot.Plottable.PiePlot myPie = pltSubGraph.Plot.AddPie(new double[1]);
                    myPie.ShowValues = true;

                    // 内訳グラフ描画
                    m_intPrevPtIdx = -1;
                    pltSubGraph.Refresh(false, false);
                }

                // 画面をリフレッシュする
                pltGraph.Refresh(false, false);

            } catch (Exception ex) {
                // Any drawing failure, such as an unexpected column type or a missing dictionary
                // key, is logged and reported; the plot keeps whatever was added before the
                // exception.
                string strMsg = "グラフを描画中にエラーが発生しました。\r\n" + ex.Message;
                Log.OutLog(LogType.Error, ZalnemexFunc.SubForm, strMsg, ex);
                MessageBox.Show(this, strMsg, "zalnemex", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 折れ線グラフのポイントの内訳を描画する
        /// </summary>
        private void DrawTrendUtiwakeGraph(DataTable _dt)
        {
            try {
                // The update bracket is closed in the finally block, so it is released even when
                // drawing throws. Exceptions are not caught here and reach the caller.
                Util.BeginControlUpdate(pltSubGraph);

                pltSubGraph.Reset();

                // Shows at most ten of the up to 50 rows the breakdown query returns.
                int recordCount = Math.Min(_dt.Rows.Count, 10);
                
                if (recordCount != 0) {
                    pltSubGraph.Visible = true;
                    lblBlankSubGraph.Visible = false;

                    List<double> values = new List<double>(recordCount);
                    List<string> labels = new List<string>(recordCount);
                    for (int i = 0; i < recordCount; i++) {
                        // Column 3 is the count and column 2 the naiyo text in the breakdown
                        // query's result.
                        values.Add((long)_dt.Rows[i][3]);
                        labels.Add((string)_dt.Rows[i][2]);
                    }

                    var myPie = pltSubGraph.Plot.AddPie(values.ToArray());
                    myPie.SliceFont.Size = Util.Pt2Px(12);
                    myPie.SliceFont.Color = Color.Black;
                    myPie.Label = "";
                    myPie.ShowLabels = true;
                    double _dblSum = values.Sum();
                    // Always labelled in 件, because the breakdown query counts rows regardless of
                    // the count/points setting.
                    myPie.SliceLabels = Enumerable.Range(0, values.Count).Select(i => $"{Util.TrimPieGraphString(labels[i])}\n{values[i] / _dblSum * 100.0:###.#}%({values[i]}件)").ToArray();
                    pltSubGraph.Tag = labels;   // ツールチップ最表示用
                } else {
                    // The placeholder label takes the plot's exact bounds before the plot is
                    // hidden, so it covers the same area.
                    lblBlankSubGraph.Location = pltSubGraph.Location;
                    lblBlankSubGraph.Size = pltSubGraph.Size;
                    pltSubGraph.Visible = false;
                    lblBlankSubGraph.Visible = true;
                }
                
                pltSubGraph.Plot.XAxis.TickLabelStyle(fontSize: Util.Pt2Px(18), fontName: "メイリオ");
                pltSubGraph.Plot.YAxis.TickLabelStyle(fontSize: Util.Pt2Px(18), fontName: "メイリオ");

                // 画面をリフレッシュする
                pltSubGraph.Refresh(false, false);
            } finally {
                Util.EndControlUpdate(pltSubGraph);
            }
        }

        /// <summary>
        /// トップ10推移をCSVにエクスポートする
        /// </summary>
        private void OutputCsv_TrendTop10(TextWriter _sw)
        {
            // The header row has a fixed first cell followed by the X tick labels, which are the
            // month captions chosen in DrawGraph.
            List<string> lines = new List<string>();
            lines.Add($"診療行為名称");
            foreach (ScottPlot.Ticks.Tick tick in pltGraph.Plot.XAxis.GetTicks()) {
                lines.Add(tick.Label);
            }
            for (int i = 0; i < lines.Count; i++) {
                _sw.Write($"\"{lines[i]}\"");
                if (i < lines.Count - 1) _sw.Write(",");
            }
            _sw.Write("\r\n");

            // One line per series: its label from m_lstLabels, then each Y value quoted, for
            // example "name","3","0","5".
            if (m_lstSignalPlots != null) {
                for (int i = 0; i < m_lstSignalPlots.Count; i++) {
                    _sw.Write(Util.EncloseDoubleQuotes(m_lstLabels[i]));
                    _sw.Write(",");
                    for (int j = 0; j < m_lstSignalPlots[i].Ys.Length; j++) {
                        _sw.Write(Util.EncloseDoubleQuotes(m_lstSignalPlots[i].Ys[j].ToString()));
                        if (j < m_lstSignalPlots[i].Ys.Length - 1) _sw.Write(",");
                    }
                    _sw.Write("\r\n");
                }
            }
        }

        /// <summary>
        /// 行為別推移をCSVにエクスポートする
        /// </summary>
        private void OutputCsv_KoibetuTrend(TextWriter _sw)
        {
            // This layout has no label column: the header row holds only months, and each row
            // holds only values.
            ScottPlot.Ticks.Tick[] ticks = pltGraph.Plot.XAxis.GetTicks();
            for (int i = 0; i < ticks.Length; i++) {
                _sw.Write($"\"{ticks[i].Label}\"");
                if (i < ticks.Length - 1) _sw.Write(",");
            }
            _sw.Write("\r\n");

            if (m_lstSignalPlots != null) {
                for (int i = 0; i < m_lstSignalPlots.Count; i++) {
                    for (int j = 0; j < m_lstSignalPlots[i].Ys.Length; j++) {
                        _sw.Write(Util.EncloseDoubleQuotes(m_lstSignalPlots[i].Ys[j].ToString()));
                        if (j < m_lstSignalPlots[i].Ys.Length - 1) _sw.Write(",");
                    }
                    _sw.Write("\r\n");
                }
            }
        }

        /// <summary>
        /// 診療科別行為推移をCSVにエクスポートする
        /// </summary>
        private void OutputCsv_SinryokabetuKoiTrend(TextWriter _sw)
        {
            // Same layout as the TrendTop10 export, but the labels are the master-mapped
            // department names from m_lstLabels.
            List<string> lines = new List<string>();
            lines.Add("診療科名称");
            foreach (ScottPlot.Ticks.Tick tick in pltGraph.Plot.XAxis.GetTicks()) {
                lines.Add(tick.Label);
            }
            for (int i = 0; i < lines.Count; i++) {
                _sw.Write($"\"{lines[i]}\"");
                if (i < lines.Count - 1) _sw.Write(",");
            }
            _sw.Write("\r\n");

            if (m_lstSignalPlots != null) {
                for (int i = 0; i < m_lstSignalPlots.Count; i++) {
                    _sw.Write(Util.EncloseDoubleQuotes(m_lstLabels[i]));
                    _sw.Write(",");
                    for (int j = 0; j < m_lstSignalPlots[i].Ys.Length; j++) {
                        _sw.Write(Util.EncloseDoubleQuotes(m_lstSignalPlots[i].Ys[j].ToString()));
                        if (j < m_lstSignalPlots[i].Ys.Length - 1) _sw.Write(",");
                    }
                    _sw.Write("\r\n");
                }
            }
        }

        /// <summary>
        /// 円グラフのツールチップを表示する
        /// </summary>
        /// <param name="_plt">グラフオブジェクト</param>
        /// <param name="_ptLocation">マウス座標</param>
        /// <param name="_bolProcessable">円グラフ用に使わない場合：False, 使用する:true</param>
        private void ShowPiGraphTooltip(ScottPlot.FormsPlot _plt, Point _ptLocation, bool _bolProcessable)
        {
            // With _bolProcessable false nothing happens, so line-chart views never show the pie
            // tooltip.
            try {
                if (_bolProcessable) {
                    // Converts the pointer from plot coordinates to form coordinates, because
                    // lblTooltip is a child of the form. The one-pixel offset moves it right and
                    // down.
                    Point pt = this.PointToClient(_plt.PointToScreen(_ptLocation));
                    pt.Offset(1, 1);

                    // Gives the index of the slice under the pointer, or -1 when the pointer is
                    // not over a slice.
                    int nIndex = Util.GetPieGraphValueIndex(_plt, _ptLocation);
                    if (nIndex != -1) {
                        // The pie is the first plottable because each pie view calls Reset before
                        // AddPie.
                        ScottPlot.Plottable.PiePlot myPie = (ScottPlot.Plottable.PiePlot)_plt.Plot.GetPlottables()[0];
                        if (m_bolCurrentIsKensuChecked) {
                            // Tag holds the label list stored when the pie was drawn; the value is
                            // negated in the points branch, as in the slice labels.
                            lblTooltip.Text = $"{((List<string>)_plt.Tag)[nIndex]}\n({myPie.Values[nIndex]}件)";
                        } else {
                            lblTooltip.Text = $"{((List<string>)_plt.Tag)[nIndex]}\n({-myPie.Values[nIndex]}点)";
                        }
                        
                        // Keeps the tooltip inside the client area. With client width 784, label
                        // width 271 and pt.X 600, the right edge would be 871, so pt.X becomes 784
                        // - (271 + 20) = 493.
                        if (pt.X + lblTooltip.Width > ClientRectangle.Width) {
                            pt.X = ClientRectangle.Width - (lblTooltip.Width + 20);
                        }
                        if (pt.Y + lblTooltip.Height > ClientRectangle.Height) {
                            pt.Y = ClientRectangle.Height - (lblTooltip.Height + 20);
                        }
                        // A new helper thread is started only when the computed position changes;
                        // any pending one is cancelled first.
                        if (m_ptPrevTooltipPos != pt) {
                            CancelTooltip();
                            m_threadShowTooltip = new System.Threading.Thread(Util.ShowPieGraphTooltipThread);
                            m_threadShowTooltip.Start(new object[] { this, pt, 700 });
                            // ShowPieGraphTooltip compares against this position, so a thread
                            // started for an older position shows nothing.
                            m_ptPrevTooltipPos = pt;
                        }
                    } else {
                        CancelTooltip();
                    }
                }
            } catch {
            }
        }

        /// <summary>
        /// 円グラフのツールチップを表示する
        /// </summary>
        /// <param name="_pt">フォーム上の表示位置座標</param>
        public void ShowPieGraphTooltip(Point _pt)
        {
            // The label is shown only if the requested position is still the latest one recorded
            // by ShowPiGraphTooltip.
            Action actTooltip = new Action(() => {
                try {
                    if (m_ptPrevTooltipPos == _pt) {
                        lblTooltip.Location = _pt;
                        lblTooltip.BringToFront();
                        lblTooltip.Show();
                    }
                } catch {
                }
            });
            // Controls must be touched on the UI thread, so calls from the helper thread are
            // marshalled with Invoke.
            if (this.InvokeRequired) {
                Invoke(actTooltip);
            } else {
                actTooltip();
            }
        }

        /// <summary>
        /// 円グラフのツールチップを隠す
        /// </summary>
        private void CancelTooltip()
        {
            // Hides the label and aborts any pending helper thread; all errors are ignored.
            try {
                lblTooltip.Hide();
                if (m_threadShowTooltip != null) {
                    m_threadShowTooltip.Abort();
                    m_threadShowTooltip = null;
                }
            } catch {
            }
        }

        /// <summary>
        /// コントロールのイメージ出力範囲
        /// </summary>
        private Rectangle GetImageRect()
        {
            // The capture area starts at the main plot. For the comparison layouts it widens to
            // pltSubGraph's right edge and uses pltSubGraph's height.
            if (m_type != SubFormGraphType.前年同月比較 && m_type != SubFormGraphType.前々年同月比較) {
                return new Rectangle(pltGraph.Left + 8, pltGraph.Top + 31, pltGraph.Width, pltGraph.Height);
            } else {
                return new Rectangle(pltGraph.Left + 8, pltGraph.Top + 31, pltSubGraph.Right - 9, pltSubGraph.Height);
            }
        }
        #region プロパティ

        /// <summary>
        /// グラフタイプ プロパティ
        /// </summary>
        public SubFormGraphType GraphType
        {
            // Returns the type of the last successfully loaded chart, because m_type changes only
            // after the query succeeds.
            get {
                return m_type;
            }
        }
        #endregion

        /// <summary>
        /// Releases the component container that owns the context menu.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and sets their starting state: button A checked, legend checked,
        /// minimum size 800×560. LoadDbData later changes the minimum width, plot width and reload
        /// button position.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubForm));
            this.pltGraph = new ScottPlot.FormsPlot();
            this.rboJiyuA = new System.Windows.Forms.RadioButton();
            this.rboJiyuB = new System.Windows.Forms.RadioButton();
            this.rboJiyuC = new System.Windows.Forms.RadioButton();
            this.rboJiyuD = new System.Windows.Forms.RadioButton();
            this.btnSaveImage = new System.Windows.Forms.Button();
            this.btnDownloadCsv = new System.Windows.Forms.Button();
            this.cmnCopyOrSaveMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmnCopyImage = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnSaveImageFile = new System.Windows.Forms.ToolStripMenuItem();
            this.btnReload = new System.Windows.Forms.Button();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblTooltip = new System.Windows.Forms.Label();
            this.chkShowHanrei = new System.Windows.Forms.CheckBox();
            this.lblBlankGraph = new System.Windows.Forms.Label();
            this.lblSubGraphDescription = new System.Windows.Forms.Label();
            this.lblBlankSubGraph = new System.Windows.Forms.Label();
            this.pltSubGraph = new ScottPlot.FormsPlot();
            this.cmnCopyOrSaveMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // pltGraph
            // 
            this.pltGraph.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pltGraph.BackColor = System.Drawing.SystemColors.Control;
            this.pltGraph.Location = new System.Drawing.Point(10, 124);
            this.pltGraph.Margin = new System.Windows.Forms.Padding(0);
            this.pltGraph.Name = "pltGraph";
            this.pltGraph.Size = new System.Drawing.Size(764, 388);
            this.pltGraph.TabIndex = 0;
            this.pltGraph.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pltGraph_MouseDown);
            this.pltGraph.MouseLeave += new System.EventHandler(this.pltGraph_MouseLeave);
            this.pltGraph.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pltGraph_MouseMove);
            // 
            // rboJiyuA
            // 
            this.rboJiyuA.Appearance = System.Windows.Forms.Appearance.Button;
            this.rboJiyuA.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.rboJiyuA.Checked = true;
            this.rboJiyuA.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(171, 218, 201);
            this.rboJiyuA.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rboJiyuA.Font = new System.Drawing.Font("メイリオ", 14F);
            this.rboJiyuA.Location = new System.Drawing.Point(10, 65);
            this.rboJiyuA.Name = "rboJiyuA";
            this.rboJiyuA.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.rboJiyuA.Size = new System.Drawing.Size(80, 40);
            this.rboJiyuA.TabIndex = 4;
            this.rboJiyuA.TabStop = true;
            this.rboJiyuA.Text = "A査定";
            this.rboJiyuA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rboJiyuA.UseVisualStyleBackColor = false;
            this.rboJiyuA.CheckedChanged += new System.EventHandler(this.rboJiyu_CheckedChanged);
            // 
            // rboJiyuB
            // 
            this.rboJiyuB.Appearance = System.Windows.Forms.Appearance.Button;
            this.rboJiyuB.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.rboJiyuB.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(171, 218, 201);
            this.rboJiyuB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rboJiyuB.Font = new System.Drawing.Font("メイリオ", 14F);
            this.rboJiyuB.Location = new System.Drawing.Point(92, 65);
            this.rboJiyuB.Name = "rboJiyuB";
            this.rboJiyuB.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.rboJiyuB.Size = new System.Drawing.Size(80, 40);
            this.rboJiyuB.TabIndex = 5;
            this.rboJiyuB.Text = "B査定";
            this.rboJiyuB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rboJiyuB.UseVisualStyleBackColor = false;
            this.rboJiyuB.CheckedChanged += new System.EventHandler(this.rboJiyu_CheckedChanged);
            // 
            // rboJiyuC
            // 
            this.rboJiyuC.Appearance = System.Windows.Forms.Appearance.Button;
            this.rboJiyuC.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.rboJiyuC.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(171, 218, 201);
            this.rboJiyuC.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rboJiyuC.Font = new System.Drawing.Font("メイリオ", 14F);
            this.rboJiyuC.Location = new System.Drawing.Point(174, 65);
            this.rboJiyuC.Name = "rboJiyuC";
            this.rboJiyuC.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.rboJiyuC.Size = new System.Drawing.Size(80, 40);
            this.rboJiyuC.TabIndex = 6;
            this.rboJiyuC.Text = "C査定";
            this.rboJiyuC.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rboJiyuC.UseVisualStyleBackColor = false;
            this.rboJiyuC.CheckedChanged += new System.EventHandler(this.rboJiyu_CheckedChanged);
            // 
            // rboJiyuD
            // 
            this.rboJiyuD.Appearance = System.Windows.Forms.Appearance.Button;
            this.rboJiyuD.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.rboJiyuD.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(171, 218, 201);
            this.rboJiyuD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rboJiyuD.Font = new System.Drawing.Font("メイリオ", 14F);
            this.rboJiyuD.Location = new System.Drawing.Point(256, 65);
            this.rboJiyuD.Name = "rboJiyuD";
            this.rboJiyuD.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.rboJiyuD.Size = new System.Drawing.Size(80, 40);
            this.rboJiyuD.TabIndex = 7;
            this.rboJiyuD.Text = "D査定";
            this.rboJiyuD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rboJiyuD.UseVisualStyleBackColor = false;
            this.rboJiyuD.CheckedChanged += new System.EventHandler(this.rboJiyu_CheckedChanged);
            // 
            // btnSaveImage
            // 
            this.btnSaveImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSaveImage.BackColor = System.Drawing.Color.FromArgb(171, 218, 201);
            this.btnSaveImage.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(189, 241, 223);
            this.btnSaveImage.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(181, 231, 213);
            this.btnSaveImage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSaveImage.Font = new System.Drawing.Font("メイリオ", 10F);
            this.btnSaveImage.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveImage.Image")));
            this.btnSaveImage.Location = new System.Drawing.Point(734, 67);
            this.btnSaveImage.Name = "btnSaveImage";
            this.btnSaveImage.Size = new System.Drawing.Size(40, 40);
            this.btnSaveImage.TabIndex = 10;
            this.btnSaveImage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSaveImage.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSaveImage.UseVisualStyleBackColor = false;
            this.btnSaveImage.Click += new System.EventHandler(this.btnSaveImage_Click);
            // 
            // btnDownloadCsv
            // 
            this.btnDownloadCsv.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDownloadCsv.BackColor = System.Drawing.Color.FromArgb(171, 218, 201);
            this.btnDownloadCsv.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(189, 241, 223);
            this.btnDownloadCsv.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(181, 231, 213);
            this.btnDownloadCsv.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDownloadCsv.Font = new System.Drawing.Font("メイリオ", 10F);
            this.btnDownloadCsv.Image = ((System.Drawing.Image)(resources.GetObject("btnDownloadCsv.Image")));
            this.btnDownloadCsv.Location = new System.Drawing.Point(692, 67);
            this.btnDownloadCsv.Margin = new System.Windows.Forms.Padding(8, 10, 8, 10);
            this.btnDownloadCsv.Name = "btnDownloadCsv";
            this.btnDownloadCsv.Size = new System.Drawing.Size(40, 40);
            this.btnDownloadCsv.TabIndex = 9;
            this.btnDownloadCsv.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDownloadCsv.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDownloadCsv.UseVisualStyleBackColor = false;
            this.btnDownloadCsv.Click += new System.EventHandler(this.btnDownloadCsv_Click);
            // 
            // cmnCopyOrSaveMenu
            // 
            this.cmnCopyOrSaveMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmnCopyImage,
            this.cmnSaveImageFile});
            this.cmnCopyOrSaveMenu.Name = "contextMenuStrip1";
            this.cmnCopyOrSaveMenu.Size = new System.Drawing.Size(169, 48);
            // 
            // cmnCopyImage
            // 
            this.cmnCopyImage.Name = "cmnCopyImage";
            this.cmnCopyImage.Size = new System.Drawing.Size(168, 22);
            this.cmnCopyImage.Text = "クリップボードにコピー";
            this.cmnCopyImage.Click += new System.EventHandler(this.cmnCopyImage_Click);
            // 
            // cmnSaveImageFile
            // 
            this.cmnSaveImageFile.Name = "cmnSaveImageFile";
            this.cmnSaveImageFile.Size = new System.Drawing.Size(168, 22);
            this.cmnSaveImageFile.Text = "ファイルに保存";
            this.cmnSaveImageFile.Click += new System.EventHandler(this.cmnSaveImageFile_Click);
            // 
            // btnReload
            // 
            this.btnReload.Font = new System.Drawing.Font("メイリオ", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnReload.Location = new System.Drawing.Point(345, 65);
            this.btnReload.Name = "btnReload";
            this.btnReload.Size = new System.Drawing.Size(51, 40);
            this.btnReload.TabIndex = 8;
            this.btnReload.Text = "再読込";
            this.btnReload.UseVisualStyleBackColor = true;
            this.btnReload.Click += new System.EventHandler(this.btnReload_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.AutoEllipsis = true;
            this.lblTitle.Font = new System.Drawing.Font("メイリオ", 14F);
            this.lblTitle.Location = new System.Drawing.Point(10, 13);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(764, 35);
            this.lblTitle.TabIndex = 3;
            this.lblTitle.Text = "XXXの診療科別内訳";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTooltip
            // 
            this.lblTooltip.AutoSize = true;
            this.lblTooltip.BackColor = System.Drawing.Color.White;
            this.lblTooltip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTooltip.Font = new System.Drawing.Font("メイリオ", 14F);
            this.lblTooltip.Location = new System.Drawing.Point(504, 472);
            this.lblTooltip.Name = "lblTooltip";
            this.lblTooltip.Padding = new System.Windows.Forms.Padding(5);
            this.lblTooltip.Size = new System.Drawing.Size(271, 40);
            this.lblTooltip.TabIndex = 2;
            this.lblTooltip.Text = "円グラフ上のツールチップ用";
            this.lblTooltip.Visible = false;
            // 
            // chkShowHanrei
            // 
            this.chkShowHanrei.AutoSize = true;
            this.chkShowHanrei.BackColor = System.Drawing.Color.White;
            this.chkShowHanrei.Checked = true;
            this.chkShowHanrei.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowHanrei.Font = new System.Drawing.Font("メイリオ", 10F);
            this.chkShowHanrei.Location = new System.Drawing.Point(20, 126);
            this.chkShowHanrei.Name = "chkShowHanrei";
            this.chkShowHanrei.Size = new System.Drawing.Size(57, 25);
            this.chkShowHanrei.TabIndex = 1;
            this.chkShowHanrei.Text = "凡例";
            this.chkShowHanrei.UseVisualStyleBackColor = false;
            this.chkShowHanrei.CheckedChanged += new System.EventHandler(this.chkShowHanrei_CheckedChanged);
            // 
            // lblBlankGraph
            // 
            this.lblBlankGraph.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBlankGraph.BackColor = System.Drawing.Color.White;
            this.lblBlankGraph.Font = new System.Drawing.Font("メイリオ", 16F);
            this.lblBlankGraph.Location = new System.Drawing.Point(10, 124);
            this.lblBlankGraph.Name = "lblBlankGraph";
            this.lblBlankGraph.Size = new System.Drawing.Size(764, 388);
            this.lblBlankGraph.TabIndex = 12;
            this.lblBlankGraph.Text = "データがありません";
            this.lblBlankGraph.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSubGraphDescription
            // 
            this.lblSubGraphDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSubGraphDescription.AutoSize = true;
            this.lblSubGraphDescription.BackColor = System.Drawing.Color.White;
            this.lblSubGraphDescription.Font = new System.Drawing.Font("メイリオ", 12F);
            this.lblSubGraphDescription.Location = new System.Drawing.Point(272, 139);
            this.lblSubGraphDescription.Name = "lblSubGraphDescription";
            this.lblSubGraphDescription.Size = new System.Drawing.Size(122, 24);
            this.lblSubGraphDescription.TabIndex = 16;
            this.lblSubGraphDescription.Text = "○査定○月内訳";
            // 
            // lblBlankSubGraph
            // 
            this.lblBlankSubGraph.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBlankSubGraph.BackColor = System.Drawing.Color.White;
            this.lblBlankSubGraph.Font = new System.Drawing.Font("メイリオ", 16F);
            this.lblBlankSubGraph.Location = new System.Drawing.Point(321, 199);
            this.lblBlankSubGraph.Name = "lblBlankSubGraph";
            this.lblBlankSubGraph.Size = new System.Drawing.Size(220, 30);
            this.lblBlankSubGraph.TabIndex = 18;
            this.lblBlankSubGraph.Text = "データがありません";
            this.lblBlankSubGraph.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pltSubGraph
            // 
            this.pltSubGraph.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pltSubGraph.BackColor = System.Drawing.SystemColors.Control;
            this.pltSubGraph.Location = new System.Drawing.Point(231, 124);
            this.pltSubGraph.Margin = new System.Windows.Forms.Padding(0);
            this.pltSubGraph.Name = "pltSubGraph";
            this.pltSubGraph.Size = new System.Drawing.Size(543, 388);
            this.pltSubGraph.TabIndex = 15;
            this.pltSubGraph.MouseLeave += new System.EventHandler(this.pltSubGraph_MouseLeave);
            this.pltSubGraph.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pltSubGraph_MouseMove);
            // 
            // SubForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 521);
            this.Controls.Add(this.lblSubGraphDescription);
            this.Controls.Add(this.lblBlankSubGraph);
            this.Controls.Add(this.pltSubGraph);
            this.Controls.Add(this.chkShowHanrei);
            this.Controls.Add(this.lblTooltip);
            this.Controls.Add(this.btnReload);
            this.Controls.Add(this.btnSaveImage);
            this.Controls.Add(this.btnDownloadCsv);
            this.Controls.Add(this.rboJiyuA);
            this.Controls.Add(this.rboJiyuB);
            this.Controls.Add(this.rboJiyuC);
            this.Controls.Add(this.rboJiyuD);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.pltGraph);
            this.Controls.Add(this.lblBlankGraph);
            this.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MinimumSize = new System.Drawing.Size(800, 560);
            this.Name = "SubForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "診療科別内訳";
            this.Load += new System.EventHandler(this.SubForm_Load);
            this.cmnCopyOrSaveMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 画面グラフタイトル
        /// </summary>
        private string m_strCurrentTitle { get; set; }

        /// <summary>
        /// 現在のグラフタイプ
        /// </summary>
        private SubFormGraphType m_type { get; set; }

        /// <summary>
        /// 現在表示しているグラフのSQL
        /// </summary>
        private string m_strCurrentSql { get; set; }

        /// <summary>
        /// 現在表示しているグラフのSQLパラメータ
        /// </summary>
        private Dictionary<string, object> m_dicCurrent { get; set; }

        /// <summary>
        /// 現在表示しているグラフが件数集計であるか。trueは件数、falseは点数。
        /// </summary>
        private bool m_bolCurrentIsKensuChecked { get; set; }

        /// <summary>
        /// グラフ再読込イベント
        /// </summary>
        private Action<string> m_actReload { get; set; }

        /// <summary>
        /// フォーム初期化中は切り替えイベントなどを起こさないように抑止するフラグ
        /// </summary>
        private bool m_bolIsUpdating;

        /// <summary>
        /// カーソルを合わせた時のマーカー
        /// </summary>
        ScottPlot.Plottable.ScatterPlot m_marker = null;

        /// <summary>
        /// カーソルを合わせた時のマーカー上のテキスト
        /// </summary>
        ScottPlot.Plottable.Text m_markerText = null;

        /// <summary>
        /// グラフのLineのリスト
        /// </summary>
        List<ScottPlot.Plottable.ScatterPlot> m_lstSignalPlots = new List<ScottPlot.Plottable.ScatterPlot>();

        /// <summary>
        /// Lineに対応するラベルのリスト
        /// </summary>
        List<string> m_lstLabels = null;

        /// <summary>
        /// 直前のLineインデックス
        /// </summary>
        private int m_intPrevLineIdx = -1;

        /// <summary>
        /// 直前のPointインデックス
        /// </summary>
        private int m_intPrevPtIdx = -1;

        /// <summary>
        /// クリックしたLineインデックス
        /// </summary>
        private int m_intClickLineIdx = -1;

        /// <summary>
        /// クリックしたPointインデックス
        /// </summary>
        private int m_intClickPtIdx = -1;

        /// <summary>
        /// 項目に対応する色を取得するデリゲート
        /// </summary>
        private Func<string, Color?> getColor;

        /// <summary>
        /// 直前のツールチップ表示位置
        /// </summary>
        private Point m_ptPrevTooltipPos = Point.Empty;

        /// <summary>
        /// ツールチップ表示用スレッド
        /// </summary>
        private System.Threading.Thread m_threadShowTooltip = null;

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The main chart. It shows the pie, trend lines or comparison lines depending on the graph
        /// type.
        /// </summary>
        private ScottPlot.FormsPlot pltGraph;
        private System.Windows.Forms.RadioButton rboJiyuA;
        private System.Windows.Forms.RadioButton rboJiyuB;
        private System.Windows.Forms.RadioButton rboJiyuC;
        private System.Windows.Forms.RadioButton rboJiyuD;
        private System.Windows.Forms.Button btnSaveImage;
        private System.Windows.Forms.Button btnDownloadCsv;
        private System.Windows.Forms.ContextMenuStrip cmnCopyOrSaveMenu;
        private System.Windows.Forms.ToolStripMenuItem cmnCopyImage;
        private System.Windows.Forms.ToolStripMenuItem cmnSaveImageFile;
        private System.Windows.Forms.Button btnReload;
        private System.Windows.Forms.Label lblTitle;
        /// <summary>
        /// One tooltip label shared by both plots, positioned in form coordinates.
        /// </summary>
        private System.Windows.Forms.Label lblTooltip;
        private System.Windows.Forms.CheckBox chkShowHanrei;
        /// <summary>
        /// Has the same designer bounds as pltGraph and is shown in its place when there is nothing
        /// to plot.
        /// </summary>
        private System.Windows.Forms.Label lblBlankGraph;
        private System.Windows.Forms.Label lblSubGraphDescription;
        private System.Windows.Forms.Label lblBlankSubGraph;
        /// <summary>
        /// Shown only for the comparison types; it displays the breakdown pie for the clicked
        /// point.
        /// </summary>
        private ScottPlot.FormsPlot pltSubGraph;
    }
}
