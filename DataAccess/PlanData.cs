/*
 * Points TableData's store, read and empty methods at the planinfo table.
 */
namespace DataAccess
{
    public class PlanData : TableData
    {
        public PlanData() : base("planinfo")
        {
        }
    }
}
