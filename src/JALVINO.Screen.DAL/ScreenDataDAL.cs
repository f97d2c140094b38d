/*
 * Builds the SQL behind the branch and headquarters dashboard figures from the sales,
 * member_recharge, dish and branch tables. Most headquarters variants call their branch
 * counterpart or a shared query with an empty branch number, which BranchWhere treats as every
 * branch. Each method returns SqliteHelper's DataSet with one table per SELECT, and ranked queries
 * take their row limit as the last bound value. Sums are rounded to two places in SQL, and the
 * column aliases are the property names the model classes expect.
 */
using System.Data;

namespace JALVINO.Screen.DAL
{
    public class ScreenDataDAL
    {
        /// <summary>
        /// 门店条件（@p0），门店编号为空串时为全部门店，即总部
        /// </summary>
        private const string BranchWhere = " WHERE (@p0 = '' OR s.ch_branchno = @p0)";

        /// <summary>
        /// 获取门店名称
        /// </summary>
        public DataSet GetBranchName(string branchNo)
        {
            return SqliteHelper.Query("SELECT vch_branchname FROM branch WHERE ch_branchno = @p0", branchNo);
        }

        /// <summary>
        /// 获取门店各大屏的广告轮播
        /// </summary>
        public DataSet GetBranchAdvertising(string branchNo)
        {
            return SqliteHelper.Query("SELECT a.* FROM screen_advertising a JOIN screen_info i ON i.ch_screenno = a.ch_screenno WHERE i.ch_branchno = @p0 ORDER BY a.int_flowid", branchNo);
        }

        /// <summary>
        /// 获取专供菜品及其在门店的销量
        /// </summary>
        public DataSet GetBranchDishSpecial(string branchNo, int count)
        {
            // The sales join carries the branch filter in its ON clause, so a special dish with no
            // sales in that branch stays in the list with 0 instead of dropping out; for B01 in
            // the test, D2 sums to 1.
            return SqliteHelper.Query("SELECT d.ch_dishno, d.vch_dishname, IFNULL(SUM(s.num_qty), 0) AS num_qty FROM dish_out o JOIN dish d ON d.ch_dishno = o.ch_dishno LEFT JOIN sales s ON s.ch_dishno = o.ch_dishno AND s.ch_branchno = @p0 GROUP BY d.ch_dishno ORDER BY num_qty DESC LIMIT @p1", branchNo, count);
        }

        /// <summary>
        /// 获取门店菜品销售排行；type 0 列表调用、1 图表调用，两者为同一排行
        /// </summary>
        public DataSet GetBranchDishSales(string branchNo, int count, int type)
        {
            return GetDishSales(branchNo, count, "", "num_amount");
        }

        /// <summary>
        /// 获取门店专供菜品销售排行
        /// </summary>
        public DataSet GetBranchSpecialDishSales(string branchNo, int count)
        {
            return GetDishSales(branchNo, count, " JOIN dish_out o ON o.ch_dishno = s.ch_dishno", "num_amount");
        }

        /// <summary>
        /// 获取总部菜品销售排行
        /// </summary>
        public DataSet GetHeadQuartersDishSales(int count)
        {
            return GetDishSales("", count, "", "amount_day_str");
        }

        /// <summary>
        /// column names the sum so that the rows fit the caller's model, num_amount or
        /// amount_day_str; join can narrow the rows, and ORDER BY 2 ranks on the sum whatever its
        /// name.
        /// </summary>
        private DataSet GetDishSales(string branchNo, int count, string join, string column)
        {
            return SqliteHelper.Query("SELECT d.vch_dishname, ROUND(SUM(s.num_amount), 2) AS " + column + " FROM sales s JOIN dish d ON d.ch_dishno = s.ch_dishno" + join + BranchWhere + " GROUP BY d.ch_dishno ORDER BY 2 DESC LIMIT @p1", branchNo, count);
        }

        /// <summary>
        /// 获取总部名称（参数hq_name）
        /// </summary>
        public DataSet GetHeadQuartersName()
        {
            // Wrapping the scalar subquery in IFNULL makes the query return exactly one row, an
            // empty string when hq_name is missing.
            return SqliteHelper.Query("SELECT IFNULL((SELECT vch_value FROM parameter WHERE vch_key = 'hq_name'), '')");
        }

        /// <summary>
        /// 是否总部（参数is_hq为1）
        /// </summary>
        public bool GetSystemIsHQ()
        {
            // A missing is_hq gives null, which is not "1", so it reads as false.
            return new ParameterDAL().GetParameter("is_hq") == "1";
        }

