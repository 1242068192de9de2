// Stand-in for the ExcelLibrary package, which the NuGet registry here does not serve: only the
// DataSetHelper.CreateDataSet that Form1 calls. The .xls is read by ExcelDataReader.
using System;
using System.Data;
using System.IO;
using ExcelDataReader;

namespace ExcelLibrary
{
    public static class DataSetHelper
    {
        /// <summary>
        /// One table per worksheet, named after the sheet; every row of the sheet, header and
        /// title rows included, is a data row, and empty cells are empty.
        /// </summary>
        public static DataSet CreateDataSet(string filePath)
        {
            DataSet ds = new DataSet();
            using (FileStream stream = File.OpenRead(filePath))
            using (IExcelDataReader reader = ExcelReaderFactory.CreateBinaryReader(stream))
            {
                do
                {
                    DataTable dt = ds.Tables.Add(reader.Name);
                    while (reader.Read())
                    {
                        while (dt.Columns.Count < reader.FieldCount)
                            dt.Columns.Add(null, typeof(object));
                        DataRow row = dt.NewRow();
                        for (int i = 0; i < reader.FieldCount; ++i)
                            row[i] = reader.GetValue(i) ?? DBNull.Value;
                        dt.Rows.Add(row);
                    }
                } while (reader.NextResult());
            }
            return ds;
        }
    }
}
