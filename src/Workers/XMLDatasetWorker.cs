using System.Collections;
using System.Data;

namespace FireLauncher.Workers
{
    public static class XMLDatasetWorker
    {
        /// <summary>
        /// Reads the file into a new DataSet; throws where it is missing or not readable XML.
        /// </summary>
        public static DataSet readDataSetFromXML(string filename)
        {
            DataSet ds = new DataSet();
            ds.ReadXml(filename);
            return ds;
        }

        /// <summary>
        /// One entry a row, from the key column's text to the value column's text.
        /// </summary>
        public static Hashtable TableToHashtable(DataTable table, string keyColumn, string valueColumn)
        {
            Hashtable ht = new Hashtable();
            foreach (DataRow row in table.Rows)
                ht[row[keyColumn].ToString()] = row[valueColumn].ToString();
            return ht;
        }
    }
}
