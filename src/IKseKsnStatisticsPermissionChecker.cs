/*
 * Callers call RefreshPermissions before reading IsDetectByKsnAllowed, as the switcher does.
 */
namespace Common.Ksn
{
    public interface IKseKsnStatisticsPermissionChecker
    {
        bool IsDetectByKsnAllowed { get; }

        void RefreshPermissions();
    }
}
