using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using Lannoro.Client.Return;

namespace Lannoro.Client
{
    /// <summary>
    /// The scenarios the store licenses to this device (whitelist.xml.cy8, encrypted with Crypt):
    /// &lt;whitelist device="..." timestamp="..."&gt;&lt;scenario guid="..." expires="..." .../&gt;&lt;/whitelist&gt;
    /// It holds only for the device id it names. The revisions of the last saved whitelist are kept in the hidden file.
    /// </summary>
    internal sealed class Whitelist
    {
        private Config config;
        private string device;
        public DateTime timestamp;
        public List<Scenario> scenarios = new List<Scenario>();
        private Dictionary<string, string> savedRevisions = new Dictionary<string, string>();

        public Whitelist()
        {
            config = Config.Get();
        }

        public Whitelist(string product)
        {
            config = Config.Get(product);
        }

        public bool FileExists
        {
            get { return File.Exists(config.WhitelistFilename()); }
        }

        public void Load()
        {
            string file = config.WhitelistFilename();
            if (!File.Exists(file))
                throw new WhitelistNotFound();
            Load(file);
        }

        public void Load(string path)
        {
            try
            {
                using (FileStream fs = File.OpenRead(path))
                    LoadFromStream(fs);
            }
            catch (FileNotFoundException) { throw new WhitelistNotFound(); }
            catch (DirectoryNotFoundException) { throw new WhitelistNotFound(); }
            catch (UnauthorizedAccessException) { throw new AccessDenied(); }
        }

