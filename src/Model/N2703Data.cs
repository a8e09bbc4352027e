/*
 * Plain data classes: N2703Data is a header record, N2703DataDetail rows point to it through NID
 * and hold one time, flow and pressure reading each, and N2703Setting carries device and sampling
 * settings with defaults. CSVHelper.SaveCSV consumes lists of N2703DataDetail. It leaves the ID,
 * NID and Unit columns out of each row, chooses the pressure unit label from the first row's Unit,
 * and treats the backup text as either a replacement row or header lines, depending on how many
 * '&' characters it contains.
 */
using System;
using System.Collections.Generic;

namespace Lornenix.Model
{
    /// <summary>
    /// 基础数据
    /// </summary>
    public class N2703Data
    {
        /// <summary>
        /// 自增Id
        /// </summary>
        public int ID { get; set; } 

        /// <summary>
        /// 表名
        /// </summary>
        public string Name { get; set; } = string.Empty;

        /// <summary>
        /// 创建日期
        /// </summary>
        public DateTime CreateTime { get; set; }
    }

    /// <summary>
    /// 采样详细数据
    /// </summary>
    public class N2703DataDetail
    {
        /// <summary>
        /// 自增id
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// n2703Data Id
        /// </summary>
        public int NID { get; set; }

        /// <summary>
        /// 作业时间
        /// </summary>
        public int Time { get; set; }

        /// <summary>
        /// 瞬时流量
        /// </summary>
        public double Flow { get; set; }

        /// <summary>
        /// 瞬时压力
        /// </summary>
        public double Press { get; set; }

        /// <summary>
        /// CSVHelper reads this from the first row only: "0" labels the pressure column psig, "2"
        /// labels it psia, and any other value, including 1, gives in.Hg. The column itself is
        /// never written out.
        /// </summary>
        public int Unit { get; set; }

        /// <summary>
        /// In CSVHelper, text with exactly one '&amp;' replaces its row's whole CSV line. Non-empty
        /// text with any other count becomes the file's preamble, split on '&amp;', and from that
        /// row on no further data rows are written.
        /// </summary>
        public string backup { get; set; }
    }

    /// <summary>
    /// 0-10 参数设置
    /// </summary>
    public class N2703Setting
    {
        /// <summary>
        /// 设备IP
        /// </summary>
        public string DeviceIP { get; set; } = string.Empty;

        /// <summary>
        /// 主机IP
        /// </summary>
        public string HostIP { get; set; } = string.Empty;

        /// <summary>
        /// 设定流量
        /// </summary>
        public decimal Flow { get; set; }

        /// <summary>
        /// 采样时间
        /// </summary>
        public decimal Time { get; set; }

        /// <summary>
        /// 记录间隔
        /// </summary>
        public int Interval { get; set; } = 5;

        /// <summary>
        /// 运行方式
        /// </summary>
        public int RunWay { get; set; }

        /// <summary>
        /// 运行方式索引
        /// </summary>
        public int RunIndex { get; set; }

        /// <summary>
        /// 大气压
        /// </summary>
        public decimal AtmPressure { get; set; } = 14.70m;

        /// <summary>
        /// 返回压力 海拔方式
        /// </summary>
        public int ElevationIndex { get; set; }

        /// <summary>
        /// 结束压力
        /// </summary>
        public int EndPressIndex { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        public int Unit { get; set; }

        /// <summary>
        /// 采样是否大于100
        /// </summary>
        public int IsOverHundred { get; set; }

        /// <summary>
        /// 开始采样日期
        /// </summary>
        public DateTime StartData { get; set; }

        /// <summary>
        /// 是否QC版本
        /// </summary>
        public int IsQC { get; set; }

        /// <summary>
        /// This list, LstRunCN and LstUnit all start empty rather than null, so callers can add to
        /// them straight away.
        /// </summary>
        public List<string> LstRun { get; set; } = new List<string>();

        public List<string> LstRunCN { get; set; } = new List<string>();

        public List<string> LstUnit { get; set; } = new List<string>();

        public string AppType { get; set; } = "Brilerel";

        /// <summary>
        /// 主机端口
        /// </summary>
        public int HostPort { get; set; }

        /// <summary>
        /// 设备端口
        /// </summary>
        public int DevicePort { get; set; }

        /// <summary>
        /// 是否需要检漏
        /// </summary>
        public int NeedLeakCheck { get; set; }

        /// <summary>
        /// 语言
        /// 0中文1英文
        /// </summary>
        public int Langs { get; set; }
    }
}
