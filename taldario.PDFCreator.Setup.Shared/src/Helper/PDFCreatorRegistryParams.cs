/*
 * Stores setup parameters as string values under one registry key derived from the edition's
 * settings path, going through an injected registry wrapper. Reads and writes swallow any
 * exception, so a registry failure never stops the caller, and a failed read returns the given
 * default. The campaign and UUID overwrite earlier values, while the traffic source is kept once
 * set.
 */
using System;
using SystemInterface.IO;
using SystemInterface.Microsoft.Win32;

namespace taldario.PDFCreator.Setup.Shared.Helper
{
    public class PDFCreatorRegistryParams
    {
        public const string CampaignParameterName = "cmp";
        public const string TrafficSourceParameterName = "key1";
        public const string UuidParameterName = "key2";

        private readonly IRegistry _registry;
        private string _baseRegKey;

        public PDFCreatorRegistryParams(IEditionProperties editionProperties, IRegistry registry)
        {
            // Every parameter shares this one key, fixed at construction.
            _baseRegKey = PathSafe.Combine("HKEY_LOCAL_MACHINE", editionProperties.RegistrySettingsPath, "Parameters");
            _registry = registry;
        }

        private void WriteRegKeySafe(string key, string name, string value)
        {
            try
            {
                _registry.SetValue(key, name, value);
            }
            catch (Exception)
            {
            }
        }

        private string GetRegKeySafe(string key, string name, string defaultValue)
        {
            try
            {
                // A null from GetValue makes ToString throw, which falls to the catch and yields
                // defaultValue.
                return _registry.GetValue(key, name, defaultValue).ToString();
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        public void WriteUuid(string value)
        {
            // The stored value gets a prefix, so "abc" is written as "pdfc_abc".
            WriteRegKeySafe(_baseRegKey, UuidParameterName, "pdfc_" + value);
        }

        public void WriteCampaign(string campaign)
        {
            WriteRegKeySafe(_baseRegKey, CampaignParameterName, campaign);
        }

        public void WriteTrafficSource(string value)
        {
            // Only a missing, empty or whitespace value is replaced, so the first non-blank
            // traffic source is kept.
            if (string.IsNullOrWhiteSpace(GetRegKeySafe(_baseRegKey, TrafficSourceParameterName, "")))
                WriteRegKeySafe(_baseRegKey, TrafficSourceParameterName, value);
        }
    }
}
