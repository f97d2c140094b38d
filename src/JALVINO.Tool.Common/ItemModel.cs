/*
 * Code and name pair; list queries alias their columns as code and name to fill it.
 */
namespace JALVINO.Tool.Common
{
    /// <summary>
    /// 下拉选项（编码、名称）
    /// </summary>
    public class ItemModel
    {
        public string code { get; set; }

        public string name { get; set; }
    }
}
