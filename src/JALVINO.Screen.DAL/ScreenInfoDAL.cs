/*
 * Searches, inserts, updates and deletes screen_info rows keyed by ch_screenno, and reads one
 * screen together with its carousel rows.
 */
using JALVINO.Screen.Model;
using System.Data;

namespace JALVINO.Screen.DAL
{
    public class ScreenInfoDAL
    {
        /// <summary>
        /// 按大屏编号或名称模糊查询，空串返回全部
        /// </summary>
        public DataTable GetScreens(string searchkey)
        {
            return SqliteHelper.Query("SELECT * FROM screen_info WHERE ch_screenno LIKE '%' || @p0 || '%' OR vch_screenname LIKE '%' || @p0 || '%' ORDER BY ch_screenno", searchkey).Tables[0];
        }

        public void Insert(ScreenInfoModel model)
        {
            SqliteHelper.Execute("INSERT INTO screen_info (ch_screenno, vch_screenname, ch_branchno) VALUES (@p0, @p1, @p2)", model.ch_screenno, model.vch_screenname, model.ch_branchno);
        }

        public void Modify(ScreenInfoModel model)
        {
            // ch_screenno picks the row and is not changed here; only the name and the branch are
            // updated.
            SqliteHelper.Execute("UPDATE screen_info SET vch_screenname = @p1, ch_branchno = @p2 WHERE ch_screenno = @p0", model.ch_screenno, model.vch_screenname, model.ch_branchno);
        }

        /// <summary>
        /// 删除大屏及其广告轮播
        /// </summary>
        public void Delete(ScreenInfoModel model)
        {
            // Both deletes run in one Execute call, carousel rows first, and only the model's
            // ch_screenno is read.
            SqliteHelper.Execute("DELETE FROM screen_advertising WHERE ch_screenno = @p0; DELETE FROM screen_info WHERE ch_screenno = @p0", model.ch_screenno);
        }

        /// <summary>
        /// 获取大屏（表0）及其广告轮播（表1）
        /// </summary>
        public DataSet GetModel(string screenNo)
        {
            // Table 0 is empty for an unknown number; the test expects the business layer to
            // return null in that case.
            return SqliteHelper.Query("SELECT * FROM screen_info WHERE ch_screenno = @p0; SELECT * FROM screen_advertising WHERE ch_screenno = @p0 ORDER BY int_flowid", screenNo);
        }
    }
}
