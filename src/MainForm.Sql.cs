/*
 * Builds the SQL text and its named parameters for the form's report views, choosing among them
 * from the state of its radio buttons and combo boxes. CreateSelectSql picks one of six query
 * shapes: count or point totals per 診療区分, count or point rankings per item, a detail list, or a
 * monthly trend. It splices in the WHERE fragments from GetSqlConditions. Each fragment names a
 * parameter such as $jiyu, and CreateSqlParams fills those names from the same controls through
 * the same branches, so the two methods must change together. CreateSelectSql always asks for the
 * date fragment, so its queries need CreateSqlParams(true), the default.
 */
using ScottPlot;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;
using ScottPlot.WinForms;

namespace ScoreContactReport {
	public partial class MainForm : Form, IPieGraphTooltip {

		// 集計SQL
		private string CreateSelectSql(
			DateTime? _dtFrom = null,
			DateTime? _dtTo = null
		) {
			// The fragments are computed once and spliced into every branch. The ranking queries
			// insert them twice, once in each half of their UNION, so the same parameter names
			// appear twice in that text.
			List<string> lstConditions = GetSqlConditions();

			// 集計 and ランキング each need rboKensu, which gives row counts, or rboTensu, which gives
			// sums of zogen_tensu. If no matching button is checked, control falls through to the
			// exception at the end.
			if (this.rboSyukei.Checked) {
				// Counts rows per 診療区分 and per jiyu letter A to D. sinryo_kubun is kasyo1 cast to
				// an integer and cut to its tens, so '23' gives 23 / 10 * 10 = 20, and values
				// below 10 give 0, which the WHERE drops. CASE yields 1 on a match and NULL
				// otherwise, so SUM counts matches, and COALESCE turns an all-NULL sum into 0.
				if (rboKensu.Checked) {
					#region SQL文
					// The UNIONed zero rows give each 診療区分 from 10 to 90 a row, so the outer GROUP
					// BY returns them even when the filters match nothing. Adding zeros leaves
					// real totals unchanged, and UNION dropping a duplicate all-zero row changes
					// no sum either.
					return
$@"
SELECT
  sinryo_kubun,
  SUM(jiyu_a) AS jiyu_a,
  SUM(jiyu_b) AS jiyu_b,
  SUM(jiyu_c) AS jiyu_c,
  SUM(jiyu_d) AS jiyu_d,
  SUM(jiyu_a + jiyu_b + jiyu_c + jiyu_d) AS total
FROM (
  SELECT
    ss.sinryo_kubun, -- 診療区分
    COALESCE(SUM(CASE WHEN sns.jiyu = 'A' THEN 1 END), 0) AS jiyu_a,
    COALESCE(SUM(CASE WHEN sns.jiyu = 'B' THEN 1 END), 0) AS jiyu_b,
    COALESCE(SUM(CASE WHEN sns.jiyu = 'C' THEN 1 END), 0) AS jiyu_c,
    COALESCE(SUM(CASE WHEN sns.jiyu = 'D' THEN 1 END), 0) AS jiyu_d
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
    {((lstConditions.Count == 0) ? "" : " AND " + string.Join(" AND ", lstConditions))}
  GROUP BY
    ss.sinryo_kubun -- 診療区分
  UNION 
  SELECT 10 AS sinryo_kubun, 0 AS jiyu_a, 0 AS jiyu_b, 0 AS jiyu_c, 0 AS jiyu_d
  UNION 
  SELECT 20 AS sinryo_kubun, 0 AS jiyu_a, 0 AS jiyu_b, 0 AS jiyu_c, 0 AS jiyu_d
  UNION 
  SELECT 30 AS sinryo_kubun, 0 AS jiyu_a, 0 AS jiyu_b, 0 AS jiyu_c, 0 AS jiyu_d
  UNION 
  SELECT 40 AS sinryo_kubun, 0 AS jiyu_a, 0 AS jiyu_b, 0 AS jiyu_c, 0 AS jiyu_d
  UNION 
  SELECT 50 AS sinryo_kubun, 0 AS jiyu_a, 0 AS jiyu_b, 0 AS jiyu_c, 0 AS jiyu_d
  UNION 
  SELECT 60 AS sinryo_kubun, 0 AS jiyu_a, 0 AS jiyu_b, 0 AS jiyu_c, 0 AS jiyu_d
  UNION 
  SELECT 70 AS sinryo_kubun, 0 AS jiyu_a, 0 AS jiyu_b, 0 AS jiyu_c, 0 AS jiyu_d
  UNION 
  SELECT 80 AS sinryo_kubun, 0 AS jiyu_a, 0 AS jiyu_b, 0 AS jiyu_c, 0 AS jiyu_d
  UNION 
  SELECT 90 AS sinryo_kubun, 0 AS jiyu_a, 0 AS jiyu_b, 0 AS jiyu_c, 0 AS jiyu_d
) tbl
GROUP BY
  sinryo_kubun
";
					#endregion SQL文
				}
				// Same shape as the count query, but each CASE yields sns.zogen_tensu instead of
				// 1, so the columns are point sums per jiyu. Unlike the count query, rows with an
				// empty naiyo or jiyu are not excluded here; a row with an empty jiyu still
				// matches no CASE and adds nothing.
				if (rboTensu.Checked) {
					#region SQL文
					return
$@"
SELECT
  sinryo_kubun,
  SUM(jiyu_a) AS jiyu_a,
  SUM(jiyu_b) AS jiyu_b,
  SUM(jiyu_c) AS jiyu_c,
  SUM(jiyu_d) AS jiyu_d,
  SUM(jiyu_a + jiyu_b + jiyu_c + jiyu_d) AS total
FROM (
  SELECT
    ss.sinryo_kubun, -- 診療区分
    COALESCE(SUM(CASE WHEN sns.jiyu = 'A' THEN sns.zogen_tensu END), 0) AS jiyu_a,
    COALESCE(SUM(CASE WHEN sns.jiyu = 'B' THEN sns.zogen_tensu END), 0) AS jiyu_b,
    COALESCE(SUM(CASE WHEN sns.jiyu = 'C' THEN sns.zogen_tensu END), 0) AS jiyu_c,
    COALESCE(SUM(CASE WHEN sns.jiyu = 'D' THEN sns.zogen_tensu END), 0) AS jiyu_d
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
    AND sns.naiyo NOT LIKE '%逓減%'
    AND sns.hosei_naiyo NOT LIKE '%逓減%'
    {((lstConditions.Count == 0) ? "" : " AND " + string.Join(" AND ", lstConditions))}
  GROUP BY
    ss.sinryo_kubun -- 診療区分
  UNION 
  SELECT 10 AS sinryo_kubun, 0 AS jiyu_a, 0 AS jiyu_b, 0 AS jiyu_c, 0 AS jiyu_d
  UNION 
  SELECT 20 AS sinryo_kubun, 0 AS jiyu_a, 0 AS jiyu_b, 0 AS jiyu_c, 0 AS jiyu_d
  UNION 
  SELECT 30 AS sinryo_kubun, 0 AS jiyu_a, 0 AS jiyu_b, 0 AS jiyu_c, 0 AS jiyu_d
  UNION 
  SELECT 40 AS sinryo_kubun, 0 AS jiyu_a, 0 AS jiyu_b, 0 AS jiyu_c, 0 AS jiyu_d
  UNION 
  SELECT 50 AS sinryo_kubun, 0 AS jiyu_a, 0 AS jiyu_b, 0 AS jiyu_c, 0 AS jiyu_d
  UNION 
  SELECT 60 AS sinryo_kubun, 0 AS jiyu_a, 0 AS jiyu_b, 0 AS jiyu_c, 0 AS jiyu_d
  UNION 
  SELECT 70 AS sinryo_kubun, 0 AS jiyu_a, 0 AS jiyu_b, 0 AS jiyu_c, 0 AS jiyu_d
  UNION 
  SELECT 80 AS sinryo_kubun, 0 AS jiyu_a, 0 AS jiyu_b, 0 AS jiyu_c, 0 AS jiyu_d
  UNION 
  SELECT 90 AS sinryo_kubun, 0 AS jiyu_a, 0 AS jiyu_b, 0 AS jiyu_c, 0 AS jiyu_d
) tbl
GROUP BY
  sinryo_kubun
";
					#endregion SQL文
				}
			} else if (this.rboRanking.Checked) {
				// Ranks each (診療区分, naiyo) pair by row count. The inner UNION has two halves over
				// the same joins. The first counts rows with a non-empty naiyo and jiyu and
				// carries 0 points. The second sums zogen_tensu without those two filters and
				// carries a count of 0. The middle GROUP BY adds the halves, so each pair gets
				// both kensu and zogen_tensu, and a pair found only by the second half ends with
				// kensu 0.
				if (rboKensu.Checked) {
					#region SQL文
					// ROW_NUMBER gives tied rows distinct consecutive ranks, in no fixed order
					// among the ties. The outer ORDER BY repeats the window order, so rows come
					// back in rank order.
					return
$@"
SELECT
  ROW_NUMBER() OVER(ORDER BY {"kensu DESC"}) AS ranking,
  sinryo_kubun,
  naiyo,
  kensu,
  zogen_tensu
FROM (
  SELECT
    sinryo_kubun,
    naiyo,
    SUM(kensu) AS kensu,
    SUM(zogen_tensu) AS zogen_tensu
  FROM (
    SELECT
      ss.sinryo_kubun,
      sns.naiyo,
      COALESCE(COUNT(1), 0) AS kensu,
      0 AS zogen_tensu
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
      {((lstConditions.Count == 0) ? "" : " AND " + string.Join(" AND ", lstConditions))}
    GROUP BY
      ss.sinryo_kubun,
      sns.naiyo
  
    UNION
  
    SELECT
      ss.sinryo_kubun,
      sns.naiyo,
      0 AS kensu,
      COALESCE(SUM(sns.zogen_tensu), 0) AS zogen_tensu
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
      AND sns.naiyo NOT LIKE '%逓減%'
      AND sns.hosei_naiyo NOT LIKE '%逓減%'
      {((lstConditions.Count == 0) ? "" : " AND " + string.Join(" AND ", lstConditions))}
    GROUP BY
      ss.sinryo_kubun,
      sns.naiyo
  ) tbl
  GROUP BY
    sinryo_kubun,
    naiyo
  ) tbl
ORDER BY
  {"kensu DESC"}
";
					#endregion SQL文
				}
				// Same query as the count ranking, but ordered by zogen_tensu ascending, so the
				// lowest sum gets rank 1; sums of -120, -30 and 0 rank 1, 2 and 3.
				if (rboTensu.Checked) {
					#region SQL文
					return
$@"
SELECT
  ROW_NUMBER() OVER(ORDER BY {"zogen_tensu ASC"}) AS ranking,
  sinryo_kubun,
  naiyo,
  kensu,
  zogen_tensu
FROM (
  SELECT
    sinryo_kubun,
    naiyo,
    SUM(kensu) AS kensu,
    SUM(zogen_tensu) AS zogen_tensu
  FROM (
    SELECT
      ss.sinryo_kubun,
      sns.naiyo,
      COALESCE(COUNT(1), 0) AS kensu,
      0 AS zogen_tensu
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
      {((lstConditions.Count == 0) ? "" : " AND " + string.Join(" AND ", lstConditions))}
    GROUP BY
      ss.sinryo_kubun,
      sns.naiyo
  
    UNION
  
    SELECT
      ss.sinryo_kubun,
      sns.naiyo,
      0 AS kensu,
      COALESCE(SUM(sns.zogen_tensu), 0) AS zogen_tensu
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
      AND sns.naiyo NOT LIKE '%逓減%'
      AND sns.hosei_naiyo NOT LIKE '%逓減%'
      {((lstConditions.Count == 0) ? "" : " AND " + string.Join(" AND ", lstConditions))}
    GROUP BY
      ss.sinryo_kubun,
      sns.naiyo
  ) tbl
  GROUP BY
    sinryo_kubun,
    naiyo
  ) tbl
ORDER BY
  {"zogen_tensu ASC"}
";
					#endregion SQL文
				}
			} else {
				// This query has no fixed filters, so the conditions are joined with a leading
				// WHERE instead of AND, and with no conditions there is no WHERE at all. It joins
				// sinryo_sikibetu directly, so it has kasyo1 but no sinryo_kubun, and
				// GetSqlConditions adds no sinryo_kubun fragment in this mode.
				if (this.rboSateiJiyuIchiran.Checked) {
					#region SQL文
					// DENSE_RANK numbers groups of rows that share import file, renrakujo, meisai
					// and patient ids: the first group gets 1 and the next distinct group 2, with
					// no gaps. The LEFT OUTER JOIN keeps rows without a jiyu_syosai row, whose
					// naiyo becomes '' through COALESCE. Ordering on every id keeps each group's
					// rows together.
					return
$@"
SELECT
  DENSE_RANK() OVER(ORDER BY if.id, zr.id, zm.id, k.id) AS rank,
  if.target_sinryo_date AS sinryo_date,
  zm.id AS zogenten_meisai_id,
  if.file_type,
  zr.sinryoka_name,
  k.name,
  k.karte_no,
  zm.recept_no,
  zm.hokenja_no,
  zm.kouhi_futanja_no1,
  zm.kouhi_futanja_no2,
  zm.kouhi_futanja_no3,
  zm.kouhi_futanja_no4,
  ss.kasyo1, -- 診療区分
  sns.jiyu,
  COALESCE(sns.zogen_tensu, 0) AS zogen_tensu,
  sns.tenken_flag,
  sns.naiyo AS satei_koumoku,
  sns.suryo AS sateimae_suryo,
  sns.hosei_suryo AS hosei_suryo,
  sns.tani,
  COALESCE(js.naiyo, '') AS naiyo,
  '' AS bunseki,
  '一次' AS itiji_niji,
  zm.kubun
FROM
  import_file if
    INNER JOIN zogenten_renrakujo zr ON if.id = zr.import_file_id
    INNER JOIN zogenten_meisai zm ON zr.id = zm.zogenten_renrakujo_id
    INNER JOIN kanja k ON zm.kanja_id = k.id
    INNER JOIN sinryo_sikibetu ss ON zm.id = ss.zogenten_meisai_id
    INNER JOIN sinryo_sikibetu_link ssl ON ss.id = ssl.sinryo_sikibetu_id
    INNER JOIN seikyu_naiyo_syosai sns ON ssl.id = sns.sinryo_sikibetu_link_id
    LEFT OUTER JOIN jiyu_syosai js ON sns.id = js.seikyu_naiyo_syosai_id
  {((lstConditions.Count == 0) ? "" : " WHERE " + string.Join(" AND ", lstConditions))}
ORDER BY
  if.id ASC,
  zr.id ASC,
  zm.id ASC,
  k.id ASC,
  ss.id ASC,
  ssl.id ASC,
  sns.id ASC,
  js.id ASC
";
					#endregion SQL文
				}

				// Monthly trend of counts per jiyu, grouped on if.target_sinryo_date. Zero filler
				// rows are built here in C# for each month of a fixed window inside the selected
				// range, so months without data still appear.
				if (this.rboTrend.Checked) {
					// The window is anchored on the previous month. Adding -35 + i months to it
					// gives 36 months before the current month at i = 0 and the previous month
					// itself at i = 35.
					DateTime from = DateTime.Now.Date.AddMonths(-1);
					string lst = "";
					// Missing bounds are read from the date combo boxes, and DateTime.Parse throws
					// a FormatException if their text is not a date.
					if (_dtFrom == null) {
						_dtFrom = DateTime.Parse(cmbSinryoDateFrom.Text);
					}
					if (_dtTo == null) {
						_dtTo = DateTime.Parse(cmbSinryoDateTo.Text);
					}
					// Defs.INT_PERIOD_RANGE sets how many months from the window start are tried;
					// only months inside [_dtFrom, _dtTo] get a filler row.
					for (int i = 0; i < Defs.INT_PERIOD_RANGE; i++) {
						var next = from.AddMonths(-35 + i);
						// Months compare by their 1st, so a _dtFrom on the 1st includes that month
						// and a _dtFrom on the 15th excludes it.
						next = new DateTime(next.Year, next.Month, 1);
						if (_dtFrom <= next && next <= _dtTo) {
							// A filler row merges with the real row of its month in the outer
							// GROUP BY only if this label equals the text stored in
							// if.target_sinryo_date; different text forms a separate group.
							string str = next.ToString("yyyy/MM");
							// Each line starts with UNION, and {lst} sits right after the inner
							// GROUP BY, so the rows extend the inner query. An empty lst leaves it
							// unchanged.
							lst += $"  UNION SELECT '{str}' AS target_sinryo_date, 0 AS jiyu_a, 0 AS jiyu_b, 0 AS jiyu_c, 0 AS jiyu_d\n";
						}
					}
					#region SQL文
					// The outer query sums real and filler rows per month and sorts the date text
					// ascending, which is chronological when all labels share the same zero-padded
					// year/month form.
					return
$@"
SELECT
  target_sinryo_date,
  SUM(jiyu_a) AS jiyu_a,
  SUM(jiyu_b) AS jiyu_b,
  SUM(jiyu_c) AS jiyu_c,
  SUM(jiyu_d) AS jiyu_d,
  SUM(jiyu_a + jiyu_b + jiyu_c + jiyu_d) AS total
FROM (
  SELECT
    if.target_sinryo_date,
    COALESCE(SUM(CASE WHEN sns.jiyu = 'A' THEN 1 END), 0) AS jiyu_a,
    COALESCE(SUM(CASE WHEN sns.jiyu = 'B' THEN 1 END), 0) AS jiyu_b,
    COALESCE(SUM(CASE WHEN sns.jiyu = 'C' THEN 1 END), 0) AS jiyu_c,
    COALESCE(SUM(CASE WHEN sns.jiyu = 'D' THEN 1 END), 0) AS jiyu_d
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
    {((lstConditions.Count == 0) ? "" : " AND " + string.Join(" AND ", lstConditions))}
  GROUP BY
    if.target_sinryo_date
    {lst}
) tbl
GROUP BY
  target_sinryo_date
ORDER BY
  target_sinryo_date ASC
";
					#endregion SQL文
				}
			}
			// Reached when none of the checked buttons leads to a query, for example a 集計 or ランキング
			// mode with neither rboKensu nor rboTensu checked.
			throw new ZalnemexException("表示条件が選択されていません。", null);
		}

