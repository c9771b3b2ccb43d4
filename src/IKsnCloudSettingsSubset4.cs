/*
 * Settings subset holding the KSN on/off flag, monitored by default.
 */
namespace Configuration.SecurityForExchange.Ksn
{
    public interface IKsnCloudSettingsSubset4
    {
        bool IsKsnEnabled { get; }
    }
}
