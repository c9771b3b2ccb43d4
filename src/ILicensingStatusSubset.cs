/*
 * Settings subset whose licence validity flag gates KSN detection.
 */
namespace Configuration.SecurityForExchange.Licensing
{
    public interface ILicensingStatusSubset
    {
        bool IsLicenseValid { get; }
    }
}
