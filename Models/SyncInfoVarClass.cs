/*
 * Declares an empty class whose only member is a parameterless constructor; it holds no state.
 */
namespace Models
{
    /// <summary>
    /// 同步信息表类
    /// </summary>
    public class SyncInfoVarClass
    {
        public SyncInfoVarClass()
        {

        }
    }
}
