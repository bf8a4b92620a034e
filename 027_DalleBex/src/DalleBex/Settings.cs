/*
 * Holds a hosted-network configuration as strings and moves it between four places. The
 * constructor sets defaults and then overlays values from a fixed key under HKEY_LOCAL_MACHINE,
 * and Save writes them back to that key. ReadSettingsFromXML and ExportCompleteProfile share one
 * element layout, and WriteToAdapter copies part of the set into one adapter's registry key.
 * Values are turned into integers only for range checks or where a DWORD is stored. The pre-shared
 * key is plain text in memory and passes through EncryptionUtility only on its way to and from the
 * registry.
 */
using System;
using System.Xml;
using System.IO;
using Microsoft.Win32;

namespace DalleBex
{
  public class Settings
  {
    private const string RegistryRoot = @"SOFTWARE\Zalrevel Medical\Zalrevel Wifi AP";
    private const string RegistrySubKey = "ZalrevelMedicalLANVIVIA";

    public string OpMode
    {
      get;
      set;
    }

    public string SSID
    {
      get;
      set;
    }

    public string WPAPSK
    {
      get;
      set;
    }

    public string Channel
    {
      get;
      set;
    }

    public string CountryRegion
    {
      get;
      set;
    }

    public string CountryRegionABand
    {
      get;
      set;
    }

    public string WirelessMode
    {
      get;
      set;
    }

    public string Radio
    {
      get;
      set;
    }

    public Settings()
    {
      OpMode = "0";
      SSID = "SimMan3GExternal";
      WPAPSK = "";
      Channel = "0";
      CountryRegion = "0";
      CountryRegionABand = "0";
      WirelessMode = "0";
      Radio = "0";

      // Load runs after the defaults, so registry values win. If the key exists but a value is
      // missing, the fallback 0 gives "0", even for SSID, instead of the default above.
      Load();
    }

    /// <summary>
    /// Walks the numbered subkeys of a fixed class key in order and returns the first whose
    /// NetCfgInstanceId equals id, opened writable; the caller must close it. The first missing
    /// index ends the search with null.
    /// </summary>
    static private RegistryKey FindRegistryKeyWithAPSettings(Guid id)
    {
      RegistryKey baseKey = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\Class\{4D36E972-E325-11CE-BFC1-08002bE10318}");
     
      int i = 0;
      RegistryKey regKey;
      try
      {
        // "d4" pads the counter to four digits, e.g. 12 becomes "0012".
        while ((regKey = baseKey.OpenSubKey(i.ToString("d4"), true)) != null)
        {
          string netcfginstanceid = regKey.GetValue("NetCfgInstanceId") as string;
          // A non-string value reads as null and is skipped; a malformed string makes the Guid
          // constructor throw.
          if (netcfginstanceid != null && id == new Guid(netcfginstanceid))
          {
            return regKey;
          }

          regKey.Close();
          i++;
        }
      }
      finally
      {
        // Only the base key is closed; a matching subkey is returned still open.
        baseKey.Close();
      }

      return null;
    }  

    /// <summary>
    /// The ten children of HostedNetworkSettings must come in exactly this order, because
    /// ReadElementString with a name throws on any other element. Unknown sibling blocks are
    /// skipped. Any failure, including non-numeric text met in checkValues, is rethrown as a plain
    /// Exception with only the original message.
    /// </summary>
    public void ReadSettingsFromXML(string ProfilePath)
    {
      StreamReader sr = new StreamReader(ProfilePath);

      XmlReader r = XmlReader.Create(sr);

      try
      {
        r.ReadStartElement("ComputerConfiguration");

        while (r.IsStartElement())
        {
          switch (r.Name)
          {
            case "ComputerName":
              r.ReadElementString();
              break;

            case "HostedNetworkSettings":
              r.ReadStartElement();
              CountryRegion = r.ReadElementString("CountryRegion").ToString();
              CountryRegionABand = r.ReadElementString("CountryRegionABand").ToString();
              OpMode = r.ReadElementString("OpMode").ToString();
              WirelessMode = r.ReadElementString("WirelessMode").ToString();
              Channel = r.ReadElementString("Channel").ToString();
              SSID = r.ReadElementString("SSID").ToString();
              Radio = r.ReadElementString("Radio").ToString();

              // Read only to move past them; the values are discarded.
              r.ReadElementString("AuthenType").ToString();
              r.ReadElementString("Encryption").ToString();
              WPAPSK = r.ReadElementString("WPAPSK").ToString();

              r.ReadEndElement();
              checkValues();
              break;

            default:
              r.Skip();
              break;
          }
        }
        r.ReadEndElement();
      }
      catch (Exception e)
      {
        throw new Exception("Could not read settings from XML: " + e.Message);
      }
      finally
      {
        if(sr != null)
          sr.Close();
      }
    }

