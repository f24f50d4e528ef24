/*
 * Three outcomes with values 0, 1 and 2 in declaration order, so default(UpdaterStatus) is True.
 */
namespace dordeRa.Entity
{
    internal enum UpdaterStatus
    {
        True,
        False,
        Error
    }
}
