using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using ICSharpCode.SharpZipLib.Zip;
using Lannoro.Scenario;

namespace Lannoro.Scenario
{
    /// <summary>The store header of a scenario bundle (simstore.xml.cy8).</summary>
    public class ScenarioHeader
    {
        public Guid guid;
        public bool practice;
        public bool tweakable;
        public bool tweaked;

        public void fromXml(XmlReader r)
        {
            while (r.Read())
            {
                if (r.NodeType == XmlNodeType.Element && r.Name == "simstore")
                {
                    guid = new Guid(r.GetAttribute("guid"));
                    practice = r.GetAttribute("practice") == "true";
                    tweakable = r.GetAttribute("tweakable") == "true";
                    tweaked = r.GetAttribute("tweaked") == "true";
                    return;
                }
            }
            throw new FormatException("No simstore element");
        }

        public void toXml(XmlWriter w)
        {
            w.WriteStartElement("simstore");
            w.WriteAttributeString("guid", guid.ToString());
            w.WriteAttributeString("practice", practice ? "true" : "false");
            w.WriteAttributeString("tweakable", tweakable ? "true" : "false");
            w.WriteAttributeString("tweaked", tweaked ? "true" : "false");
            w.WriteEndElement();
        }
    }
}

namespace Lannoro.Client
{
    public class ScenarioInfo
    {
        public string guid;
        public string name;
        public string group;
        public bool practice;
        public bool expired;
        public string expireInfo;
        public string scenarioFilenameOnDisk;
        public string materialFilenameOnDisk;
    }

    public class PatientCaseInfo
    {
        public string id;
        public string guid;
        public string name;
        public bool practice;
        public bool expired;
        public string expireInfo;
        public string scenarioFilenameOnDisk;
    }

    public class BasicScenarioInfo
    {
        public bool isPatientCase;
        public string guid;
        public string group;
        public string licenseId;
        public string revision;
        public string sku;
        public string patientcaseId;
        public string scenarioName;
        public string scenarioZipName;
        public string scenarioFilenameOnDisk;
        public string materialName;
        public string materialZipName;
        public string materialFilenameOnDisk;
        public bool hasMaterial;
        public bool practice;
        public bool expired;
        public string expireInfo;
    }

    public class WhitelistSyncArgs : EventArgs
    {
        public List<BasicScenarioInfo> updated;
        public List<BasicScenarioInfo> downloaded;

        public WhitelistSyncArgs(List<BasicScenarioInfo> updated, List<BasicScenarioInfo> downloaded)
        {
            this.updated = updated;
            this.downloaded = downloaded;
        }
    }

    /// <summary>A scenario of the whitelist, with its files on disk.</summary>
    internal sealed class Scenario
    {
        public string guid;
        public string group = "";
        public string licenseId = "";
        public string revision = "";
        public string sku = "";
        public DateTime? expires;
        public string scenarioFilename = "";
        public string scenarioZipname = "";
        public string scenarioUrl = "";
        public string materialFilename = "";
        public string materialZipname = "";
        public string materialUrl = "";

        public bool practice;
        public string scenarioFilenameOnDisk;
        public string materialFilenameOnDisk;

        public bool IsPatientCase
        {
            get { return Path.GetExtension(scenarioFilename).ToLowerInvariant() == ".patientcase"; }
        }

        public static ScenarioHeader LoadHeaderDirect(string file)
        {
            ScenarioHeader header = new ScenarioHeader();
            using (ZipFile zip = Util.GetZip(file))
            using (Stream input = Util.FindZipEntry(zip, "simstore.xml.cy8"))
            using (Crypt crypt = new Crypt(input, Crypt.Direction.Decrypt))
            {
                header.fromXml(new XmlTextReader(crypt));
                if (!crypt.FlushFinal())
                    throw new Return.CorruptedData();
            }
            return header;
        }

        public static string LoadCommentDirect(string file)
        {
            using (ZipFile zip = Util.GetZip(file))
                return zip.ZipFileComment;
        }

        /// <summary>Writes the header and the encrypted script into a new bundle; the caller may add entries and closes it.</summary>
        public static ZipOutputStream Create(string file, string script, ScenarioHeader header)
        {
            bool isScx = Path.GetExtension(file).ToLowerInvariant() == ".scx";
            ZipOutputStream zip = Util.CreateZip(file);

            zip.PutNextEntry(new ZipEntry("simstore.xml.cy8"));
            using (MemoryStream plain = new MemoryStream())
            {
                Crypt crypt = new Crypt(plain, Crypt.Direction.Encrypt);
                using (XmlWriter w = XmlWriter.Create(crypt, Lannoro.Util.DefaultXmlWriterSettings))
                    header.toXml(w);
                crypt.FlushFinal();
                zip.Write(plain.GetBuffer(), 0, (int)plain.Length);
            }

            zip.PutNextEntry(new ZipEntry(isScx ? "Scenario.xml.cy8" : "scenario.tcl.cy8"));
            using (MemoryStream plain = new MemoryStream())
            {
                Crypt crypt = new Crypt(plain, Crypt.Direction.Encrypt);
                byte[] guid = header.guid.ToByteArray();
                byte[] bytes = (isScx ? Encoding.UTF8 : Encoding.GetEncoding(1252)).GetBytes(script);
                crypt.Write(guid, 0, guid.Length);
                crypt.Write(bytes, 0, bytes.Length);
                crypt.FlushFinal();
                zip.Write(plain.GetBuffer(), 0, (int)plain.Length);
            }
            return zip;
        }

        public void FindFilesOnDisk(string scnFolder, string matFolder)
        {
            string file = Path.Combine(scnFolder, Config.AddGuidToFilename(scenarioFilename, guid));
            scenarioFilenameOnDisk = File.Exists(file) ? file : null;
            materialFilenameOnDisk = null;
            if (!String.IsNullOrEmpty(materialFilename))
            {
                file = Path.Combine(matFolder, Config.AddGuidToFilename(materialFilename, guid));
                materialFilenameOnDisk = File.Exists(file) ? file : null;
            }
        }

        public bool HasExpired()
        {
            return expires.HasValue && expires.Value < Util.GetTimestamp();
        }

        private string ExpireInfo()
        {
            if (!expires.HasValue)
                return "";
            return (HasExpired() ? "Expired " : "Expires ") + expires.Value.ToLocalTime().ToShortDateString();
        }

        public ScenarioInfo GetScenarioInfo()
        {
            ScenarioInfo info = new ScenarioInfo();
            info.guid = guid;
            info.name = Path.GetFileNameWithoutExtension(scenarioFilename);
            info.group = group;
            info.practice = practice;
            info.expired = HasExpired();
            info.expireInfo = ExpireInfo();
            info.scenarioFilenameOnDisk = scenarioFilenameOnDisk;
            info.materialFilenameOnDisk = materialFilenameOnDisk;
            return info;
        }

        public PatientCaseInfo GetPatientCaseInfo()
        {
            PatientCaseInfo info = new PatientCaseInfo();
            info.id = "";
            info.guid = guid;
            info.name = Path.GetFileNameWithoutExtension(scenarioFilename);
            info.practice = practice;
            info.expired = HasExpired();
            info.expireInfo = ExpireInfo();
            info.scenarioFilenameOnDisk = scenarioFilenameOnDisk;
            return info;
        }
    }
}
