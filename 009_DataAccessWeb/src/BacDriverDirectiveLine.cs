using System.Collections.Generic;
using DataAccessWeb.ResultsService;

namespace DataAccessWeb
{
    /// <summary>
    /// Directive line that also carries a list of bacteriology test results.
    /// </summary>
    public class BacDriverDirectiveLine : WebDriverDirectiveLine
    {
        public List<BacTestResultValue> BacTests { get; set; }


        public BacDriverDirectiveLine()
        {
            BacTests = new List<BacTestResultValue>();
        }

        /// <summary>
        /// Copies the base fields and starts with an empty result list, since a plain line has
        /// none.
        /// </summary>
        public BacDriverDirectiveLine(WebDriverDirectiveLine obj):base(obj)
        {
            BacTests = new List<BacTestResultValue>();
        }

        /// <summary>
        /// The result list is copied into a new list; the result objects themselves are shared
        /// with the source line.
        /// </summary>
        public BacDriverDirectiveLine(BacDriverDirectiveLine obj): base(obj)
        {
            BacTests = new List<BacTestResultValue>(obj.BacTests);
        }
    }
}
