/*
 * Branch ranking row; amount_branch depends on the query's type argument.
 */
namespace JALVINO.Screen.Model
{
    /// <summary>
    /// 门店营收
    /// </summary>
    public class DataBranch
    {
        public string vch_branchname { get; set; }

        public string amount_branch { get; set; }
    }
}
