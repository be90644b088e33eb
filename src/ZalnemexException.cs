/*
 * Exception types for the tool. The base class lets callers attach key/value details fluently and
 * format them as lines. A subclass also carries an import file name and row number, which
 * ExceptionExt.CollectData reads when walking a chain. A separate data-less exception marks a
 * cancelled import.
 */
using System;

namespace ScoreContactReport
{
    /// <summary>
    /// Myus上で使用する例外クラス。
    /// </summary>
    public class ZalnemexException : Exception
    {
        public ZalnemexException(string message, Exception innerException = null) : base(message, innerException)
        {

        }
        /// <summary>
        /// Returns this so calls can be chained, e.g. new ZalnemexException(msg).AddData("a",
        /// 1).AddData("b", 2); adding a key that is already present throws.
        /// </summary>
        public ZalnemexException AddData(object key, object value)
        {
            Data.Add(key, value);
            return this;    // クラス変更を減らすために自分をそのまま返す
        }

        public virtual string GetDataString()
        {
            return GetDataString(Data);
        }

        /// <summary>
        /// Entries become "key: value" lines joined by CRLF, with none after the last; an empty
        /// dictionary yields an empty string.
        /// </summary>
        protected string GetDataString(System.Collections.IDictionary _dic)
        {
            string strInfo = "";
            foreach (System.Collections.DictionaryEntry de in _dic) {
                if (strInfo != "") {
                    strInfo += "\r\n";
                }
                strInfo += string.Format("{0:}: {1}", de.Key.ToString(), de.Value);
            }
            return strInfo;
        }
    }

    /// <summary>
    /// ファイル取込時にファイル情報を保持したい例外
    /// </summary>
    public class ImportFileException : ZalnemexException
    {
        public ImportFileException(string _strFileName, int _intRowNo, string message, Exception innerException = null)
             : base(message, innerException)
        {
            FileName = _strFileName;
            RowNo = _intRowNo;
        }

        /// <summary>
        /// data情報を文字列化する。基底クラスを呼び出すので戻り値もまとめて返してくれる
        /// </summary>
        /// <returns></returns>
        public override string GetDataString()
        {
            // The file name and row lines each end in CRLF, so the base entries follow directly;
            // with no Data the result ends in that CRLF.
            return string.Format("ファイル名: {0}\r\n行番号: {1}\r\n", FileName, RowNo) + base.GetDataString();
        }
        public string FileName { get; private set; }

        public int RowNo { get; private set; }

    }

    /// <summary>
    /// Importをキャンセルしたときに使用する例外。
    /// 情報を持たない機能として利用する
    /// </summary>
    public class CancelImportException : Exception
    {
        public CancelImportException()
        {

        }
    }
}
