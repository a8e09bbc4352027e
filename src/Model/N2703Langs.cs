namespace Lornenix.Model
{
    /// <summary>
    /// 语言
    /// </summary>
    public class N2703Langs
    {
        /// <summary>
        /// 控件Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 中文
        /// </summary>
        public string CN_Name { get; set; }

        /// <summary>
        /// 英文
        /// </summary>
        public string EN_Name { get; set; }
    }
}
