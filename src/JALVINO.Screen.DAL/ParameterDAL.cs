/*
 * Reads key-value rows of the parameter table, writes the ST row once, and reads the register
 * table; each method runs one SqliteHelper call on its own connection.
 */
using System;
using System.Data;

namespace JALVINO.Screen.DAL
{
    public class ParameterDAL
    {
        /// <summary>
        /// 获取参数值，无此参数返回null
        /// </summary>
        public string GetParameter(string parameterVal)
        {
            DataTable dt = SqliteHelper.Query("SELECT vch_value FROM parameter WHERE vch_key = @p0", parameterVal).Tables[0];
            // Only the first row is used; a NULL value becomes an empty string through
            // DBNull.ToString, while a missing key gives null.
            return dt.Rows.Count > 0 ? dt.Rows[0][0].ToString() : null;
        }

        /// <summary>
        /// 初始化ST不可删除记录，已存在则不变
        /// </summary>
        public void InitializeDate(string value)
        {
            // INSERT OR IGNORE keeps an existing ST row, so a later call with another value leaves
            // the first one in place, as the test checks.
            SqliteHelper.Execute("INSERT OR IGNORE INTO parameter (vch_key, vch_value) VALUES ('ST', @p0)", value);
        }

        /// <summary>
        /// 检测是否注册（已保存注册码）
        /// </summary>
        public bool CheckScreenRegister()
        {
            // IFNULL makes a NULL code count like an empty one, so a row with code '' still reads
            // as unregistered.
            return Convert.ToInt32(SqliteHelper.Query("SELECT COUNT(*) FROM register WHERE IFNULL(RegisterCode, '') <> ''").Tables[0].Rows[0][0]) > 0;
        }

        /// <summary>
        /// 获取注册信息，未注册返回null
        /// </summary>
        public DataSet GetRegisterInfo()
        {
            DataSet ds = SqliteHelper.Query("SELECT RegisterKey, RegisterCode, appid, dongleId, serialNo FROM register");
            return ds.Tables[0].Rows.Count > 0 ? ds : null;
        }
    }
}
