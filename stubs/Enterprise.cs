// Stand-in for the hosting platform.
using System;
using System.Collections;
using Castle.Components.DictionaryAdapter;

namespace Enterprise.Configuration
{
    public interface IConfigurationLoader
    {
        T Load<T>();
    }

    public sealed class ConfigurationStore : IConfigurationLoader, UpdateNotifications.IAfterSubsetUpdatedEventSource
    {
        private readonly Hashtable _table = new Hashtable();
        private readonly DictionaryAdapterFactory _adapterFactory = new DictionaryAdapterFactory();

        public event Action<Type> AfterSubsetUpdated;

        public T Load<T>()
        {
            return _adapterFactory.GetAdapter<T>(_table);
        }

        public void Save<T>(string name, object value)
        {
            _table[name] = value;
            AfterSubsetUpdated?.Invoke(typeof(T));
        }
    }
}

namespace Enterprise.Configuration.UpdateNotifications
{
    public interface IAfterSubsetUpdatedEventSource
    {
        event Action<Type> AfterSubsetUpdated;
    }
}

namespace Enterprise.Common.Logging
{
    public interface IComponentLogger
    {
        void Info(string message);
    }

    public sealed class ConsoleLogger : IComponentLogger
    {
        public void Info(string message)
        {
            Console.WriteLine(message);
        }
    }
}

namespace Enterprise.Scanning.Antispam
{
    public interface IAntispamAdvancedSettings2
    {
        bool UseKsn { get; }
    }

    public interface IAntispamKsnEnabledChecker
    {
        bool IsKsnStatisticsEnabled();
        bool IsDetectByKsnEnabled();
    }
}

namespace Enterprise.AI.Interop
{
    public class AntispamInfrastructure
    {
    }
}

namespace Exchange.Scanning.Antispam.Interop
{
    public sealed class KsnInfrastructure : Enterprise.AI.Interop.AntispamInfrastructure
    {
        public bool IsKsnDiscoveryEnabled { get; private set; }

        public void SetKsnDiscoveryState(bool enabled)
        {
            IsKsnDiscoveryEnabled = enabled;
        }
    }
}