		// WHERE句の条件を作成
		public List<string> GetSqlConditions(bool _bolIncludeSinryoDate = true) {
			// Each entry is condition text with $-named parameters, never a value, and the callers
			// join the entries with AND. An empty list adds no filter.
			List<string> lstConditions = new List<string>();

			#region WHEREの共通部分
			if (_bolIncludeSinryoDate) {
				// Both bounds are inclusive. Passing false drops the range, and CreateSqlParams
				// must then also get false so that no date parameters are bound.
				lstConditions.Add($"$target_sinryo_date1 <= if.target_sinryo_date AND if.target_sinryo_date <= $target_sinryo_date2");
			}
			// The text 全診療科 means no department filter; any other text filters on the selected
			// item's code.
			if (this.cmbSinryokaCode.Text != "全診療科") {
				lstConditions.Add($"zr.sinryoka_code = $sinryoka_code");
			}
			#endregion WHEREの共通部分
			#region 集計条件に応じたWHERE句
			// The insurance, 入外, jiyu and 診療区分 filters apply to every mode except the detail list,
			// which filters on 査定項目 and patient name instead.
			if (!this.rboSateiJiyuIchiran.Checked) {
				if (!this.rboHokenAll.Checked) {
					// Two parameters let one selection match two file_type values.
					lstConditions.Add($"if.file_type IN ($hoken1, $hoken2)");
				}
				if (!this.rboNyugaiAll.Checked) {
					// Matches a zm.kubun that contains the bound text anywhere, concatenating %
					// around the parameter with ||.
					lstConditions.Add($"zm.kubun LIKE '%' || $nyugai || '%'");
				}
				// Ranking reads its jiyu and 診療区分 filters from one set of buttons. Trend reads
				// 診療区分 from its own _TrendGraph set and has no jiyu filter. 集計 adds neither.
				if (this.rboRanking.Checked) {
					if (!this.rboJiyuAll.Checked) {
						lstConditions.Add($"sns.jiyu = $jiyu");
					}
					if (!this.rboSinryoKubunAll.Checked) {
						// ss.sinryo_kubun is the tens value computed in the derived table ss, so
						// the bound value has to be a multiple of 10, such as 20.
						lstConditions.Add($"ss.sinryo_kubun = $sinryo_kubun");
					}
				} else if (this.rboTrend.Checked) {
					if (!this.rboSinryoKubunAll_TrendGraph.Checked) {
						lstConditions.Add($"ss.sinryo_kubun = $sinryo_kubun");
					}
				}
			} else {
				if (this.cmbAssessmentItems.Text != "全査定項目") {
					lstConditions.Add($"sns.naiyo = $naiyo");
				}
				if (this.txtKanjaName.Text != "") {
					// Partial match on the patient name.
					lstConditions.Add($"k.name LIKE '%' || $kanja_name || '%'");
				}
			}
			#endregion 集計条件に応じたWHERE句
			return lstConditions;
		}

