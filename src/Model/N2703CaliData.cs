namespace Lornenix.Model
{
    /// <summary>
    /// 校准数据
    /// </summary>
    public class N2703CaliData
    {
        /// <summary>
        /// 参考值
        /// </summary>
        public string RefeValue { get; set; } = string.Empty;

        /// <summary>
        /// 当前值
        /// </summary>
        public string Value { get; set; } = string.Empty;

    }
}
