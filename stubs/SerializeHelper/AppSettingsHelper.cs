// Stand-in for AppSettingsHelper<T> of the SerializeHelper package, which the registry here does not
// serve: keeps one settings object, which LoadSettings reads from and SaveSettings writes to an XML
// file named after the application title under the user's application-data folder.
using System;
using System.IO;
using System.Xml.Serialization;

namespace SerializeHelper
{
    public class AppSettingsHelper<T>
    {
        private readonly XmlSerializer serializer = new XmlSerializer(typeof(T));
        private T settings;

        public AppSettingsHelper(string applicationTitle, T defaultSettings)
        {
            settings = defaultSettings;
            AppSettingsFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                applicationTitle, applicationTitle + ".xml");
        }

        public string AppSettingsFilePath { get; }

        public T LoadSettings()
        {
            if (File.Exists(AppSettingsFilePath))
                using (var stream = File.OpenRead(AppSettingsFilePath))
                    settings = (T)serializer.Deserialize(stream);
            return settings;
        }

        public void SaveSettings()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(AppSettingsFilePath));
            using (var stream = File.Create(AppSettingsFilePath))
                serializer.Serialize(stream, settings);
        }
    }
}
