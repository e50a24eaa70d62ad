/*
 * Two values, Absent or Present, held by MelrezoPackage.InitialState.
 */
namespace CESInstall.Model
{
    public enum InitialState
    {
        Absent,
        Present
    }
}