    /// <summary>
    /// ComputerName is the physical DNS host name, and AuthenType and Encryption are always written
    /// as the fixed values shown.
    /// </summary>
    public string ExportCompleteProfile()
    {
      StringWriter sw = new StringWriter();
      XmlTextWriter wr = new XmlTextWriter(sw);
      wr.Formatting = Formatting.Indented;

      wr.WriteRaw("<?xml version=\"1.0\"?>");
      wr.WriteStartElement("ComputerConfiguration");
      string CName;
      NetworkConfig.SystemInformation.GetDnsComputerName(out CName);

      wr.WriteElementString("ComputerName", CName);
      wr.WriteStartElement("HostedNetworkSettings");
      wr.WriteElementString("CountryRegion", CountryRegion);
      wr.WriteElementString("CountryRegionABand", CountryRegionABand);
      wr.WriteElementString("OpMode", OpMode);
      wr.WriteElementString("WirelessMode", WirelessMode);
      wr.WriteElementString("Channel", Channel);
      wr.WriteElementString("SSID", SSID);
      wr.WriteElementString("Radio", Radio);
      wr.WriteElementString("AuthenType", "7");
      wr.WriteElementString("Encryption", "6");
      wr.WriteElementString("WPAPSK", WPAPSK);
      wr.WriteEndElement();
      wr.WriteEndElement();

      // Closing flushes the writer, so sw holds the complete document.
      wr.Close();
      
      return sw.ToString();
    }

    /// <summary>
    /// If the key is absent, every property keeps its current value. An empty stored WPAPSK skips
    /// Decrypt, mirroring Save.
    /// </summary>
    protected void Load()
    {
      RegistryKey key = Registry.LocalMachine.OpenSubKey(RegistryRoot);

      if (key != null)
      {
        OpMode = key.GetValue("OpMode", 0).ToString();
        SSID = key.GetValue("SSID", 0).ToString();
        Channel = key.GetValue("Channel", 0).ToString();
        CountryRegion = key.GetValue("CountryRegion", 0).ToString();
        CountryRegionABand = key.GetValue("CountryRegionABand", 0).ToString();
        WirelessMode = key.GetValue("WirelessMode", 0).ToString();
        Radio = key.GetValue("Radio", 0).ToString();

        string encrWPAPSK = key.GetValue("WPAPSK", "").ToString();
        if (encrWPAPSK == "")
          WPAPSK = "";
        else
          WPAPSK = EncryptionUtility.Decrypt(encrWPAPSK, RegistrySubKey);

        key.Close();
      }
    }


    /// <summary>
    /// Creates the key if needed. CountryRegionABand is stored as an integer, so non-numeric text
    /// throws there after four values are already written. The other values are stored as trimmed
    /// strings, and WPAPSK is encrypted untrimmed.
    /// </summary>
    public void Save()
    {
      RegistryKey key = Registry.LocalMachine.CreateSubKey(RegistryRoot);

      try
      {
        key.SetValue("OpMode", OpMode.Trim());
        key.SetValue("SSID", SSID.Trim());
        key.SetValue("Channel", Channel.Trim());
        key.SetValue("CountryRegion", CountryRegion.Trim());
        key.SetValue("CountryRegionABand", Convert.ToInt32(CountryRegionABand.Trim()));
        key.SetValue("WirelessMode", WirelessMode.Trim());
        key.SetValue("Radio", Radio.Trim());

        string encrWPAPSK;

        if (WPAPSK == "")
          encrWPAPSK = "";
        else
          encrWPAPSK = EncryptionUtility.Encrypt(WPAPSK, RegistrySubKey);

        key.SetValue("WPAPSK", encrWPAPSK);
      }
      finally
      {
        key.Close();
      }
    }

    /// <summary>
    /// Clamps OpMode and Radio to 0..1 and raises WirelessMode to at least 0 and Channel to at
    /// least 1. For example, OpMode "3" becomes "1" and Channel "0" becomes "1".
    /// </summary>
    private void checkValues()
    {
      if (Convert.ToInt32(OpMode) < 0)
        OpMode = "0";

      if (Convert.ToInt32(OpMode) > 1)
        OpMode = "1";

      if (Convert.ToInt32(WirelessMode) < 0)
        WirelessMode = "0";

      if (Convert.ToInt32(Channel) < 1)
        Channel = "1";

      if (Convert.ToInt32(Radio) < 0)
        Radio = "0";

      if (Convert.ToInt32(Radio) > 1)
        Radio = "1";
    }

    /// <summary>
    /// Copies only Channel, both country region values and WirelessMode, with the same value types
    /// as Save. Throws when no adapter key matches id.
    /// </summary>
    public void WriteToAdapter(Guid id)
    {
      RegistryKey adapterKey = FindRegistryKeyWithAPSettings(id);
      if (adapterKey == null)
      {
        throw new Exception("Could not find registry key for interface " + id.ToString());
      }

      try
      {
        adapterKey.SetValue("Channel", Channel.Trim());
        adapterKey.SetValue("CountryRegionABand", Convert.ToInt32(CountryRegionABand.Trim()));
        adapterKey.SetValue("CountryRegion", CountryRegion.Trim());
        adapterKey.SetValue("WirelessMode", WirelessMode.Trim());
      }
      finally
      {
        adapterKey.Close();
      }
    }
  }
}
