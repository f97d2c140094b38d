/*
 * Business layer for a per-screen advertising carousel. It reads the rotation list for a screen
 * number and maps its rows onto ScreenAdvertisingModel objects, and it hands inserts and deletions
 * by id directly to the data layer. One static data-layer object is created on the first
 * construction and reused by every later instance.
 */
using JALVINO.Screen.DAL;
using JALVINO.Screen.Model;
using JALVINO.Tool.Common;
using System.Collections.Generic;
using System.Data;

namespace JALVINO.Screen.BLL
{
    public class ScreenAdvertisingBLL
    {
        private static ScreenAdvertisingDAL _dal;

        public ScreenAdvertisingBLL()
        {
            if (_dal == null)
            {
                _dal = new ScreenAdvertisingDAL();
            }
        }

        /// <summary>
        /// 获取广告轮播列表
        /// </summary>
        /// <param name="screenNo">大屏编号</param>
        /// <returns></returns>
        public List<ScreenAdvertisingModel> GetScreenAdvertisings(string screenNo)
        {
            DataTable dt = _dal.GetScreenAdvertisings(screenNo);
            // Each table row becomes one model, in the order the data layer returned them.
            return JsonHelper.DataTableToList<ScreenAdvertisingModel>(dt);
        }
        /// <summary>
        /// 添加广告轮播
        /// </summary>
        /// <param name="model">广告model</param>
        /// <returns></returns>
        public void InsertAdvertisings(ScreenAdvertisingModel model)
        {
            _dal.InsertAdvertisings(model);
        }
        /// <summary>
        /// 删除广告轮播
        /// </summary>
        /// <param name="flowId">广告轮播编号</param>
        /// <returns></returns>
        public void DelAdvertisingsById(int flowId)
        {
            _dal.DelAdvertisingsById(flowId);
        }
    }
}
