/*
 * Reads driver enum-value collations from the first sheet of a spreadsheet stored beside the
 * running assembly, using NPOI. GetCellValue turns each cell into text first. A data row becomes a
 * DriverEnumValueCollation only when its driver name, code and enum value cells are filled. Any
 * exception is logged and ends reading, and the rows gathered so far are returned.
 */
using LISDataAccess.Entities.DriverManagerEntities;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using CommonLib;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace DataAccessWeb
{
    public class EnumFromXls
    {
        /// <summary>
        /// Holds only a file name, so the file is looked up in the directory of the executing
        /// assembly; the extension picks the workbook reader.
        /// </summary>
        private static string filename = "enumvalues.xlsx";
        public static IEnumerable<DriverEnumValueCollation> GetDriverEnumValues()
        {
            List<DriverEnumValueCollation> retlist = new List<DriverEnumValueCollation>();
            try
            {
                string filePath = Path.Combine(new FileInfo(Assembly.GetExecutingAssembly().Location).Directory.FullName, filename);
                ISheet sheet;
                // The .xls check ignores case; any other extension, including the .xlsx default,
                // goes to the XSSF reader.
                if (Path.GetExtension(filePath).ToLower() == ".xls")
                {
                    using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                    {
                        HSSFWorkbook hssfwb = new HSSFWorkbook(fs);
                        sheet = hssfwb.GetSheetAt(0);
                    }
                }
                else
                {
                    XSSFWorkbook hssfwb;
                    using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                    {
                        hssfwb = new XSSFWorkbook(fs);
                        sheet = hssfwb.GetSheetAt(0);
                    }
                }

                // Row 0 is treated as a header and skipped. LastRowNum is the zero-based index of
                // the last row, so the loop bound is inclusive.
                for (int rowIndex = 1; rowIndex <= sheet.LastRowNum; rowIndex++)
                {
                    // GetRow gives null for a row with no cells; such a row is skipped.
                    IRow row = sheet.GetRow(rowIndex);
                    if (row == null)
                    {
                        continue;
                    }
                    // CREATE_NULL_AS_BLANK gives GetCellValue a blank cell instead of null for a
                    // missing cell. Columns 0 to 3 and 5 are read.
                    string DriverSystemName = GetCellValue(row.GetCell(0, MissingCellPolicy.CREATE_NULL_AS_BLANK));
                    string DeviceSystemName = GetCellValue(row.GetCell(1, MissingCellPolicy.CREATE_NULL_AS_BLANK));
                    string Code = GetCellValue(row.GetCell(2, MissingCellPolicy.CREATE_NULL_AS_BLANK));
                    string EnumSystemValue = GetCellValue(row.GetCell(3, MissingCellPolicy.CREATE_NULL_AS_BLANK));
                    string TestCode = GetCellValue(row.GetCell(5, MissingCellPolicy.CREATE_NULL_AS_BLANK));
                    // Example: a row with a driver name and a code but an empty enum cell is
                    // skipped, while an empty device name or test code is accepted.
                    if (!string.IsNullOrEmpty(DriverSystemName) && !string.IsNullOrEmpty(Code) && !string.IsNullOrEmpty(EnumSystemValue))
                    {
                        // SystemEntityId comes from Convert.ToInt64 on the cell text, so "12"
                        // gives 12. Text such as "12.5" throws, and the catch below then stops the
                        // whole loop, dropping that row and every later one.
                        DriverEnumValueCollation dtc = new DriverEnumValueCollation()
                        {
                            Code = Code,
                            DriverSystemName = DriverSystemName,
                            SystemEntityId = Convert.ToInt64(EnumSystemValue),
                            DeviceId = null,
                            DeviceSystemName = DeviceSystemName,
                            TestCode = TestCode,
                        };
                        retlist.Add(dtc);
                    }
                }

            }
            catch (Exception ex)
            {
                ApplicationLogger.Information("Error in ENUM XLSX");
                ApplicationLogger.Information(ex.Message);
            }
            return retlist;
        }

        /// <summary>
        /// Converts a non-null cell to text as follows. Booleans become True or False, and
        /// date-formatted numbers become dd.MM.yyyy. Plain numbers use double.ToString, so 12
        /// becomes "12". Formulas use their cached result when it is numeric. Everything else goes
        /// through the cell's own ToString.
        /// </summary>
        private static string GetCellValue(ICell cell)
        {
            string value = "";
            switch (cell.CellType)
            {
                case CellType.Boolean:
                    value = cell.BooleanCellValue.ToString();
                    break;
                case CellType.Numeric:
                    if (DateUtil.IsCellDateFormatted(cell))
                    {
                        DateTime date = cell.DateCellValue.Value;
                        value = date.ToString("dd.MM.yyyy");
                    }
                    else
                    {
                        value = cell.NumericCellValue.ToString();
                    }
                    break;
                case CellType.Formula:
                    if (cell.CachedFormulaResultType == CellType.Numeric)
                    {
                        value = cell.NumericCellValue.ToString();
                    }
                    else
                    {
                        value = cell.ToString();
                    }
                    break;
                default:
                    value = cell.ToString();
                    break;
            }
            return value;
        }
    }
}