		// コマンド引数を作成
		// 変換不整合があるかもしれない事に注意（例：String型に対するInt）
		public Dictionary<string, object> CreateSqlParams(bool _bolIncludeSinryoDate = true) {
			// Mirrors GetSqlConditions branch for branch: each key is the parameter name of a
			// fragment there, $ prefix included. The branches are exclusive, so each key is added
			// at most once and Dictionary.Add meets no duplicate.
			Dictionary<string, object> args = new Dictionary<string, object>();

			#region WHEREの共通部分
			if (_bolIncludeSinryoDate) {
				// The bounds are the Condition values of the selected items, not the combo text.
				// SelectedItem must be a non-null ConditionsItem, or this line throws.
				args.Add($"$target_sinryo_date1", ((ConditionsItem)cmbSinryoDateFrom.SelectedItem).Condition);
				args.Add($"$target_sinryo_date2", ((ConditionsItem)cmbSinryoDateTo.SelectedItem).Condition);
			}
			if (this.cmbSinryokaCode.Text != "全診療科") {
				args.Add($"$sinryoka_code", ((ConditionsItem)cmbSinryokaCode.SelectedItem).Condition);
			}
			#endregion WHEREの共通部分
			#region 集計条件に応じたWHERE句
			if (!this.rboSateiJiyuIchiran.Checked) {
				if (!this.rboHokenAll.Checked) {
					if (this.rboHokenSyaho.Checked) {
						// Each insurance choice binds a fixed pair of file_type values, -1 and -2
						// or -3 and -4, for the IN list.
						args.Add($"$hoken1", -1);
						args.Add($"$hoken2", -2);
					} else if (this.rboHokenKokuho.Checked) {
						args.Add($"$hoken1", -3);
						args.Add($"$hoken2", -4);
					}
				}
				if (!this.rboNyugaiAll.Checked) {
					if (this.rboNyugaiNyuin.Checked) {
						// The single character is searched for inside zm.kubun by the LIKE
						// fragment.
						args.Add($"$nyugai", "入");
					} else if (this.rboNyugaiGairai.Checked) {
						args.Add($"$nyugai", "外");
					}
				}
				if (this.rboRanking.Checked) {
					if (!this.rboJiyuAll.Checked) {
						if (this.rboJiyuA.Checked) {
							args.Add($"$jiyu", "A");
						} else if (this.rboJiyuB.Checked) {
							args.Add($"$jiyu", "B");
						} else if (this.rboJiyuC.Checked) {
							args.Add($"$jiyu", "C");
						} else if (this.rboJiyuD.Checked) {
							args.Add($"$jiyu", "D");
						}
					}
					if (!this.rboSinryoKubunAll.Checked) {
						if (this.rboSinryoKubunSinsatu.Checked) {
							// Values follow the tens of kasyo1, from 10 for rboSinryoKubunSinsatu
							// to 90 for rboSinryoKubunNyuin, the same values as the zero rows of
							// the 集計 queries.
							args.Add($"$sinryo_kubun", 10);
						} else if (this.rboSinryoKubunToyaku.Checked) {
							args.Add($"$sinryo_kubun", 20);
						} else if (this.rboSinryoKubunCyusya.Checked) {
							args.Add($"$sinryo_kubun", 30);
						} else if (this.rboSinryoKubunSyochi.Checked) {
							args.Add($"$sinryo_kubun", 40);
						} else if (this.rboSinryoKubunSyujutu.Checked) {
							args.Add($"$sinryo_kubun", 50);
						} else if (this.rboSinryoKubunKensa.Checked) {
							args.Add($"$sinryo_kubun", 60);
						} else if (this.rboSinryoKubunGazo.Checked) {
							args.Add($"$sinryo_kubun", 70);
						} else if (this.rboSinryoKubunSonota.Checked) {
							args.Add($"$sinryo_kubun", 80);
						} else if (this.rboSinryoKubunNyuin.Checked) {
							args.Add($"$sinryo_kubun", 90);
						}
					}
				} else if (this.rboTrend.Checked) {
					// Same mapping as for ranking, read from the _TrendGraph buttons.
					if (!this.rboSinryoKubunAll_TrendGraph.Checked) {
						if (this.rboSinryoKubunSinsatu_TrendGraph.Checked) {
							args.Add($"$sinryo_kubun", 10);
						} else if (this.rboSinryoKubunToyaku_TrendGraph.Checked) {
							args.Add($"$sinryo_kubun", 20);
						} else if (this.rboSinryoKubunCyusya_TrendGraph.Checked) {
							args.Add($"$sinryo_kubun", 30);
						} else if (this.rboSinryoKubunSyochi_TrendGraph.Checked) {
							args.Add($"$sinryo_kubun", 40);
						} else if (this.rboSinryoKubunSyujutu_TrendGraph.Checked) {
							args.Add($"$sinryo_kubun", 50);
						} else if (this.rboSinryoKubunKensa_TrendGraph.Checked) {
							args.Add($"$sinryo_kubun", 60);
						} else if (this.rboSinryoKubunGazo_TrendGraph.Checked) {
							args.Add($"$sinryo_kubun", 70);
						} else if (this.rboSinryoKubunSonota_TrendGraph.Checked) {
							args.Add($"$sinryo_kubun", 80);
						} else if (this.rboSinryoKubunNyuin_TrendGraph.Checked) {
							args.Add($"$sinryo_kubun", 90);
						}
					}
				}
			} else {
				if (this.cmbAssessmentItems.Text != "全査定項目") {
					// The item filter is an exact match on the combo text, and the name is passed
					// as typed for the partial LIKE match.
					args.Add($"$naiyo", this.cmbAssessmentItems.Text);
				}
				if (this.txtKanjaName.Text != "") {
					args.Add($"$kanja_name", this.txtKanjaName.Text);
				}
			}
			#endregion 集計条件に応じたWHERE句

			return args;
		}

	}
}
