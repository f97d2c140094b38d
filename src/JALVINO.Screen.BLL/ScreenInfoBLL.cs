/*
 * Business layer for dashboard screen records. It searches screens, forwards insert, modify and
 * delete to a shared static data-layer object, and builds a single screen's full model with its
 * advertisements attached.
 */
using JALVINO.Screen.DAL;
using JALVINO.Screen.Model;
using JALVINO.Tool.Common;
using System.Collections.Generic;
using System.Data;
using System.Linq;
namespace JALVINO.Screen.BLL
{
    public class ScreenInfoBLL
    {
        private static ScreenInfoDAL _dal;

        public ScreenInfoBLL()
        {
            if (_dal == null)
            {
                _dal = new ScreenInfoDAL();
            }
        }
        /// <summary>
        /// 获取所有大屏
        /// </summary>
        /// <param name="searchkey">模糊查询</param>
        /// <returns></returns>
        public List<ScreenInfoModel> GetScreens(string searchkey)
        {
            DataTable dt = _dal.GetScreens(searchkey);
            return JsonHelper.DataTableToList<ScreenInfoModel>(dt);
        }
        /// <summary>
        /// 添加大屏信息
        /// </summary>
        /// <param name="model">添加实体</param>
        public void Insert(ScreenInfoModel model)
        {
            _dal.Insert(model);
        }
        /// <summary>
        /// 修改大屏信息
        /// </summary>
        /// <param name="model">修改实体</param>
        public void Modify(ScreenInfoModel model)
        {
            _dal.Modify(model);
        }
        /// <summary>
        /// 删除大屏信息
        /// </summary>
        /// <param name="model">删除实体</param>
        public void Delete(ScreenInfoModel model)
        {
            _dal.Delete(model);
        }
        /// <summary>
        /// 获取大屏详细信息
        /// </summary>
        /// <param name="screenNo">大屏编号</param>
        /// <returns></returns>
        public ScreenInfoModel GetModel(string screenNo)
        {
            DataSet ds = _dal.GetModel(screenNo);
            // The query must return exactly two tables, the screen row first and its
            // advertisements second; any other count returns null.
            if (ds != null && ds.Tables.Count == 2)
            {
                // Only the first screen row is used. An empty first table leaves model null, and
                // the advertisement table is then ignored.
                ScreenInfoModel model = JsonHelper.DataTableToList<ScreenInfoModel>(ds.Tables[0]).FirstOrDefault();
                if (model != null)
                {
                    // Advertisements are attached only after the screen row is found, so a
                    // returned model always has this list set from table 1.
                    model.Advertisings = JsonHelper.DataTableToList<ScreenAdvertisingModel>(ds.Tables[1]);
                }
                return model;
            }
            return null;
        }
    }
}
