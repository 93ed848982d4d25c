/*
 * Message box results, which get the implicit values zero to four in the order declared.
 */
namespace Zenbenex.Forms.Dialogs
{
    public enum AdvMessageBoxResult
    {
        All,
        Yes,
        No,
        NoToAll,
        Cancel
    }
}
