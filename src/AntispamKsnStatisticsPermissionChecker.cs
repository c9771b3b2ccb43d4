/*
 * Builds KSN statistics permissions for antispam from an enabled checker resolved through a
 * factory, both at construction and on every refresh.
 */
using System;
using Common.Ksn;
using Enterprise.Common.Logging;
using Enterprise.Scanning.Antispam;

namespace Common.X64.Ksn
{
    public sealed class AntispamKsnStatisticsPermissionChecker : KseKsnStatisticsPermissionCheckerBase
    {
        private readonly Func<IAntispamKsnEnabledChecker> _getKsnStatisticsEnabledChecker;

        public AntispamKsnStatisticsPermissionChecker(Func<IAntispamKsnEnabledChecker> getKsnStatisticsEnabledChecker, 
                                                      IComponentLogger logger) : 
            base(logger)
        {
            _getKsnStatisticsEnabledChecker = getKsnStatisticsEnabledChecker;

            // Runs during construction so permissions are set before first use, which means the
            // factory must already resolve at this point.
            RefreshPermissions();
        }

        public override void RefreshPermissions()
        {
            // The factory is invoked twice per refresh, and the middle permission is always false.
            SetPermissions(_getKsnStatisticsEnabledChecker().IsKsnStatisticsEnabled(), 
                           false, 
                           _getKsnStatisticsEnabledChecker().IsDetectByKsnEnabled());
        }
    }
}
