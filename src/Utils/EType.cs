/*
 * Names the kinds of content distinguished: text, log, RTF, unknown.
 */
namespace WinTailMulti.Utils;

internal enum EType
{
    Text = 0,
    Log = 1,
    RTF = 2,
    Unknown = 3,
}
