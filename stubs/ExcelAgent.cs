// Stand-in for the Excel agent, which drives Excel: it writes real .xls workbooks with NPOI (HSSF).
// A Windows path C:\a\b is read as a/b below the current folder.
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace AgentXLS
{
    public class ExcelAgent
    {
        public string Company;
        public string strExcelFile;

        private HSSFWorkbook workbook;
        private ISheet sheet;
        private string templateFile;
        private string outputFile;

        /// <summary>Loads the template workbook.</summary>
        public void Open(string file)
        {
            templateFile = LocalPath(file);
            using (FileStream stream = File.OpenRead(templateFile))
            {
                workbook = new HSSFWorkbook(stream);
            }
        }

        /// <summary>Takes the template's sheet for the report, written to the file name in the template's folder.</summary>
        public void CreateNewSheet(string name, string templateSheet, string fileTime, string a, string b)
        {
            sheet = workbook.GetSheet(templateSheet);
            outputFile = Path.Combine(Path.GetDirectoryName(templateFile), LocalPath(name));
        }

        /// <summary>Writes a value into the cell at row and col, counted from 1.</summary>
        public void SetCellValue(int row, int col, object value)
        {
            IRow sheetRow = sheet.GetRow(row - 1) ?? sheet.CreateRow(row - 1);
            ICell cell = sheetRow.GetCell(col - 1) ?? sheetRow.CreateCell(col - 1);
            if (value is double)
            {
                cell.SetCellValue((double)value);
            }
            else
            {
                cell.SetCellValue(value.ToString());
            }
        }

        public void Save(string file)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(outputFile));
            using (FileStream stream = File.Create(outputFile))
            {
                workbook.Write(stream);
            }
        }

        public void Close()
        {
            workbook = null;
            sheet = null;
        }

        private static string LocalPath(string path)
        {
            if (path.Length > 2 && path[1] == ':')
            {
                path = path.Substring(3);
            }
            return path.Replace('\\', Path.DirectorySeparatorChar);
        }
    }
}
