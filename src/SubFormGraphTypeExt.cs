/*
 * Maps each SubFormGraphType value to its display label through one extension method. The
 * dictionary is rebuilt on every call, and a value missing from it makes the indexer throw
 * KeyNotFoundException. Most labels match the enum names, but 上位10件トレンド maps to 上位10件のトレンド.
 */
using System.Collections.Generic;

namespace ScoreContactReport
{
    public static class SubFormGraphTypeExt
    {
        public static string GetName(this SubFormGraphType _type)
        {
            var dic = new Dictionary<SubFormGraphType, string>()
            {
                {SubFormGraphType.なし, "なし" },
                {SubFormGraphType.診療科内訳, "診療科内訳" },
                {SubFormGraphType.上位10件トレンド, "上位10件のトレンド" },
                {SubFormGraphType.行為別トレンドグラフ, "行為別トレンドグラフ" },
                {SubFormGraphType.診療科別行為トレンドグラフ, "診療科別行為トレンドグラフ" },
                {SubFormGraphType.前年同月比較, "前年同月比較" },
                {SubFormGraphType.前々年同月比較, "前々年同月比較" },
            };
            return dic[_type];
        }
    }
}
