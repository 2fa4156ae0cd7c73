using System.Data;
using System.IO;
namespace App.Messages
{
    /// <summary>
    /// インポーター: reads each comma-separated file into a table of one data set and writes the
    /// data set to one XML file.
    /// </summary>
    internal sealed class Importer
    {
        private readonly DataSet data = new DataSet();

        /// <summary>
        /// DataSet 名
        /// </summary>
        internal string DataSetName
        {
            get { return data.DataSetName; }
            set { data.DataSetName = value; }
        }

        /// <summary>
        /// Adds a table named by the file's path; with a header, its first line names the columns,
        /// otherwise the columns are named Column1, Column2, ...
        /// </summary>
        internal void ReadFile(string fileName, bool hasHeader)
        {
            string[] lines = File.ReadAllLines(fileName);
            DataTable table = data.Tables.Add(fileName);
            for (int i = 0; i < lines.Length; i++)
            {
                string[] fields = lines[i].Split(',');
                if (i == 0)
                {
                    foreach (string field in fields)
                    {
                        table.Columns.Add(hasHeader ? field : null);
                    }
                    if (hasHeader)
                    {
                        continue;
                    }
                }
                table.Rows.Add(fields);
            }
        }

        /// <summary>
        /// 出力ファイルに書き出します.
        /// </summary>
        internal void WriteFile(string outputFile)
        {
            data.WriteXml(outputFile);
        }
    }
}
