namespace Lornenix.Model
{
    /// <summary>
    /// 自采
    /// </summary>
    public class samplePara
    {
        /// <summary>
        /// pot编号
        /// </summary>
        public string potNo { get; set; }

        /// <summary>
        /// 客户端
        /// </summary>
        public string client { get; set; }

        /// <summary>
        /// 站点名称
        /// </summary>
        public string station { get; set; }

        /// <summary>
        /// 采样日期
        /// </summary>
        public string samplingDate { get; set; }

        /// <summary>
        /// 方案编号
        /// </summary>
        public string planNo { get; set; } = string.Empty;

        /// <summary>
        /// 样品编号
        /// </summary>
        public string sampleNo { get; set; } = string.Empty;

        /// <summary>
        /// 经度
        /// </summary>
        public string longitude { get; set; }

        /// <summary>
        /// 纬度
        /// </summary>
        public string latitude { get; set; }

        /// <summary>
        /// 天气
        /// </summary>
        public string weather { get; set; }

        /// <summary>
        /// 设备编号
        /// </summary>
        public string devCode { get; set; }

        /// <summary>
        /// 采样方式
        /// </summary>
        public int samplingType { get; set; } = 2;

        /// <summary>
        /// 采样高度
        /// </summary>
        public string samplingHeight { get; set; }

        /// <summary>
        /// 采样前压力
        /// </summary>
        public string startPressure { get; set; }

        /// <summary>
        /// 采样后压力
        /// </summary>
        public string endPressure { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public string startTime { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public string endTime { get; set; }

        /// <summary>
        /// 温度
        /// </summary>
        public string temp { get; set; }

        /// <summary>
        /// 湿度
        /// </summary>
        public string hum { get; set; }

        /// <summary>
        /// 压力
        /// </summary>
        public string pressure { get; set; }

        /// <summary>
        /// 风速
        /// </summary>
        public string windSpeed { get; set; }

        /// <summary>
        /// 风向
        /// </summary>
        public string windDirection { get; set; }

        /// <summary>
        /// 高度
        /// </summary>
        public string height { get; set; }

        /// <summary>
        /// 速度
        /// </summary>
        public string speed { get; set; }

        /// <summary>
        /// 采样后温度
        /// </summary>
        public string tempEnd { get; set; }


        /// <summary>
        /// 采样后湿度
        /// </summary>
        public string humEnd { get; set; }

        /// <summary>
        /// 创建人
        /// </summary>
        public string createUser { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string remark { get; set; }
    }
}
