/*
 * Keeps a newest-first list of file paths and a string-to-string settings dictionary, both loaded
 * from two XML files in the roaming ApplicationData folder when an instance is constructed. Load
 * failures are swallowed and leave empty collections, so a missing or unreadable file simply
 * starts fresh. RecordFile and every property setter change only memory; nothing reaches disk
 * until Persist rewrites both files. The typed properties read settings by fixed string keys and
 * fall back to defaults when a key is absent or unparsable. The nested SerializableDictionary
 * defines the item/key/value XML layout the settings file uses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;
using XS26.ViewModel;

namespace XS26
{
    public class RecentFileProvider : ISettingsProvider
    {
        /// <summary>
        /// Full paths, newest first; RecordFile caps it at ten, but a list loaded from disk is not
        /// trimmed until the next RecordFile call.
        /// </summary>
        private List<string> _files;
        /// <summary>
        /// Every value is stored as a string; boolean settings go through bool.ToString, so they
        /// are saved as "True" or "False".
        /// </summary>
        private SerializableDictionary<string, string> _settings;

        /// <summary>
        /// Both paths are fixed file names under the user's ApplicationData folder, resolved once
        /// per instance.
        /// </summary>
        private readonly FileInfo _repositoryInfo = new FileInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "BSCXRecentFiles.xml"));
        private readonly FileInfo _settingsRepositoryInfo = new FileInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "BSCXSettings.xml"));

        public RecentFileProvider()
        {
            // Each file is loaded in its own try block, so a corrupt recent-files file does not
            // stop the settings from loading, and vice versa; the `as` cast yields null if the
            // content is not the expected type.
            try
            {
                if (_repositoryInfo.Exists)
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(List<string>));
                    using (FileStream stream = _repositoryInfo.OpenRead())
                        _files = serializer.Deserialize(stream) as List<string>;
                }
            }
            catch (Exception)
            {
            }
            try
            {
                if (_settingsRepositoryInfo.Exists)
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(SerializableDictionary<string, string>));
                    using (FileStream stream = _settingsRepositoryInfo.OpenRead())
                        _settings = serializer.Deserialize(stream) as SerializableDictionary<string, string>;
                }
            }
            catch (Exception)
            {
            }
            // Covers every failure path (no file, an exception, a type mismatch), so the rest of
            // the class can use both collections without null checks.
            if (_files == null)
            {
                _files = new List<string>();
            }
            if (_settings == null)
            {
                _settings = new SerializableDictionary<string, string>();
            }
        }

        /// <summary>
        /// Moves or inserts the path at the front, matching by exact string. Example: [A, B, C]
        /// with B recorded gives [B, A, C]; recording a new path onto ten entries inserts it first
        /// and drops the oldest last entry.
        /// </summary>
        public void RecordFile(FileInfo savedFile)
        {
            if (_files.Contains(savedFile.FullName))
                _files.Remove(savedFile.FullName);
            _files.Insert(0, savedFile.FullName);
            while (_files.Count > 10)
                _files.RemoveAt(_files.Count - 1);
        }

        /// <summary>
        /// Writes both collections, deleting each old file first, so both are fully replaced. No
        /// exception is caught here, so an I/O failure on the first file leaves the second
        /// unwritten.
        /// </summary>
        public void Persist()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(List<string>));
            if (_repositoryInfo.Exists)
                _repositoryInfo.Delete();

            using (FileStream stream = _repositoryInfo.OpenWrite())
            {
                // Truncates the stream so any leftover bytes from an existing file cannot trail
                // the new XML.
                stream.SetLength(0);
                serializer.Serialize(stream, _files);
            }

            serializer = new XmlSerializer(typeof(SerializableDictionary<string, string>));
            if (_settingsRepositoryInfo.Exists)
                _settingsRepositoryInfo.Delete();

            using (FileStream stream = _settingsRepositoryInfo.OpenWrite())
            {
                stream.SetLength(0);
                serializer.Serialize(stream, _settings);
            }
        }

        /// <summary>
        /// Returns the saved directory only if it still exists. An invalid stored path throws
        /// inside the try and is ignored, so both cases fall back to the Personal (Documents)
        /// folder.
        /// </summary>
        public DirectoryInfo LastDirectory
        {
            get
            {
                if (_settings.ContainsKey("LastDirectory"))
                    try
                    {
                        DirectoryInfo info = new DirectoryInfo(_settings["LastDirectory"]);
                        if (info.Exists)
                            return info;
                    }
                    catch { }
                return new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
            }
            set { _settings["LastDirectory"] = value.FullName; }
        }

        /// <summary>
        /// Null when no language has been stored.
        /// </summary>
        public string Language
        {
            get 
            {
                if (_settings.ContainsKey("Language"))
                    return _settings["Language"];
                return null; 
            }
            set { _settings["Language"] = value; }
        }

        /// <summary>
        /// Defaults to true both when the key is absent and when its text does not parse as a
        /// boolean.
        /// </summary>
        public bool ShowAboutOnStartup
        {
            get 
            { 
                if (_settings.ContainsKey("ShowAboutOnStartup"))
                {
                    bool result;
                    if (Boolean.TryParse(_settings["ShowAboutOnStartup"], out result))
                        return result;
                    return true;
                }
                return true; 
            }
            set { _settings["ShowAboutOnStartup"] = value.ToString(); }
        }

        public bool ShowResponseTimeDifferenceAlert
        {
            get
            {
                if (_settings.ContainsKey("ShowResponseTimeDifferenceAlert"))
                {
                    bool result;
                    if (Boolean.TryParse(_settings["ShowResponseTimeDifferenceAlert"], out result))
                        return result;
                    return true;
                }
                return true;
            }
            set { _settings["ShowResponseTimeDifferenceAlert"] = value.ToString(); }
        }

        /// <summary>
        /// Lazily yields the recorded files that exist at enumeration time. Missing ones are
        /// skipped but stay in _files, so they reappear if the file comes back.
        /// </summary>
        public IEnumerable<FileInfo> RecentFiles()
        {
            foreach (string f in _files)
            {
                FileInfo fi = new FileInfo(f);
                if (fi.Exists)
                    yield return fi;
            }
        }

        /// <summary>
        /// Absent key gives false, but a present value that fails to parse gives true.
        /// DisableSoftwareUpdateFeature and AnalogInputFeature follow the same pattern.
        /// </summary>
        public bool EuroIcons
        {
            get
            {
                if (_settings.ContainsKey("EuroIcons"))
                {
                    bool result;
                    if (Boolean.TryParse(_settings["EuroIcons"], out result))
                        return result;
                    return true;
                }
                return false;
            }
            set { _settings["EuroIcons"] = value.ToString(); }
        }

        public string LastEthernetProtocol
        {
            get
            {
                if (_settings.ContainsKey("LastEthernetProtocol"))
                    return _settings["LastEthernetProtocol"];
                return null;
            }
            set { _settings["LastEthernetProtocol"] = value; }
        }

        public bool ShowSoftwareUpdateOnStartup
        {
            get
            {
                if (_settings.ContainsKey("ShowSoftwareUpdateOnStartup"))
                {
                    bool result;
                    if (Boolean.TryParse(_settings["ShowSoftwareUpdateOnStartup"], out result))
                        return result;
                    return true;
                }
                return true;
            }
            set { _settings["ShowSoftwareUpdateOnStartup"] = value.ToString(); }
        }

        public string LastSoftwareUpdateIndexViewed
        {
            get
            {
                if (_settings.ContainsKey("LastSoftwareUpdateIndexViewed"))
                    return _settings["LastSoftwareUpdateIndexViewed"];
                return null;
            }
            set { _settings["LastSoftwareUpdateIndexViewed"] = value; }
        }

        public bool DisableSoftwareUpdateFeature
        {
            get
            {
                if (_settings.ContainsKey("DisableSoftwareUpdateFeature"))
                {
                    bool result;
                    if (Boolean.TryParse(_settings["DisableSoftwareUpdateFeature"], out result))
                        return result;
                    return true;
                }
                return false;
            }
            set { _settings["DisableSoftwareUpdateFeature"] = value.ToString(); }
        }

        public bool AnalogInputFeature
        {
            get
            {
                if (_settings.ContainsKey("AnalogInputFeature"))
                {
                    bool result;
                    if (Boolean.TryParse(_settings["AnalogInputFeature"], out result))
                        return result;
                    return true;
                }
                return false;
            }
            set { _settings["AnalogInputFeature"] = value.ToString(); }
        }

        /// <summary>
        /// A Dictionary subclass that writes its own XML through IXmlSerializable, producing a
        /// "dictionary" root whose children are item elements, each with a key and a value.
        /// </summary>
        [XmlRoot("dictionary")]
        public class SerializableDictionary<TKey, TValue>
        : Dictionary<TKey, TValue>, IXmlSerializable
        {
            public XmlSchema GetSchema()
            {
                return null;
            }

            /// <summary>
            /// Expects the reader on the wrapper element. An empty wrapper means no items, so it
            /// returns right after stepping past it. Each item is read as item/key/value, and Add
            /// throws on a duplicate key. MoveToContent skips whitespace, so the loop test sees
            /// either the next item or the wrapper's end tag, which the final ReadEndElement
            /// consumes.
            /// </summary>
            public void ReadXml(System.Xml.XmlReader reader)
            {
                XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
                XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

                bool wasEmpty = reader.IsEmptyElement;
                reader.Read();

                if (wasEmpty)
                    return;

                while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
                {
                    reader.ReadStartElement("item");

                    reader.ReadStartElement("key");
                    TKey key = (TKey)keySerializer.Deserialize(reader);
                    reader.ReadEndElement();

                    reader.ReadStartElement("value");
                    TValue value = (TValue)valueSerializer.Deserialize(reader);
                    reader.ReadEndElement();

                    this.Add(key, value);

                    reader.ReadEndElement();
                    reader.MoveToContent();
                }
                reader.ReadEndElement();
            }

            /// <summary>
            /// Writes only the items; the caller's serializer emits the wrapper element. Each key
            /// and value is nested in an element produced by its own XmlSerializer, so a string
            /// entry becomes item &gt; key &gt; string and item &gt; value &gt; string. This
            /// matches what ReadXml expects.
            /// </summary>
            public void WriteXml(System.Xml.XmlWriter writer)
            {
                XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
                XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

                foreach (TKey key in this.Keys)
                {
                    writer.WriteStartElement("item");

                    writer.WriteStartElement("key");
                    keySerializer.Serialize(writer, key);
                    writer.WriteEndElement();

                    writer.WriteStartElement("value");
                    TValue value = this[key];
                    valueSerializer.Serialize(writer, value);
                    writer.WriteEndElement();

                    writer.WriteEndElement();
                }
            }
        }
    }
}
