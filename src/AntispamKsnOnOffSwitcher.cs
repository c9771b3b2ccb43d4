/*
 * Decides whether antispam KSN cloud detection is on and passes KSN discovery on/off requests to
 * the antispam infrastructure. The base class receives the configuration loader, the update event
 * source, the monitored subset types and the statistics permission checker factory. The base class
 * calls SetDiscoveryServiceState with the new state. IsDetectByKsnEnabled reads current
 * configuration on every call rather than holding a cached value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Ksn;
using Configuration.SecurityForExchange.Antispam.BusinessRules;
using Configuration.SecurityForExchange.Ksn;
using Configuration.SecurityForExchange.Licensing;
using Enterprise.Configuration;
using Enterprise.Configuration.UpdateNotifications;
using Enterprise.Scanning.Antispam;
using Exchange.Scanning.Antispam.Interop;
using Enterprise.AI.Interop;

namespace Common.X64.Ksn
{
    public sealed class AntispamKsnOnOffSwitcher : KseKsnOnOffSwitcherBase, IAntispamKsnEnabledChecker
    {
        /// <summary>
        /// The three antispam-related subsets are joined with the base defaults, and Union drops
        /// any type listed in both.
        /// </summary>
        public static readonly IEnumerable<Type> MonitoredSubsetTypes = new[] {typeof(IKsnCloudSettingsSubset4),
                                                                               typeof(ILicensingStatusSubset),
                                                                               typeof(IAntispamAdvancedSettings2)}.
            Union(DefaultMonitoredSubsetTypes);

        /// <summary>
        /// Invoked on every state change, so the infrastructure is resolved only when needed rather
        /// than at construction.
        /// </summary>
        private readonly Func<AntispamInfrastructure> _getAntispamInfrastructure;
        private readonly IConfigurationLoader _configurationLoader;

        public AntispamKsnOnOffSwitcher(Func<AntispamInfrastructure> getAntispamInfrastructure,
                                        Func<IKseKsnStatisticsPermissionChecker> getKsnStatisticsPermissionChecker,
                                        IConfigurationLoader configurationLoader,
                                        IAfterSubsetUpdatedEventSource subsetUpdatedEventSource) :
            base(configurationLoader, subsetUpdatedEventSource, MonitoredSubsetTypes, getKsnStatisticsPermissionChecker)
        {
            _getAntispamInfrastructure = getAntispamInfrastructure;
            _configurationLoader = configurationLoader;
        }

        /// <summary>
        /// All three subsets are loaded afresh on each call, so a configuration change applies on
        /// the next call without any notification.
        /// </summary>
        public bool IsDetectByKsnEnabled()
        {
            return AntispamKsnConfigurationHelper.IsDetectByKsnEnabled(_configurationLoader.Load<IKsnCloudSettingsSubset4>(), 
                                                                       _configurationLoader.Load<ILicensingStatusSubset>(),
                                                                       _configurationLoader.Load<IAntispamAdvancedSettings2>());
        }

        /// <summary>
        /// The cast requires the returned infrastructure to be a KsnInfrastructure; any other type
        /// throws InvalidCastException.
        /// </summary>
        protected override void SetDiscoveryServiceState(bool discoveryEnabled)
        {
            ((KsnInfrastructure)_getAntispamInfrastructure()).SetKsnDiscoveryState(discoveryEnabled);
        }
    }
}
