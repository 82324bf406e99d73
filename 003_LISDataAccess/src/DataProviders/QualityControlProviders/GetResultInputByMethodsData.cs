/*
 * Request listing methods, each with control materials and a SerieCount per material; its nesting
 * matches GetResultInputByMethodsRet.
 */
namespace LISDataAccess.DataProviders.QualityControlProviders
{
    public class GetResultInputByMethodsData
    {
        public Method[] Methods { get; set; }

        public class ControlSample
        {
            public long IdControlMaterial { get; set; }

            public int SerieCount { get; set; }
        }

        public class Method
        {
            public long Id { get; set; }

            public ControlSample[] ControlSamples { get; set; }
        }
    }
}
