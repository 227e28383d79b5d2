/*
 * Points TableData's store, read and empty methods at the unitinfo table.
 */
namespace DataAccess
{
    public class UnitData : TableData
    {
        public UnitData() : base("unitinfo")
        {
        }
    }
}
