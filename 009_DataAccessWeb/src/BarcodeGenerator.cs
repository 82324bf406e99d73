/*
 * Declares an empty class that has only a parameterless constructor.
 */
namespace DataAccessWeb
{
    public class BarcodeGenerator
    {
        public BarcodeGenerator()
        {
        }
    }
}
