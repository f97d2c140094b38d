/*
 * Passes parameter reads, the undeletable-record initialisation and the registration check
 * straight to one static data-layer object, which every instance shares and the first constructor
 * call creates. Only GetRegisterInfo does work of its own: it reshapes the registration row into a
 * key/value dictionary.
 */
using JALVINO.Screen.DAL;
using JALVINO.Screen.Model;
using System;
using System.Collections.Generic;
using System.Data;

namespace JALVINO.Screen.BLL
{
    public class ParameterBLL
    {

        private static ParameterDAL _dal;

        public ParameterBLL()
        {
            if (_dal == null)
            {
                _dal = new ParameterDAL();
            }
        }
        /// <summary>
        /// 获取参数
        /// </summary>
        /// <param name="parameterVal">参数键</param>
        /// <returns></returns>
        public string GetParameter(string parameterVal)
        {
            return _dal.GetParameter(parameterVal);
        }
        /// <summary>
        /// 初始化ST不可删除记录
        /// </summary>
        public void InitializeDate(string value)
        {
            _dal.InitializeDate(value);
        }
        /// <summary>
        /// 检测是否注册
        /// </summary>
        /// <returns></returns>
        public bool CheckScreenRegister()
        {
            return _dal.CheckScreenRegister();
        }
        /// <summary>
        /// 获取注册信息
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, object> GetRegisterInfo()
        {
            DataSet ds = _dal.GetRegisterInfo();
            Dictionary<string, object> dic = new Dictionary<string, object>();
            // The dictionary comes back empty when the data layer returns null or a data set with
            // no tables. Otherwise the first row of the first table must exist.
            if (ds != null && ds.Tables.Count > 0)
            {
                dic.Add("RegisterKey", ds.Tables[0].Rows[0]["RegisterKey"].ToString());
                dic.Add("RegisterCode", ds.Tables[0].Rows[0]["RegisterCode"].ToString());
                // This is a case-sensitive match on the configured product name. Only for that
                // product are the three extra columns read, so the dictionary holds either two or
                // five entries.
                if (Config.Current.ProductName.Equals("STT8"))
                {
                    dic.Add("appid", ds.Tables[0].Rows[0]["appid"].ToString());
                    dic.Add("dongleId", ds.Tables[0].Rows[0]["dongleId"].ToString());
                    dic.Add("serialNo", ds.Tables[0].Rows[0]["serialNo"].ToString());
                }
            }
            return dic;
        }
    }
}
