/*
 * Base for permission checkers: subclasses implement RefreshPermissions and report through
 * SetPermissions, which stores the statistics and detect flags and logs all three.
 */
using Enterprise.Common.Logging;

namespace Common.Ksn
{
    public abstract class KseKsnStatisticsPermissionCheckerBase : IKseKsnStatisticsPermissionChecker
    {
        private readonly IComponentLogger _logger;

        protected KseKsnStatisticsPermissionCheckerBase(IComponentLogger logger)
        {
            _logger = logger;
        }

        public bool IsStatisticsAllowed { get; private set; }

        public bool IsDetectByKsnAllowed { get; private set; }

        public abstract void RefreshPermissions();

        /// <summary>
        /// sampleSendingAllowed is only logged; no property keeps it.
        /// </summary>
        protected void SetPermissions(bool statisticsAllowed, bool sampleSendingAllowed, bool detectByKsnAllowed)
        {
            IsStatisticsAllowed = statisticsAllowed;
            IsDetectByKsnAllowed = detectByKsnAllowed;
            _logger.Info($"KSN statistics {statisticsAllowed}, samples {sampleSendingAllowed}, detect {detectByKsnAllowed}");
        }
    }
}
