/*
 * Contract letting import code reach a form's grids, toggle its controls and log text.
 */
using System;
using System.Windows.Forms;

namespace ScoreContactReport;

public interface IImportForm {
    DataGridView GetDataGridView();
    DataGridView GetImportFilesDataGridView();
    void EnableControls(Boolean _bolEnable);
    void ImportLog(string _str);
}
