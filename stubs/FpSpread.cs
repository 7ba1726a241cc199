// Stand-in for the commercial FarPoint spreadsheet component: only the members the site calls.
// The reading of .xls and .xlsx workbooks is handed on to the ExcelDataReader package.
using System.Collections.Generic;
using System.IO;
using ExcelDataReader;

namespace FarPoint.Win.Spread
{
    public class FpSpread
    {
        public List<SheetView> Sheets = new List<SheetView>();

        public void OpenExcel(string path)
        {
            using (FileStream fs = File.OpenRead(path)) OpenExcel(fs);
        }

        public void OpenExcel(Stream stream)
        {
            using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
            {
                do
                {
                    SheetView sheet = new SheetView();
                    while (reader.Read())
                    {
                        object[] row = new object[reader.FieldCount];
                        for (int i = 0; i < row.Length; i++) row[i] = reader.GetValue(i);
                        sheet.Rows.Add(row);
                    }
                    Sheets.Add(sheet);
                } while (reader.NextResult());
            }
        }
    }

    public class SheetView
    {
        internal readonly List<object[]> Rows = new List<object[]>();

        public Cells Cells { get { return new Cells { Sheet = this }; } }

        /// <summary>The number of rows up to the last one that holds a value.</summary>
        public int NonEmptyRowCount
        {
            get
            {
                int n = Rows.Count;
                while (n > 0 && System.Array.TrueForAll(Rows[n - 1], v => v == null || v.ToString() == "")) n--;
                return n;
            }
        }
    }

    public class Cells
    {
        internal SheetView Sheet;

        public Cell this[int row, int column]
        {
            get
            {
                object value = row < Sheet.Rows.Count && column < Sheet.Rows[row].Length ? Sheet.Rows[row][column] : null;
                return new Cell { Value = value is System.DBNull ? null : value };
            }
        }
    }

    public class Cell
    {
        public object Value { get; set; }
    }
}
