/*
 * Converts rows to objects by a JSON round trip: columns match properties by name, and a number
 * such as 40 reaches a string property as 40.0.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Data;

namespace JALVINO.Tool.Common
{
    public static class JsonHelper
    {
        /// <summary>
        /// DataTable转实体列表（按列名对应属性名）
        /// </summary>
        /// <param name="dt">数据表</param>
        /// <returns></returns>
        public static List<T> DataTableToList<T>(DataTable dt)
        {
            return JsonConvert.DeserializeObject<List<T>>(JsonConvert.SerializeObject(dt));
        }
    }
}
