/*
 * Feeds the dashboard screens with branch and headquarters figures. Each method asks the shared
 * static data layer for a result set and maps its first table onto a model list or into a chart
 * object. When the data set is null or has no tables, list methods fall back to an empty list and
 * chart methods return null, so callers must handle both. Chart methods flatten rows into parallel
 * label and value lists, where index i in one list matches index i in the other.
 */
using JALVINO.Screen.DAL;
using JALVINO.Screen.Model;
using JALVINO.Tool.Common;
using System.Collections.Generic;
using System.Data;

namespace JALVINO.Screen.BLL
{
    public class ScreenDataBLL
    {
        /// <summary>
        /// Static, so every instance shares the single data-layer object made by the first
        /// constructor call.
        /// </summary>
        private static ScreenDataDAL _dal;

        public ScreenDataBLL()
        {
            if (_dal == null)
            {
                _dal = new ScreenDataDAL();
            }
        }
        /// <summary>
        /// 获取门店名称
        /// </summary>
        /// <param name="branchNo">门店编号</param>
        /// <returns></returns>
        public string GetBranchName(string branchNo)
        {
            DataSet ds = _dal.GetBranchName(branchNo);
            // Unlike most methods here, this one also checks for rows, so an empty table gives an
            // empty string instead of an exception.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                return ds.Tables[0].Rows[0][0].ToString();
            }
            return string.Empty;
        }
        /// <summary>
        /// 获取当前门店广告信息
        /// </summary>
        /// <param name="branchNo">门店编号</param>
        /// <returns></returns>
        public List<object> GetBranchAdvertising(string branchNo)
        {
            DataSet ds = _dal.GetBranchAdvertising(branchNo);
            if (ds != null && ds.Tables.Count > 0)
            {
                return JsonHelper.DataTableToList<object>(ds.Tables[0]);
            }
            return new List<object>();
        }
        /// <summary>
        /// 获取门店菜品销量
        /// </summary>
        /// <param name="branchNo">门店编号</param>
        /// <param name="count">返回数量</param>
        /// <returns></returns>
        public List<DishSpecial> GetBranchDishSpecial(string branchNo, int count)
        {
            // The count argument is forwarded untouched; any limiting of rows happens in the data
            // layer.
            DataSet ds = _dal.GetBranchDishSpecial(branchNo, count);
            if (ds != null && ds.Tables.Count > 0)
            {
                return JsonHelper.DataTableToList<DishSpecial>(ds.Tables[0]);
            }
            return new List<DishSpecial>();
        }
        /// <summary>
        /// 获取菜品销售排行
        /// </summary>
        /// <param name="branchNo">门店编号</param>
        /// <param name="count">排行榜数量</param>
        /// <returns></returns>
        public List<DishSales> GetBranchDishSales(string branchNo, int count)
        {
            // Uses the same data-layer call as GetBranchDishSalesChart, which passes 1 instead of
            // 0 as the last argument. Keep the two in step if that call changes.
            DataSet ds = _dal.GetBranchDishSales(branchNo, count, 0);
            if (ds != null && ds.Tables.Count > 0)
            {
                return JsonHelper.DataTableToList<DishSales>(ds.Tables[0]);
            }
            return new List<DishSales>();
        }
        /// <summary>
        /// 获取总部名称信息
        /// </summary>
        /// <returns></returns>
        public string GetHeadQuartersName()
        {
            DataSet ds = _dal.GetHeadQuartersName();
            if (ds != null && ds.Tables.Count > 0)
            {
                // Only tables are checked here, not rows, so an empty first table makes Rows[0]
                // throw rather than return an empty string.
                return ds.Tables[0].Rows[0][0].ToString();
            }
            return string.Empty;
        }
        /// <summary>
        /// 获取总部菜品排行
        /// </summary>
        /// <param name="count">返回数量</param>
        /// <returns></returns>
        public List<DataSalesSum> GetHeadQuartersDishSales(int count)
        {
            // The same query also feeds GetHeadQuartersDishSalesChart; this version keeps the full
            // DataSalesSum rows.
            DataSet ds = _dal.GetHeadQuartersDishSales(count);
            if (ds != null && ds.Tables.Count > 0)
            {
                return JsonHelper.DataTableToList<DataSalesSum>(ds.Tables[0]);
            }
            return new List<DataSalesSum>();
        }
        /// <summary>
        /// 获取门店菜品销售Chart数据
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public object GetBranchDishSalesChart(string branchNo, int count)
        {
            // Returns null, not an empty object, when no table comes back. Otherwise the chart has
            // the shape { type, sales }.
            DataSet ds = _dal.GetBranchDishSales(branchNo, count, 1);
            if (ds != null && ds.Tables.Count > 0)
            {
                List<DishSales> list = JsonHelper.DataTableToList<DishSales>(ds.Tables[0]);
                List<string> colorType = new List<string>();
                List<string> colorSales = new List<string>();
                // One entry per row: the dish name becomes the label and num_amount the value,
                // both already strings in the model.
                foreach (DishSales ds1 in list)
                {
                    colorType.Add(ds1.vch_dishname);
                    colorSales.Add(ds1.num_amount);
                }
                // Both lists are reversed together so the pairs stay aligned. For rows A, B, C the
                // result is type [C, B, A], with sales in the matching order.
                colorType.Reverse();
                colorSales.Reverse();
                return new { type = colorType, sales = colorSales };
            }
            return null;
        }
        /// <summary>
        /// 获取总部门店营收缴款统计/酒店营收占比情况/排行榜
        /// </summary>
        /// <param name="count">返回数量</param>
        /// <param name="type">0营收占比，1门店排行，2酒店缴款统计</param>
        /// <returns></returns>
        public List<DataBranch> GetHeadQuartersBranchSales(int count, int type)
        {
            // type is passed unchanged to the data layer, which chooses which of the three result
            // sets to return; all of them are mapped onto DataBranch.
            DataSet ds = _dal.GetHeadQuartersBranchSales(count, type);
            if (ds != null && ds.Tables.Count > 0)
            {
                return JsonHelper.DataTableToList<DataBranch>(ds.Tables[0]);
            }
            return new List<DataBranch>();
        }
        /// <summary>
        /// 获取总部营收构成统计
        /// </summary>
        /// <param name="count">返回数量</param>
        /// <returns></returns>
        public List<DataType> GetHeadQuartersTypeSales(int count)
        {
            // Shares its query with GetHeadQuartersTypeSalesChart; this version keeps the full
            // DataType rows.
            DataSet ds = _dal.GetHeadQuartersTypeSales(count);
            if (ds != null && ds.Tables.Count > 0)
            {
                return JsonHelper.DataTableToList<DataType>(ds.Tables[0]);
            }
            return new List<DataType>();
        }
        /// <summary>
        /// 获取总部构成统计chart数据
        /// </summary>
        /// <param name="count">返回数量</param>
        /// <returns></returns>
        public object GetHeadQuartersTypeSalesChart(int count)
        {
            // Same query as GetHeadQuartersTypeSales, shaped for a chart. Labels come from
            // typename and values from amount_type, with the unit 元. There is no reversal, so row
            // order is kept.
            DataSet ds = _dal.GetHeadQuartersTypeSales(count);
            if (ds != null && ds.Tables.Count > 0)
            {
                List<DataType> list = JsonHelper.DataTableToList<DataType>(ds.Tables[0]);
                List<string> colorType = new List<string>();
                List<string> colorSales = new List<string>();
                foreach (DataType dt1 in list)
                {
                    colorType.Add(dt1.typename);
                    colorSales.Add(dt1.amount_type);
                }
                return new { unit = "元", type = colorType, sales = colorSales };
            }
            return null;
        }
        /// <summary>
        /// 获取统计数据
        /// </summary>
        /// <returns></returns>
        public List<HQStatistics> GetHeadQuartersStatistics()
        {
            // Takes no count; the data layer decides how many statistic rows come back.
            DataSet ds = _dal.GetHeadQuartersStatistics();
            if (ds != null && ds.Tables.Count > 0)
            {
                return JsonHelper.DataTableToList<HQStatistics>(ds.Tables[0]);
            }
            return new List<HQStatistics>();
        }
        /// <summary>
        /// 获取总部地区营收占比情况
        /// </summary>
        /// <param name="count">返回数量</param>
        /// <returns></returns>
        public List<DataArea> GetHeadQuartersAreaSales(int count)
        {
            // count is forwarded to the data layer unchanged, and an empty list comes back when
            // there is no table.
            DataSet ds = _dal.GetHeadQuartersAreaSales(count);
            if (ds != null && ds.Tables.Count > 0)
            {
                return JsonHelper.DataTableToList<DataArea>(ds.Tables[0]);
            }
            return new List<DataArea>();
        }
        /// <summary>
        /// 获取总部会员充值排行
        /// </summary>
        /// <param name="count">返回数量</param>
        /// <returns></returns>
        public List<DataBranchRecharge> GetHeadQuartersRecharge(int count)
        {
            DataSet ds = _dal.GetHeadQuartersRecharge(count);
            if (ds != null && ds.Tables.Count > 0)
            {
                return JsonHelper.DataTableToList<DataBranchRecharge>(ds.Tables[0]);
            }
            return new List<DataBranchRecharge>();
        }
        /// <summary>
        /// 获取总部营收趋势
        /// </summary>
        /// <returns></returns>
        public object GetHeadQuartersTrend()
        {
            // Time labels become x and amounts become y, kept in the data layer's row order, so
            // the trend reads in whatever order the query sorts.
            DataSet ds = _dal.GetHeadQuartersTrend();
            if (ds != null && ds.Tables.Count > 0)
            {
                List<DataTrend> list = JsonHelper.DataTableToList<DataTrend>(ds.Tables[0]);
                // x and y grow in step, so a table of N rows yields two lists of N strings.
                List<string> xTrend = new List<string>();
                List<string> yTrend = new List<string>();
                foreach (DataTrend dt1 in list)
                {
                    xTrend.Add(dt1.timestr);
                    yTrend.Add(dt1.amount_trend);
                }
                return new { unit = "元", x = xTrend, y = yTrend };
            }
            return null;
        }

