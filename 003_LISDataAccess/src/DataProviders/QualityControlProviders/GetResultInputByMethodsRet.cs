/*
 * Response listing methods, each with control materials that carry their result-input directive
 * lines; its nesting matches GetResultInputByMethodsData.
 */
using LISDataAccess.Entities.ResultInputEntities;

namespace LISDataAccess.DataProviders.QualityControlProviders
{
    public class GetResultInputByMethodsRet
    {
        public Method[] Methods { get; set; }

        public class ControlSample
        {
            public long IdControlMaterial { get; set; }

            public ResultInputDirectiveLine[] ResultInput { get; set; }
        }

        public class Method
        {
            public long Id { get; set; }

            public ControlSample[] ControlSamples { get; set; }
        }
    }
}
