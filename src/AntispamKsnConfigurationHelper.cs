/*
 * Decides whether antispam may detect by KSN: the KSN, licence and antispam settings must all be
 * true, so any single false flag disables it.
 */
using Configuration.SecurityForExchange.Ksn;
using Configuration.SecurityForExchange.Licensing;
using Enterprise.Scanning.Antispam;

namespace Configuration.SecurityForExchange.Antispam.BusinessRules
{
    public static class AntispamKsnConfigurationHelper
    {
        public static bool IsDetectByKsnEnabled(IKsnCloudSettingsSubset4 ksnCloudSettings,
                                                ILicensingStatusSubset licensingStatus,
                                                IAntispamAdvancedSettings2 antispamAdvancedSettings)
        {
            // The && operators short-circuit left to right, so once KSN is off the licence and
            // antispam settings are not read.
            return ksnCloudSettings.IsKsnEnabled && licensingStatus.IsLicenseValid && antispamAdvancedSettings.UseKsn;
        }
    }
}
