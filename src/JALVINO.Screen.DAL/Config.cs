namespace JALVINO.Screen.DAL
{
    /// <summary>
    /// 系统配置
    /// </summary>
    public class Config
    {
        /// <summary>
        /// 当前配置，由调用方在启动时设置
        /// </summary>
        public static Config Current { get; set; } = new Config();

        /// <summary>
        /// 产品名称
        /// </summary>
        public string ProductName { get; set; } = "STT8";

        /// <summary>
        /// SQLite连接字符串，如 Data Source=screen.db
        /// </summary>
        public string ConnectionString { get; set; }
    }
}