        public void LoadFromStream(Stream stream)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                using (Crypt crypt = new Crypt(stream, Crypt.Direction.Decrypt))
                {
                    if (!crypt.FlushFinal())
                        throw new CorruptedData();
                    doc.Load(crypt);
                }
                XmlElement root = doc.DocumentElement;
                if (root.Name != "whitelist")
                    throw new CorruptedData();
                device = root.GetAttribute("device");
                timestamp = DateTime.Parse(root.GetAttribute("timestamp"), CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal);
                scenarios.Clear();
                foreach (XmlElement e in root.GetElementsByTagName("scenario"))
                {
                    Scenario s = new Scenario();
                    s.guid = new Guid(e.GetAttribute("guid")).ToString();
                    s.group = e.GetAttribute("group");
                    s.licenseId = e.GetAttribute("licenseId");
                    s.revision = e.GetAttribute("revision");
                    s.sku = e.GetAttribute("sku");
                    if (e.HasAttribute("expires"))
                        s.expires = DateTime.Parse(e.GetAttribute("expires"), CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal);
                    s.scenarioFilename = e.GetAttribute("scenarioFilename");
                    s.scenarioZipname = e.GetAttribute("scenarioZipname");
                    s.scenarioUrl = e.GetAttribute("scenarioUrl");
                    s.materialFilename = e.GetAttribute("materialFilename");
                    s.materialZipname = e.GetAttribute("materialZipname");
                    s.materialUrl = e.GetAttribute("materialUrl");
                    scenarios.Add(s);
                }
            }
            catch (CorruptedData)
            {
                Log.WriteLine("The whitelist is corrupt.");
                throw;
            }
            catch (Exception e)
            {
                Log.WriteException(e, "The whitelist could not be read.");
                throw new CorruptedData();
            }
        }

        /// <summary>The whitelist must be made for this device, and not later than the clock says.</summary>
        private void Validate()
        {
            config.DeviceId();
            if (String.IsNullOrEmpty(device) || timestamp == default(DateTime))
                throw new ValidationError();
            try
            {
                if (!config.CompareDeviceId(device))
                    throw new DeviceIDError();
            }
            catch (FormatException)
            {
                throw new ValidationError();
            }
            if (timestamp > Util.GetTimestamp().AddDays(1))
                throw new ClockError();
        }

        public void ValidateExistingWhitelist()
        {
            Validate();
        }

        public void ValidateNewWhitelist()
        {
            Validate();
        }

        public void FindFilesOnDisk()
        {
            string scenarioFolder = config.LannoroScenarioFolder();
            string materialFolder = config.LannoroMaterialFolder();
            foreach (Scenario s in scenarios)
            {
                s.FindFilesOnDisk(scenarioFolder, materialFolder);
                // A scenario on disk is a practice one as its header says.
                if (s.scenarioFilenameOnDisk == null)
                    continue;
                try
                {
                    s.practice = Scenario.LoadHeaderDirect(s.scenarioFilenameOnDisk).practice;
                }
                catch (Exception e)
                {
                    Log.WriteException(e, "Corrupt scenario on disk: " + s.scenarioFilenameOnDisk);
                    s.scenarioFilenameOnDisk = null;
                }
            }
        }

        /// <summary>Reads the revisions kept in the hidden file.</summary>
        public void LoadScenarioHeaderInfo()
        {
            savedRevisions.Clear();
            string hidden = config.LannoroHiddenFile();
            if (!File.Exists(hidden))
                return;
            try
            {
                XmlDocument doc = new XmlDocument();
                using (FileStream fs = File.OpenRead(hidden))
                using (Crypt crypt = new Crypt(fs, Crypt.Direction.Decrypt))
                {
                    if (!crypt.FlushFinal())
                        throw new CorruptedData();
                    doc.Load(crypt);
                }
                foreach (XmlElement e in doc.DocumentElement.GetElementsByTagName("scenario"))
                    savedRevisions[e.GetAttribute("guid")] = e.GetAttribute("revision");
            }
            catch (Exception e)
            {
                Log.WriteException(e, "The hidden file could not be read: " + hidden);
            }
        }

        public Scenario GetScenario(string guid)
        {
            Guid id = new Guid(guid);
            foreach (Scenario s in scenarios)
            {
                if (new Guid(s.guid) == id)
                    return s;
            }
            throw new NoLicense();
        }

        public List<ScenarioInfo> GetListOfScenariosFoundOnDisk()
        {
            return GetListOfScenariosFoundOnDiskAsScenarioList().ConvertAll(s => s.GetScenarioInfo());
        }

        public List<PatientCaseInfo> GetListOfPatientCasesFoundOnDisk()
        {
            return GetListOfPatientCasesFoundOnDiskAsScenarioList().ConvertAll(s => s.GetPatientCaseInfo());
        }

        public List<Scenario> GetListOfScenariosFoundOnDiskAsScenarioList()
        {
            return scenarios.FindAll(s => s.scenarioFilenameOnDisk != null && !s.IsPatientCase);
        }

        public List<Scenario> GetListOfPatientCasesFoundOnDiskAsScenarioList()
        {
            return scenarios.FindAll(s => s.scenarioFilenameOnDisk != null && s.IsPatientCase);
        }

        public List<Scenario> GetListOfScenariosMissingOnDisk()
        {
            return scenarios.FindAll(s => s.scenarioFilenameOnDisk == null ||
                (!String.IsNullOrEmpty(s.materialFilename) && s.materialFilenameOnDisk == null));
        }

        /// <summary>Scenarios on disk whose revision differs from the one saved with the last whitelist.</summary>
        public List<Scenario> FindScenariosToUpdate()
        {
            return scenarios.FindAll(s => s.scenarioFilenameOnDisk != null &&
                savedRevisions.ContainsKey(s.guid) && savedRevisions[s.guid] != s.revision);
        }

        public bool AreThereMissingOrOldScenarios()
        {
            return GetListOfScenariosMissingOnDisk().Count > 0 || FindScenariosToUpdate().Count > 0;
        }

        private void WriteEncrypted(string file, Action<XmlWriter> write)
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                using (FileStream fs = File.Create(file))
                    WriteEncrypted(fs, write);
            }
            catch (Exception e)
            {
                Log.WriteException(e, "Writing failed: " + file);
                throw new AccessDenied();
            }
        }

        private static void WriteEncrypted(Stream stream, Action<XmlWriter> write)
        {
            using (Crypt crypt = new Crypt(stream, Crypt.Direction.Encrypt))
            {
                using (XmlWriter w = XmlWriter.Create(crypt, Lannoro.Util.DefaultXmlWriterSettings))
                    write(w);
                crypt.FlushFinal();
            }
        }

        public void Save()
        {
            WriteEncrypted(config.WhitelistFilename(), w =>
            {
                w.WriteStartElement("whitelist");
                w.WriteAttributeString("device", device);
                w.WriteAttributeString("timestamp", timestamp.ToString("o", CultureInfo.InvariantCulture));
                foreach (Scenario s in scenarios)
                {
                    w.WriteStartElement("scenario");
                    w.WriteAttributeString("guid", s.guid);
                    w.WriteAttributeString("group", s.group);
                    w.WriteAttributeString("licenseId", s.licenseId);
                    w.WriteAttributeString("revision", s.revision);
                    w.WriteAttributeString("sku", s.sku);
                    if (s.expires.HasValue)
                        w.WriteAttributeString("expires", s.expires.Value.ToString("o", CultureInfo.InvariantCulture));
                    w.WriteAttributeString("scenarioFilename", s.scenarioFilename);
                    w.WriteAttributeString("scenarioZipname", s.scenarioZipname);
                    w.WriteAttributeString("scenarioUrl", s.scenarioUrl);
                    w.WriteAttributeString("materialFilename", s.materialFilename);
                    w.WriteAttributeString("materialZipname", s.materialZipname);
                    w.WriteAttributeString("materialUrl", s.materialUrl);
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            });
        }

        public void SaveHiddenData()
        {
            WriteEncrypted(config.LannoroHiddenFile(), w =>
            {
                w.WriteStartElement("hidden");
                foreach (Scenario s in scenarios)
                {
                    w.WriteStartElement("scenario");
                    w.WriteAttributeString("guid", s.guid);
                    w.WriteAttributeString("revision", s.revision);
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            });
        }

        /// <summary>The request that tells the store this device has the whitelist (posted to AckUrl, encrypted).</summary>
        public void MakeAcknowledgement(ref FileDownloaderQueue.DownloadTaskQueue ackTask)
        {
            MemoryStream body = new MemoryStream();
            WriteEncrypted(body, w =>
            {
                w.WriteStartElement("acknowledge");
                w.WriteAttributeString("device", config.DeviceId());
                w.WriteAttributeString("timestamp", timestamp.ToString("o", CultureInfo.InvariantCulture));
                w.WriteEndElement();
            });
            ackTask.task = new FileDownloader.DownloadTask()
            {
                url = Config.AckUrl,
                httpMethod = "POST",
                sendStream = body,
                sendContentType = "application/octet-stream"
            };
            ackTask.taskName = "acknowledge";
        }
    }
}