        /// <summary>
        /// 获取门店专供菜品销售
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public List<DishSales> GetBranchSpecialDishSales(string branchNo, int count)
        {
            // Same mapping as GetBranchDishSales, but it comes from a separate data-layer query
            // for the branch's special dishes.
            DataSet ds = _dal.GetBranchSpecialDishSales(branchNo, count);
            if (ds != null && ds.Tables.Count > 0)
            {
                return JsonHelper.DataTableToList<DishSales>(ds.Tables[0]);
            }
            return new List<DishSales>();
        }
        /// <summary>
        /// 获取总部菜品排行
        /// </summary>
        /// <param name="count">返回数量</param>
        /// <returns></returns>
        public object GetHeadQuartersDishSalesChart(int count)
        {
            // Reuses the GetHeadQuartersDishSales query. Labels come from vch_dishname and values
            // from the preformatted amount_day_str, then both lists are reversed together so the
            // last row is drawn first.
            DataSet ds = _dal.GetHeadQuartersDishSales(count);
            if (ds != null && ds.Tables.Count > 0)
            {
                List<DataSalesSum> list = JsonHelper.DataTableToList<DataSalesSum>(ds.Tables[0]);
                List<string> colorType = new List<string>();
                List<string> colorSales = new List<string>();
                foreach (DataSalesSum ds1 in list)
                {
                    colorType.Add(ds1.vch_dishname);
                    colorSales.Add(ds1.amount_day_str);
                }
                colorType.Reverse();
                colorSales.Reverse();
                return new { type = colorType, sales = colorSales };
            }
            return null;
        }
        /// <summary>
        /// 获取门店营收构成
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public object GetBranchTypeSales(string branchNo, int count)
        {
            // Returns a chart object like GetHeadQuartersTypeSalesChart rather than a list, here
            // for one branch. Order is not reversed.
            DataSet ds = _dal.GetBranchTypeSales(branchNo, count);
            if (ds != null && ds.Tables.Count > 0)
            {
                List<DataType> list = JsonHelper.DataTableToList<DataType>(ds.Tables[0]);
                List<string> colorType = new List<string>();
                List<string> colorSales = new List<string>();
                foreach (DataType dt1 in list)
                {
                    colorType.Add(dt1.typename);
                    colorSales.Add(dt1.amount_type);
                }
                return new { unit = "元", type = colorType, sales = colorSales };
            }
            return null;
        }
        /// <summary>
        /// 获取门店会员充值占比
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public List<DataMemberTypeRecharge> GetBranchMemberTypeRecharge(string branchNo, int count)
        {
            // Mapped straight onto DataMemberTypeRecharge, with no chart reshaping.
            DataSet ds = _dal.GetBranchMemberTypeRecharge(branchNo, count);
            if (ds != null && ds.Tables.Count > 0)
            {
                return JsonHelper.DataTableToList<DataMemberTypeRecharge>(ds.Tables[0]);
            }
            return new List<DataMemberTypeRecharge>();
        }
        /// <summary>
        /// 获取门店营收趋势
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public object GetBranchTrend(string branchNo)
        {
            // Branch counterpart of GetHeadQuartersTrend, with the same { unit, x, y } shape and
            // null when no table comes back.
            DataSet ds = _dal.GetBranchTrend(branchNo);
            if (ds != null && ds.Tables.Count > 0)
            {
                List<DataTrend> list = JsonHelper.DataTableToList<DataTrend>(ds.Tables[0]);
                List<string> xTrend = new List<string>();
                List<string> yTrend = new List<string>();
                foreach (DataTrend dt1 in list)
                {
                    xTrend.Add(dt1.timestr);
                    yTrend.Add(dt1.amount_trend);
                }
                return new { unit = "元", x = xTrend, y = yTrend };
            }
            return null;
        }
        /// <summary>
        /// 获取门店统计数据
        /// </summary>
        /// <param name="branchno"></param>
        /// <returns></returns>
        public List<HQStatistics> GetBranchStatistics(string branchno)
        {
            // Branch figures are mapped onto HQStatistics, the same model the headquarters
            // statistics use, so both screens read identical fields.
            DataSet ds = _dal.GetBranchStatistics(branchno);
            if (ds != null && ds.Tables.Count > 0)
            {
                return JsonHelper.DataTableToList<HQStatistics>(ds.Tables[0]);
            }
            return new List<HQStatistics>();
        }

        /// <summary>
        /// 获取是否总部
        /// </summary>
        /// <returns></returns>
        public bool GetSystemIsHQ()
        {
            // Delegates directly with nothing cached here, so each call queries the data layer
            // again.
            return _dal.GetSystemIsHQ();
        }

    }
}
