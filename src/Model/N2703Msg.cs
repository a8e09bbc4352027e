/*
 * Shapes the web service's JSON reply and a stored sample record; HttpHelper counts a reply as
 * success only when stateCode is 200 and result is true.
 */
using Lornenix.Model;

namespace Lornenix.Model
{
    /// <summary>
    /// 响应提示
    /// </summary>
    public class N2703Msg
    {
        /// <summary>
        /// 是否成功
        /// </summary>
        public bool result { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public int total { get; set; }

        /// <summary>
        /// 错误提示
        /// </summary>
        public string message { get; set; }

        public string tag { get; set; }
        public int stateCode { get; set; }
    }

    /// <summary>
    /// HttpHelper.Post copies only the samplePara fields, so id and isUpload never reach the
    /// request body.
    /// </summary>
    public class N2703Sample:samplePara
    {
        public int id { get; set; }
        public string isUpload { get; set; }
    }
}
