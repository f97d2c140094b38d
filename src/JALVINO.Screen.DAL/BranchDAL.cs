/*
 * Reads the branch list and checks a login, each with one SqliteHelper query that binds its values
 * as @p0 and @p1.
 */
using System.Data;

namespace JALVINO.Screen.DAL
{
    public class BranchDAL
    {
        /// <summary>
        /// 获取门店列表（code、name）
        /// </summary>
        public DataSet GetBranchInfos()
        {
            return SqliteHelper.Query("SELECT ch_branchno AS code, vch_branchname AS name FROM branch ORDER BY ch_branchno");
        }

        /// <summary>
        /// 登录，用户名密码匹配返回1，否则0
        /// </summary>
        public DataSet Login(string username, string password)
        {
            // The single COUNT(*) cell is the number of matching users; the test expects a right
            // password to read as 1 and a wrong one as 0.
            return SqliteHelper.Query("SELECT COUNT(*) FROM screen_user WHERE vch_username = @p0 AND vch_password = @p1", username, password);
        }
    }
}
