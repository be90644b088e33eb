/*
 * Extension methods that walk an exception and its InnerException chain, outermost first, to
 * gather diagnostic data. CollectData returns the Data entries of every level as key/value pairs,
 * and adds the file name and row number first for each ImportFileException. GetDetailString turns
 * each level's Data, type name, message and stack trace into one text block, which Log.OutLog
 * writes as the detail column.
 */
using System;
using System.Collections.Generic;

namespace ScoreContactReport
{
    public static class ExceptionExt
    {
        public static List<System.Collections.DictionaryEntry> CollectData(this Exception _err)
        {
            Exception errWk = _err;
            List<System.Collections.DictionaryEntry> lstData = new List<System.Collections.DictionaryEntry>();

            while (errWk != null) {
                // The type check is exact, so a subclass of ImportFileException would not get its
                // file name and row entries.
                if (errWk.GetType() == typeof(ImportFileException)) {
                    lstData.Add(new System.Collections.DictionaryEntry("ファイル名", ((ImportFileException)errWk).FileName));
                    lstData.Add(new System.Collections.DictionaryEntry("行番号", ((ImportFileException)errWk).RowNo));
                }

                foreach (System.Collections.DictionaryEntry de in errWk.Data) {
                    lstData.Add(de);
                }
                errWk = errWk.InnerException;

            }
            return lstData;
        }
        /// <summary>
        /// 例外情報から詳細文字列を取得します
        /// </summary>
        /// <param name="_err"></param>
        /// <returns></returns>
        public static string GetDetailString(this Exception _err)
        {
            Exception errWk = _err;
            string strInfo = "";
            while (errWk != null) {
                // Each level starts with a [Data] header, and every level after the first is set
                // off by a blank line.
                strInfo += (strInfo != "" ? "\r\n\r\n[Data]\r\n" : "[Data]\r\n");
                foreach (System.Collections.DictionaryEntry de in errWk.Data) {
                    // A null value is written as empty brackets.
                    strInfo += string.Format("{0}: [{1}]\r\n", de.Key.ToString(), de.Value);
                }
                strInfo += string.Format("\r\n[Information]\r\n{0}: {1}\r\n{2}", errWk.GetType().FullName, errWk.Message, errWk.StackTrace);
                errWk = errWk.InnerException;
            }
            return strInfo;

        }
    }
}
