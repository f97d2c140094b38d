/*
 * Business layer for maintaining a branch's special dishes. It pages through the dish catalogue
 * filtered by series and type, lists the dishes already chosen, supplies the series and type lists
 * for the filters, and passes save and delete batches to the data layer. All instances share one
 * static data-layer object.
 */
using JALVINO.Screen.DAL;
using JALVINO.Screen.Model;
using JALVINO.Tool.Common;
using System;
using System.Collections.Generic;
using System.Data;

namespace JALVINO.Screen.BLL
{
    public class ScreenDishOutBLL
    {
        private static ScreenDishOutDAL _dal;

        public ScreenDishOutBLL()
        {
            if (_dal == null)
            {
                _dal = new ScreenDishOutDAL();
            }
        }
        /// <summary>
        /// 获取所有本店菜品资料
        /// </summary>
        /// <param name="seriesNo">系列名称</param>
        /// <param name="typeNo">类型名称</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">每页大小</param>
        /// <returns></returns>
        public PagedModel GetDishs(string seriesNo, string typeNo, int pageIndex, int pageSize)
        {
            DataSet ds = _dal.GetDishs(seriesNo, typeNo, pageIndex, pageSize);

            // Table 0 holds the current page of dishes, and table 1 holds the total match count in
            // its first cell; both must be present.
            List<DishSpecial> list = JsonHelper.DataTableToList<DishSpecial>(ds.Tables[0]);

            // Every dish starts unselected, whatever the query returned for Selected.
            list.ForEach(row => { row.Selected = false; });
            int dataCount = Convert.ToInt32(ds.Tables[1].Rows[0][0]);
            // Ceiling division: 45 rows with pageSize 10 gives 4 remainder 5, so 5 pages, while 40
            // rows gives exactly 4. pageSize must not be zero, or this throws
            // DivideByZeroException.
            int pageTotal = dataCount % pageSize == 0 ? dataCount / pageSize : dataCount / pageSize + 1;
            return new PagedModel { data = list, dataCount = dataCount, pageCount = pageTotal };
        }
        /// <summary>
        /// 获取所有专供菜品
        /// </summary>
        /// <returns></returns>
        public List<DishSpecial> GetDishsOut()
        {
            DataSet ds = _dal.GetDishsOut();
            return JsonHelper.DataTableToList<DishSpecial>(ds.Tables[0]);
        }

        /// <summary>
        /// 获取菜品系列
        /// </summary>
        /// <returns></returns>
        public List<ItemModel> GetDishSeries()
        {
            DataTable dt = _dal.GetDishSeries();
            return JsonHelper.DataTableToList<ItemModel>(dt);
        }
        /// <summary>
        /// 获取菜品类型
        /// </summary>
        /// <param name="seriesno">系列编码</param>
        /// <returns></returns>
        public List<ItemModel> GetDishType(string seriesno)
        {
            DataTable dt = _dal.GetDishType(seriesno);
            return JsonHelper.DataTableToList<ItemModel>(dt);
        }

        /// <summary>
        /// 保存专供菜品
        /// </summary>
        /// <param name="dishs"></param>
        public void SaveDishOut(List<DishSpecial> dishs)
        {
            _dal.SaveDishOut(dishs);
        }

        /// <summary>
        /// Counterpart of SaveDishOut: the whole list is handed to the data layer in one call.
        /// </summary>
        public void DelDishOut(List<DishSpecial> dishs)
        {
            _dal.DelDishOut(dishs);
        }

    }
}
