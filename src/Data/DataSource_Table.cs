/*
 * Declares a table type with a delegate for reporting table changes.
 */
namespace Lanterex.Vdp.Data
{
    /// <summary>
    /// データソースのテーブル
    /// </summary>
    public class DataSource_Table
    {
        public delegate void NotifyDataTableChanged_T(DataSource_Table table, int max_rec, bool table_name_changed);
    }
}
