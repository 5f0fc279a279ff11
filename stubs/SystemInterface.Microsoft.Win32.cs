// Stand-in for SystemWrapper's SystemInterface.Microsoft.Win32, a package that can't be had here:
// only the members that the setup calls, with classes that hand on to Microsoft.Win32.Registry
// (which Mono implements).
using System;
using Microsoft.Win32;

namespace SystemInterface.Microsoft.Win32
{
    public interface IRegistry
    {
        IRegistryKey LocalMachine { get; }
        object GetValue(string keyName, string valueName, object defaultValue);
        void SetValue(string keyName, string valueName, object value);
    }

    public interface IRegistryKey : IDisposable
    {
        IRegistryKey OpenBaseKey(RegistryHive hKey, RegistryView view);
        IRegistryKey OpenSubKey(string name);
        string[] GetSubKeyNames();
        object GetValue(string name);
    }

    public class RegistryWrap : IRegistry
    {
        public IRegistryKey LocalMachine => new RegistryKeyWrap(Registry.LocalMachine);

        public object GetValue(string keyName, string valueName, object defaultValue) =>
            Registry.GetValue(keyName, valueName, defaultValue);

        public void SetValue(string keyName, string valueName, object value) =>
            Registry.SetValue(keyName, valueName, value);
    }

    public class RegistryKeyWrap : IRegistryKey
    {
        private readonly RegistryKey _key;

        public RegistryKeyWrap(RegistryKey key)
        {
            _key = key;
        }

        public IRegistryKey OpenBaseKey(RegistryHive hKey, RegistryView view) =>
            new RegistryKeyWrap(RegistryKey.OpenBaseKey(hKey, view));

        public IRegistryKey OpenSubKey(string name)
        {
            var subKey = _key.OpenSubKey(name);
            return subKey == null ? null : new RegistryKeyWrap(subKey);
        }

        public string[] GetSubKeyNames() => _key.GetSubKeyNames();

        public object GetValue(string name) => _key.GetValue(name);

        public void Dispose() => _key.Dispose();
    }
}
