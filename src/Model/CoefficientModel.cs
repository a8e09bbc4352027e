/*
 * Holds nine decimal coefficients as plain settable properties with no logic of their own; each
 * value is zero until a caller assigns it.
 */
namespace Lornenix.Model {
    /// <summary>
    /// 校准系数 对象模型
    /// </summary>
    public class CoefficientModel {

        public decimal A { get; set; }

        public decimal B { get; set; }

        public decimal C { get; set; }

        public decimal LA { get; set; }

        public decimal LB { get; set; }

        public decimal LC { get; set; }

        public decimal D { get; set; }

        public decimal PA { get; set; }

        public decimal PB { get; set; }
    }
}
