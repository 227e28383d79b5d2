/*
 * Declares the parameterless callback type used for update-finished notifications.
 */
namespace Update
{
    public delegate void UpdateState();
}
