/*
 * Keeps a KSN discovery service on or off in step with configuration. The constructor subscribes
 * to subset updates. When an updated subset type is one of the monitored ones, it gets a
 * permission checker, refreshes it, and hands its detect permission to the subclass's
 * SetDiscoveryServiceState.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Configuration.SecurityForExchange.Ksn;
using Enterprise.Configuration;
using Enterprise.Configuration.UpdateNotifications;

namespace Common.Ksn
{
    public abstract class KseKsnOnOffSwitcherBase
    {
        protected static readonly IEnumerable<Type> DefaultMonitoredSubsetTypes = new[] {typeof(IKsnCloudSettingsSubset4)};

        private readonly IConfigurationLoader _configurationLoader;

        protected KseKsnOnOffSwitcherBase(IConfigurationLoader configurationLoader,
                                          IAfterSubsetUpdatedEventSource subsetUpdatedEventSource,
                                          IEnumerable<Type> monitoredSubsetTypes,
                                          Func<IKseKsnStatisticsPermissionChecker> getKsnStatisticsPermissionChecker)
        {
            _configurationLoader = configurationLoader;
            subsetUpdatedEventSource.AfterSubsetUpdated += subsetType =>
            {
                if (monitoredSubsetTypes.Contains(subsetType))
                {
                    // The checker is fetched through the factory at each event, not at
                    // construction, so it may be created after the switcher, as the tests do.
                    var checker = getKsnStatisticsPermissionChecker();
                    checker.RefreshPermissions();
                    SetDiscoveryServiceState(checker.IsDetectByKsnAllowed);
                }
            };
        }

        public bool IsKsnStatisticsEnabled()
        {
            // Reads the flag from configuration on every call, with no caching.
            return _configurationLoader.Load<IKsnCloudSettingsSubset4>().IsKsnEnabled;
        }

        protected abstract void SetDiscoveryServiceState(bool discoveryEnabled);
    }
}
