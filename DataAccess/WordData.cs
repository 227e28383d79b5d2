/*
 * Points TableData's store, read and empty methods at the wordinfo table.
 */
namespace DataAccess
{
    public class WordData : TableData
    {
        public WordData() : base("wordinfo")
        {
        }
    }
}