        /// <summary>
        /// 门店营收；type 0营收占比（百分数），1门店排行（营业额），2酒店缴款统计（营业额加会员充值）
        /// </summary>
        public DataSet GetHeadQuartersBranchSales(int count, int type)
        {
            // count binds @p0 and type @p1. With the test's sales of 80 and 120 out of 200, type 0
            // gives 40.0 and 60.0, type 1 gives 80 and 120, and type 2 adds recharges of 130 and
            // 50 to reach 210 and 170.
            return SqliteHelper.Query("SELECT b.vch_branchname, ROUND(CASE @p1 WHEN 0 THEN 100.0 * SUM(s.num_amount) / (SELECT SUM(num_amount) FROM sales) WHEN 1 THEN SUM(s.num_amount) ELSE SUM(s.num_amount) + IFNULL((SELECT SUM(num_amount) FROM member_recharge r WHERE r.ch_branchno = b.ch_branchno), 0) END, 2) AS amount_branch FROM sales s JOIN branch b ON b.ch_branchno = s.ch_branchno GROUP BY b.ch_branchno ORDER BY amount_branch DESC LIMIT @p0", count, type);
        }

        /// <summary>
        /// 获取总部营收构成（按菜品类型）
        /// </summary>
        public DataSet GetHeadQuartersTypeSales(int count)
        {
            return GetBranchTypeSales("", count);
        }

        /// <summary>
        /// 获取门店营收构成（按菜品类型）
        /// </summary>
        public DataSet GetBranchTypeSales(string branchNo, int count)
        {
            // Sales reach dish_type through dish by inner joins, so a sale whose dish or type row
            // is missing falls out of every group.
            return SqliteHelper.Query("SELECT t.vch_typename AS typename, ROUND(SUM(s.num_amount), 2) AS amount_type FROM sales s JOIN dish d ON d.ch_dishno = s.ch_dishno JOIN dish_type t ON t.ch_typeno = d.ch_typeno" + BranchWhere + " GROUP BY t.ch_typeno ORDER BY amount_type DESC LIMIT @p1", branchNo, count);
        }

        /// <summary>
        /// 获取地区营收占比（百分数）
        /// </summary>
        public DataSet GetHeadQuartersAreaSales(int count)
        {
            // The denominator sums every sales row; with 120 and 80 of 200 for two areas, the
            // shares are 60.0 and 40.0.
            return SqliteHelper.Query("SELECT b.vch_areaname, ROUND(100.0 * SUM(s.num_amount) / (SELECT SUM(num_amount) FROM sales), 2) AS amount_area FROM sales s JOIN branch b ON b.ch_branchno = s.ch_branchno GROUP BY b.vch_areaname ORDER BY amount_area DESC LIMIT @p0", count);
        }

        /// <summary>
        /// 获取门店会员充值排行
        /// </summary>
        public DataSet GetHeadQuartersRecharge(int count)
        {
            return SqliteHelper.Query("SELECT b.vch_branchname, ROUND(SUM(s.num_amount), 2) AS amount_recharge FROM member_recharge s JOIN branch b ON b.ch_branchno = s.ch_branchno GROUP BY b.ch_branchno ORDER BY amount_recharge DESC LIMIT @p0", count);
        }

        /// <summary>
        /// 获取门店按会员类型的充值
        /// </summary>
        public DataSet GetBranchMemberTypeRecharge(string branchNo, int count)
        {
            return SqliteHelper.Query("SELECT s.vch_membertype, ROUND(SUM(s.num_amount), 2) AS amount_recharge FROM member_recharge s" + BranchWhere + " GROUP BY s.vch_membertype ORDER BY amount_recharge DESC LIMIT @p1", branchNo, count);
        }

        /// <summary>
        /// 获取总部营收趋势（按日）
        /// </summary>
        public DataSet GetHeadQuartersTrend()
        {
            return GetBranchTrend("");
        }

        /// <summary>
        /// 获取门店营收趋势（按日）
        /// </summary>
        public DataSet GetBranchTrend(string branchNo)
        {
            // date() trims each dt_date to its day, so all sales of one day form one point,
            // ordered by that day text.
            return SqliteHelper.Query("SELECT date(s.dt_date) AS timestr, ROUND(SUM(s.num_amount), 2) AS amount_trend FROM sales s" + BranchWhere + " GROUP BY timestr ORDER BY timestr", branchNo);
        }

        /// <summary>
        /// 获取总部统计数据（营业额、销量、会员充值）
        /// </summary>
        public DataSet GetHeadQuartersStatistics()
        {
            return GetBranchStatistics("");
        }

        /// <summary>
        /// 获取门店统计数据（营业额、销量、会员充值）
        /// </summary>
        public DataSet GetBranchStatistics(string branchno)
        {
            // The recharge subquery reuses the alias s and the same @p0 filter, so one argument
            // scopes both tables, and IFNULL turns empty sums into 0; for B01 in the test this
            // gives 80, 6 and 130.
            return SqliteHelper.Query("SELECT ROUND(IFNULL(SUM(s.num_amount), 0), 2) AS amount_sales, IFNULL(SUM(s.num_qty), 0) AS num_qty, (SELECT ROUND(IFNULL(SUM(s.num_amount), 0), 2) FROM member_recharge s" + BranchWhere + ") AS amount_recharge FROM sales s" + BranchWhere, branchno);
        }
    }
}
