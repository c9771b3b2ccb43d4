/*
 * Tests the KSN switching wiring against one in-memory store that is both the configuration loader
 * and the update event source. Each Save stores a value under a key and raises the update event
 * for its type argument, so the switch is expected to react only to saves typed as a monitored
 * subset.
 */
using Common.X64.Ksn;
using Configuration.SecurityForExchange.Ksn;
using Configuration.SecurityForExchange.Licensing;
using Enterprise.Common.Logging;
using Enterprise.Configuration;
using Enterprise.Scanning.Antispam;
using Exchange.Scanning.Antispam.Interop;
using Xunit;

namespace Security.Tests
{
    public class AntispamKsnTests
    {
        private readonly ConfigurationStore _store = new ConfigurationStore();
        private readonly KsnInfrastructure _engine = new KsnInfrastructure();
        private readonly AntispamKsnOnOffSwitcher _switcher;
        private AntispamKsnStatisticsPermissionChecker _checker;

        public AntispamKsnTests()
        {
            // _checker is still null here; the lambda reads the field when it is invoked, so the
            // switcher gets the checker assigned on the next line.
            _switcher = new AntispamKsnOnOffSwitcher(() => _engine, () => _checker, _store, _store);
            _checker = new AntispamKsnStatisticsPermissionChecker(() => _switcher, new ConsoleLogger());
        }

        [Fact]
        public void MonitoredUpdateRefreshesPermissionsAndSwitchesDiscovery()
        {
            _store.Save<ILicensingStatusSubset>("IsLicenseValid", true);
            _store.Save<IAntispamAdvancedSettings2>("UseKsn", true);
            // The flag is stored, but the event is raised for string rather than the KSN subset,
            // so discovery is expected to stay off.
            _store.Save<string>("IsKsnEnabled", true);
            Assert.False(_engine.IsKsnDiscoveryEnabled);

            _store.Save<IKsnCloudSettingsSubset4>("IsKsnEnabled", true);
            Assert.True(_engine.IsKsnDiscoveryEnabled);

            // Statistics are expected to stay allowed while discovery turns off, so only detection
            // depends on UseKsn.
            _store.Save<IAntispamAdvancedSettings2>("UseKsn", false);
            Assert.True(_checker.IsStatisticsAllowed);
            Assert.False(_engine.IsKsnDiscoveryEnabled);
        }

        [Fact]
        public void DetectByKsnNeedsKsnLicenceAndUseKsn()
        {
            _store.Save<IAntispamAdvancedSettings2>("UseKsn", true);
            _store.Save<IKsnCloudSettingsSubset4>("IsKsnEnabled", true);
            // The licence flag has not been saved yet, so detection is expected to be off.
            Assert.False(_switcher.IsDetectByKsnEnabled());

            _store.Save<ILicensingStatusSubset>("IsLicenseValid", true);
            Assert.True(_switcher.IsDetectByKsnEnabled());
        }
    }
}
