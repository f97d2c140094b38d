/*
 * Pages through dishes with optional series and type filters, lists series and types for those
 * filters, and adds or removes rows in dish_out, the special-dish table that ScreenDataDAL joins
 * against.
 */
using JALVINO.Screen.Model;
using System.Collections.Generic;
using System.Data;

namespace JALVINO.Screen.DAL
{
    public class ScreenDishOutDAL
    {
        /// <summary>
        /// 分页获取菜品（表0）及总数（表1），系列、类型为空时不过滤，页码从1开始
        /// </summary>
        public DataSet GetDishs(string seriesNo, string typeNo, int pageIndex, int pageSize)
        {
            // The same FROM text feeds the page query and the count, so the total in table 1 obeys
            // the same filters; the LEFT JOIN keeps dishes without a type row only while both
            // filters are empty.
            string from = " FROM dish d LEFT JOIN dish_type t ON t.ch_typeno = d.ch_typeno WHERE (@p0 = '' OR t.ch_seriesno = @p0) AND (@p1 = '' OR d.ch_typeno = @p1)";
            // Page 2 of size 2 skips (2 - 1) * 2 = 2 rows, so over D1 to D3 it returns only D3.
            return SqliteHelper.Query("SELECT d.ch_dishno, d.vch_dishname" + from + " ORDER BY d.ch_dishno LIMIT @p3 OFFSET (@p2 - 1) * @p3; SELECT COUNT(*)" + from, seriesNo, typeNo, pageIndex, pageSize);
        }

        public DataSet GetDishsOut()
        {
            return SqliteHelper.Query("SELECT d.ch_dishno, d.vch_dishname FROM dish_out o JOIN dish d ON d.ch_dishno = o.ch_dishno ORDER BY d.ch_dishno");
        }

        public DataTable GetDishSeries()
        {
            return SqliteHelper.Query("SELECT ch_seriesno AS code, vch_seriesname AS name FROM dish_series ORDER BY ch_seriesno").Tables[0];
        }

        public DataTable GetDishType(string seriesno)
        {
            return SqliteHelper.Query("SELECT ch_typeno AS code, vch_typename AS name FROM dish_type WHERE ch_seriesno = @p0 ORDER BY ch_typeno", seriesno).Tables[0];
        }

        /// <summary>
        /// 保存专供菜品，已有的不重复添加
        /// </summary>
        public void SaveDishOut(List<DishSpecial> dishs)
        {
            // One statement and one connection per dish; an empty list writes nothing.
            foreach (DishSpecial dish in dishs)
            {
                SqliteHelper.Execute("INSERT OR IGNORE INTO dish_out (ch_dishno) VALUES (@p0)", dish.ch_dishno);
            }
        }

        public void DelDishOut(List<DishSpecial> dishs)
        {
            foreach (DishSpecial dish in dishs)
            {
                SqliteHelper.Execute("DELETE FROM dish_out WHERE ch_dishno = @p0", dish.ch_dishno);
            }
        }
    }
}
