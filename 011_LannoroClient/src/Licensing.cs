/*
 * Binds this machine's identity to two encrypted license files, a main copy and a backup, and
 * reports or repairs differences between them and the hardware actually present. The nested
 * Hardware type collects a sorted list of identifying strings for each device class, either from
 * the live machine or from a decrypted XML file, and scores how far two such snapshots differ
 * using per-class weights. The outer type reads both files, compares the backup with the live
 * hardware and the main file with the backup, and then either returns the stored id or, when
 * repair is requested, rewrites one or both files. Results come back as nullable ids, while the
 * reasons are gathered in the error and info fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml;
using Lannoro;
using System.Text;
using System.Management;

namespace Lannoro.Client
{
	/// <summary>
	/// Public entry point; one instance serves one product name, which is used both as a profile
	/// attribute and to build the two file paths.
	/// </summary>
	internal sealed class Licensing
	{
        /// <summary>
        /// Gives a short id by hashing the GUID's text form with MD5 and keeping the first two hash
        /// bytes as uppercase hex; for example, hash bytes 0x3A,0x07,... give "3A07".
        /// </summary>
        private static string convertHardwareId2ExternalId(Guid hardwareId)
        {
            byte[] ascii = System.Text.Encoding.ASCII.GetBytes(hardwareId.ToString());
            byte[] hash = MD5.Create().ComputeHash(ascii);
            if (hash.Length == 0)
                return "0000";
            if(hash.Length == 1)
                return "00" + hash[0].ToString("X2");
            return hash[0].ToString("X2") + hash[1].ToString("X2");
        }

		/// <summary>
		/// Snapshot of one machine's identity: a product name, an id, and a sorted string array for
		/// each hardware type, which can be loaded from the machine or from a license file,
		/// compared, and written back out.
		/// </summary>
		sealed class Hardware
		{
			/// <summary>
			/// The numeric values index the profiles array, and Count is used only as the array
			/// length and the loop bound, never as a real type.
			/// </summary>
			enum HardwareType
			{
				Cpu,
				Memory,
				MacAddress,
				SystemDrive,
				CdRom,
				VideoCard,
				Scsi,
				Ide,
				Motherboard,
				Uuid,
				Count,
			}

			enum CompareType
			{
				Same,
				Partial,
				Different,
			}

			/// <summary>
			/// Cost that dist adds when a hardware type differs entirely (diff) or only in part
			/// (partial); an inactive weight is skipped altogether.
			/// </summary>
			class Weight
			{
				public int diff;
				public int partial;
				public bool active;

				public Weight(int diff, int partial)
				{
					this.diff = diff;
					this.partial = partial;
					this.active = true;
				}
			};

			/// <summary>
			/// Parsed from the license element's protocolVersion attribute: 0 is undefined and 1 is
			/// version 1.
			/// </summary>
			enum ProtocolVersion
			{
				ProtocolVersionUndefined,
				ProtocolVersion1
			}

			public Guid id;
			string product;
			// profiles are ordered same way as in the enum HardwareType
			string[][] profiles = new string[(int)HardwareType.Count][];
			/// <summary>
			/// Only initProtocolVersion sets this, and only when a license element is read from
			/// XML.
			/// </summary>
			ProtocolVersion currentProtocolVersion;

            /// <summary>
            /// Version always written by writeToXml, whatever version was read in.
            /// </summary>
            const ProtocolVersion protocolVersion = ProtocolVersion.ProtocolVersion1;
            public List<string> externalHardwareIds;

			/// <summary>
			/// Static, so the weights and their active flags are shared by every Hardware instance
			/// in the process.
			/// </summary>
			private static Dictionary<HardwareType, Weight> weights;
			private static StringComparer hardwareCompare;

			public Hardware()
			{

			}

			/// <summary>
			/// Example scores: a changed system drive alone costs 7, a partially changed MAC list
			/// plus a changed video card costs 2 + 2 = 4, and a changed Uuid costs 100.
			/// </summary>
			static Hardware()
			{
				weights = new Dictionary<HardwareType, Weight>();
				hardwareCompare = StringComparer.CurrentCultureIgnoreCase;
				weights[HardwareType.Cpu] = new Weight(1, 0);
				weights[HardwareType.Memory] = new Weight(1, 0);
				weights[HardwareType.MacAddress] = new Weight(5, 2);
				weights[HardwareType.SystemDrive] = new Weight(7, 1);
				weights[HardwareType.CdRom] = new Weight(1, 0);
				weights[HardwareType.VideoCard] = new Weight(2, 1);
				weights[HardwareType.Scsi] = new Weight(1, 1);
				weights[HardwareType.Ide] = new Weight(1, 0);
				weights[HardwareType.Motherboard] = new Weight(3, 2);
				weights[HardwareType.Uuid] = new Weight(100, 0);
			}

			/// <summary>
			/// Returns the weighted distance to h2 and appends one line to diff for each type that
			/// changed; a different product or id short-circuits to 1000 without checking profiles.
			/// </summary>
			public int dist(Hardware h2, ref Error diff)
			{
				if (hardwareCompare.Compare(product, h2.product) != 0)
				{
					Error.append(ref diff, "product is different");
					return 1000;
				}
				if (id != h2.id)
				{
					Error.append(ref diff, "id is different");
					return 1000;
				}
				int ret = 0;
				// Assumes both profile arrays are sorted with hardwareCompare, because compare
				// walks them as a merge.
				for (int i = 0; i != (int)HardwareType.Count; ++i)
				{
					CompareType comp = compare(h2.profiles[i], profiles[i]);
					HardwareType hardwareType = (HardwareType)i;
					Weight weight = weights[(HardwareType)hardwareType];
					// An inactive type adds neither a cost nor a message to diff.
					if (weight == null || !weight.active)
						continue;
					if (comp == CompareType.Partial)
					{
						Error.append(ref diff, "The hardware for " + (HardwareType)i + " have changed partialy");
						ret += weight.partial;
					}
					else if (comp == CompareType.Different)
					{
						Error.append(ref diff, "The hardware for " + (HardwareType)i + " have changed");
						ret += weight.diff;
					}
				}
				return ret;
			}

			/// <summary>
			/// Merges two sorted lists: Same if they are equal, Partial if they have at least one
			/// shared entry plus some difference, Different if they share nothing; for example,
			/// {a,b} vs {a,c}: a matches, then b&lt;c marks different and ends the walk, giving
			/// Partial.
			/// </summary>
			private static CompareType compare(string[] v1, string[] v2)
			{
				// Only both null counts as Same; a single null side is Different.
				if (v1 == null || v2 == null)
				{
					if (v1 == null && v2 == null)
						return CompareType.Same;
					return CompareType.Different;
				}
				bool different = v1.Length != v2.Length;
				bool same = false;
				int i = 0;
				int j = 0;
				// Stops early once both a match and a difference have been seen, because the
				// result is then already Partial.
				while (!(i == v1.Length || j == v2.Length || (different && same)))
				{
					int c = hardwareCompare.Compare(v1[i], v2[j]);
					if (c == 0)
					{
						i++;
						j++;
						same = true;
					}
					else
					{
						different = true;
						if (c < 0)
							i++;
						else
							j++;
					}
				}
				if (!different)
					return CompareType.Same;
				if (same)
					return CompareType.Partial;
				return CompareType.Different;
			}

			/// <summary>
			/// Null input becomes an empty array, and an array with no nulls is returned as the
			/// same instance.
			/// </summary>
			private static string[] removeNulls(string[] list)
			{
				if (list == null)
					return new string[0];
				int numNulls = 0;
				foreach (string s in list)
				{
					if (s == null)
						++numNulls;
				}

				if (numNulls == 0)
					return list;
				int pos = 0;
				string[] res = new string[list.Length - numNulls];
				foreach (string s in list)
				{
					if (s != null)
						res[pos++] = s;
				}
				return res;
			}

			private delegate string[] MakeProfileDelegate();

			/// <summary>
			/// A failing probe only records an error and leaves that slot null, so the other probes
			/// still run.
			/// </summary>
			private void initProfile(ref Error error, HardwareType type, MakeProfileDelegate makeProfile)
			{
				try
				{
					profiles[(int)type] = removeNulls(makeProfile());
				}
				catch(Exception e)
				{
					Error.append(ref error, "Failed reading default hardware profile for: " + type);
					Error.append(ref error, e);
				}
			}

			/// <summary>
			/// Fills every profile from the live machine, taking the id and external ids as given.
			/// Any probe failure makes the returned Error non-ok, but the profiles that did load
			/// are still kept.
			/// </summary>
			public Error initFromHardware(string product, Guid id, List<string> externalHardwareIds)
			{
				Error error = null;
				this.product = product;
				this.id = id;
                this.externalHardwareIds = externalHardwareIds;
				initProfile(ref error, HardwareType.Cpu, () => { return new string[] { HardwareValues.getCpuId() }; });
				initProfile(ref error, HardwareType.Memory, () => { return new string[] { HardwareValues.getMemory() }; });
				initProfile(ref error, HardwareType.MacAddress, () => { return HardwareValues.getMacAddress(); });
				initProfile(ref error, HardwareType.SystemDrive, () => { return new string[] { HardwareValues.getSystemDrive() }; });
				initProfile(ref error, HardwareType.VideoCard, () => { return HardwareValues.getHardwareId("{4D36E968-E325-11CE-BFC1-08002BE10318}", "03", new string[] { }); });
				initProfile(ref error, HardwareType.CdRom, () => { return HardwareValues.getHardwareId("{4D36E965-E325-11CE-BFC1-08002BE10318}", null, new string[] { }); });
				initProfile(ref error, HardwareType.Scsi, () => { return HardwareValues.getHardwareId("{4D36E97B-E325-11CE-BFC1-08002BE10318}", "01", new string[] { "00", "01", "04" }); });
				initProfile(ref error, HardwareType.Ide, () => { return HardwareValues.getHardwareId("{4D36E96A-E325-11CE-BFC1-08002BE10318}", "01", new string[] { "01" }); });
				initProfile(ref error, HardwareType.Motherboard, () => { return HardwareValues.getMotherboardIds(); });
				initProfile(ref error, HardwareType.Uuid, () => { return new string[] { HardwareValues.getUuid() }; });

				// Sort the profiles
				for (int i = 0; i != (int)HardwareType.Count; ++i)
				{
					if (profiles[i] == null)
						profiles[i] = new string[] { };
					else
						Array.Sort(profiles[i], hardwareCompare);
				}
				return error;
			}

            /// <summary>
            /// Loads a snapshot from an encrypted license file. Hard failures go into the returned
            /// Error, while unknown profile types, bad external-id blocks and missing profiles are
            /// appended to warning.
            /// </summary>
            public Error initFromXml(string fileName, ref Error warning)
            {
                Error error = null;
                // Resets state first so that values from an earlier load cannot survive a partial
                // read.
                this.product = null;
                this.id = new Guid();
                this.profiles = new string[(int)HardwareType.Count][];
                try
                {
                    using (FileStream fs = File.OpenRead(fileName))
                    {
                        using (Crypt crypt = new Crypt(fs, Crypt.Direction.Decrypt))
                        {
                            using (XmlTextReader textReader = new XmlTextReader(crypt))
                            {
                                // Turns off resolution of external resources referenced by the
                                // XML.
                                textReader.XmlResolver = null;
                                while (textReader.Read())
                                {
                                    if (textReader.NodeType == XmlNodeType.Element)
                                    {
                                        if (textReader.Name == "license")
                                        {
                                            this.product = textReader.GetAttribute("product");
                                            this.id = new Guid(textReader.GetAttribute("id"));
                                            initProtocolVersion(textReader);
                                        }
                                        else if (textReader.Name == "profile")
                                        {
                                            string type = textReader.GetAttribute("type");
                                            try
                                            {
                                                // Enum.Parse throws ArgumentException for an unknown
                                                // type name, which is recorded below as a warning
                                                // rather than an error.
                                                HardwareType t = (HardwareType)Enum.Parse(typeof(HardwareType), type);
                                                List<string> l = new List<string>();
                                                XmlReader subTreeReader = textReader.ReadSubtree();
                                                while (subTreeReader.Read())
                                                {
                                                    if (
                                                        textReader.NodeType == XmlNodeType.Element &&
                                                        textReader.Name == "value")
                                                    {
                                                        l.Add(textReader.ReadElementString());
                                                    }
                                                }																	
                                                profiles[(int)t] = l.ToArray();
                                                // Sorted on load, just as in initFromHardware, so
                                                // dist can merge the stored lists against live ones.
                                                Array.Sort(profiles[(int)t], hardwareCompare);
                                            }
                                            catch (ArgumentException e)
                                            {
                                                Error.append(ref warning, "Unknown hardware type: \"" + type + "\"");
                                                Error.append(ref warning, e);
                                            }
                                        }
                                        else if (textReader.Name == "externalLicensingHardwareId")
                                        {
                                            externalHardwareIds = new List<string>();
                                            try
                                            {
                                                XmlReader subTreeReader = textReader.ReadSubtree();
                                                while (subTreeReader.Read())
                                                {
                                                    if (
                                                        textReader.NodeType == XmlNodeType.Element &&
                                                        textReader.Name == "value")
                                                    {
                                                        externalHardwareIds.Add(textReader.ReadElementString());
                                                    }
                                                }
                                            }
                                            catch (Exception e)
                                            {
                                                Error.append(ref warning, e);
                                            }
                                        }
                                    }
                                }
                            }
                            // FlushFinal returning false means the decrypted content failed its
                            // checksum, and this counts as an error rather than a warning.
                            if (!crypt.FlushFinal())
                                Error.append(ref error, "Checksum failed reading from: \"" + fileName + "\"");
                        }
                    }
                    if (this.product == null)
                        Error.append(ref error, "Can not find product attribute");
                    // Every type ends with a non-null array, so later compare and writeToXml calls
                    // see empty lists instead of nulls.
                    for (int i = 0; i != (int)HardwareType.Count; ++i)
                        if (this.profiles[i] == null)
                        {
                            this.profiles[i] = new string[] { };
                            Error.append(ref warning, "Can not read values for Hardware type: \"" + (HardwareType)i + "\"");
                        }
                }
                catch (Exception e)
                {
                    Error.append(ref error, "Failed reading from: \"" + fileName + "\"");
                    Error.append(ref error, e);
                }
                return error;
            }

			/// <summary>
			/// A missing or non-numeric attribute, or a number that is not a defined version,
			/// leaves the version undefined.
			/// </summary>
			private void initProtocolVersion(XmlReader r)
			{
				string pVer = r.GetAttribute("protocolVersion");
				int i = 0;
				if (string.IsNullOrEmpty(pVer) || !int.TryParse(pVer, out i))
					currentProtocolVersion = ProtocolVersion.ProtocolVersionUndefined;
				else
					currentProtocolVersion = getProtocolVersionEnum(i);
				configureProtocolVersion();
			}

			private ProtocolVersion getProtocolVersionEnum(int i)
			{
				if (!Enum.IsDefined(typeof(ProtocolVersion), i))
					return ProtocolVersion.ProtocolVersionUndefined;
				return (ProtocolVersion)i;
			}

			/// <summary>
			/// Only the undefined version changes behaviour, by turning off system drive
			/// comparison.
			/// </summary>
			private void configureProtocolVersion()
			{
				if (currentProtocolVersion == ProtocolVersion.ProtocolVersionUndefined)
				{
					configureProtocolVersionDisableSystemDrive();
				}
			}


			///<summary>
			///Disabling system drive setting to false has the effect that
			///changes in system drive values will not cause hardware to "change".
			///</summary>
			private void configureProtocolVersionDisableSystemDrive()
			{
				// Because weights is static, this turns off the system drive for every later dist
				// call in the process, not only for this instance.
				Weight w = weights[HardwareType.SystemDrive];
				if (w == null) return;
				weights[HardwareType.SystemDrive].active = false;
			}

			/// <summary>
			/// Writes the license element with protocolVersion, product and id, then a hardware
			/// element holding the optional external ids and one profile per type, all through
			/// Crypt; errors are returned rather than thrown.
			/// </summary>
			public Error writeToXml(string fileName)
			{
				Error error = null;
				try
				{
					// Creates the folder path first so that File.Create does not fail on a first
					// install.
					Directory.CreateDirectory(Path.GetDirectoryName(fileName));
					using (Stream fs = File.Create(fileName))
					{
						using (Crypt crypt = new Crypt(fs, Crypt.Direction.Encrypt))
						{
							using (XmlWriter textWriter = XmlWriter.Create(crypt, Lannoro.Util.DefaultXmlWriterSettings))
							{
								textWriter.WriteStartElement("license");
								int pVer = (int)protocolVersion;
								textWriter.WriteAttributeString("protocolVersion", pVer.ToString());
								textWriter.WriteAttributeString("product", product);
								textWriter.WriteAttributeString("id", id.ToString());
								textWriter.WriteStartElement("hardware");
                                if (externalHardwareIds != null)
                                {
                                    textWriter.WriteStartElement("externalLicensingHardwareId");
                                    foreach (string extHardwareId in externalHardwareIds)
                                    {
                                        textWriter.WriteStartElement("value");
                                        textWriter.WriteString(extHardwareId);
                                        textWriter.WriteEndElement();
                                    }
                                    textWriter.WriteEndElement();
                                }
								// Writes a profile element for every type, even an empty one, so a
								// later initFromXml finds each type and raises no missing-profile
								// warning.
								for (int i = 0; i != (int)HardwareType.Count; ++i)
								{
									textWriter.WriteStartElement("profile");
									textWriter.WriteAttributeString("type", ((HardwareType)i).ToString());
									if (profiles[i] != null)
									{
										foreach (string s in profiles[i])
										{
											textWriter.WriteStartElement("value");
											// A null entry is written as an empty value element.
											if (s != null)
												textWriter.WriteValue(s);
											textWriter.WriteEndElement();
										}
									}
									textWriter.WriteEndElement();
								}
								textWriter.WriteEndElement();
								textWriter.WriteEndElement();
							}
							// Called after the XmlWriter is disposed, so all buffered XML has
							// reached the encrypting stream before it is finalized.
							crypt.FlushFinal();
						}
					}
				} catch (Exception e) {
					Error.append(ref error, "createLicenseFile failed:");
					Error.append(ref error, e);
				}
				return error;
			}
		}
		/// <summary>
		/// Both are cleared at the start of each retriveId call: error holds failures that make the
		/// id unavailable, info holds warnings and repair notes.
		/// </summary>
		public Error error;
		public Error info;
		private string product;
		public bool debugBuildsAlwaysRepairs = true;
        /// <summary>
        /// These constants build the paths in readLicenseFiles: index 0 uses the first folder and
        /// .sid, and index 1 uses the second folder and .dis.
        /// </summary>
        const string hardwareFileExtention = ".sid";
        const string distrubutionFileExtention = ".dis";
        const string computerRegistryFolder = "Zalrevel Medical";
        const string disIdFolder = "Install Tech";

		public Licensing(string product)
		{
			this.product = product;
		}

		///<summary>
		/// Doesn't fail if something is wrong, just gives back null if no hardware id exist
		///</summary>
		public Guid? getHardwareId()
		{
            Guid? id;
			List<string> externalIds;
            // Check only: any mismatch or read failure gives null, with the reasons left in error.
            retriveId(out id, out externalIds, false);
            return id;
		}

        /// <summary>
        /// Same check as getHardwareId, but it also returns the external ids; on failure both
        /// outputs are null.
        /// </summary>
        public void getHardwareIds(out Guid? hardwareGuid, out List<string> externalIds)
        {
            retriveId(out hardwareGuid, out externalIds, false);
        }


        /// <summary>
        /// Folds the 16 GUID bytes into 16 bits: even bytes make the high part and odd bytes the
        /// low part.
        /// </summary>
        public static short convertHardwareId2Short(Guid hardwareId)
        {
            byte[] bytes = hardwareId.ToByteArray();
            // + binds tighter than ^, so bytes 6 and 8 (and 7 and 9 on the next line) are added
            // before the XOR, which lets a part exceed 255.
            int partOne = bytes[0] ^ bytes[2] ^ bytes[4] ^ bytes[6] + bytes[8] ^ bytes[10] ^ bytes[12] ^ bytes[14];
            int partTwo = bytes[1] ^ bytes[3] ^ bytes[5] ^ bytes[7] + bytes[9] ^ bytes[11] ^ bytes[13] ^ bytes[15];                  
            
            // The cast to short keeps only the low 16 bits of the shifted and combined value.
            return (short)((partOne << 8) | partTwo);
        }

		///<summary>
		/// This returns true if the hardware id exist (either in both files or if
		/// one could be repaired), otherwise it returns false.
		/// It writes errors in the global variable error
		///</summary>
		public bool repairHardwareId()
		{
            Guid? hardwareGuid;
			List<string> externalIds;
            // With repair set, mismatches go to info and only write failures reach error, so a
            // successful rewrite still returns an id.
            retriveId(out hardwareGuid, out externalIds, true);
			return hardwareGuid != null;
		}

        /// <summary>
        /// Adds external ids only when both files read without error and the backup has none yet.
        /// The hash-derived id comes first, followed by each legacy id not already present, and
        /// both files are rewritten.
        /// </summary>
        public bool createExternalHardwareId(List<string> legacyHardwareIdsInUse)
        {
            string[] licenseFileNames;
            Error[] readErrors;
            Hardware[] hardware;
            readLicenseFiles(out hardware, out readErrors, out licenseFileNames);
            if (Error.ok(readErrors[0]) && Error.ok(readErrors[1]))
            {
                if (hardware[1].externalHardwareIds == null || hardware[1].externalHardwareIds.Count == 0)
                {
                    Error.append(ref info, "Adding external hardware ids");
                    hardware[1].externalHardwareIds = new List<string>();
                    // Derived from the backup's id, which retriveId also treats as the machine's
                    // id.
                    hardware[1].externalHardwareIds.Add(convertHardwareId2ExternalId(hardware[1].id));
                    foreach (string legacyHardwareIdInUse in legacyHardwareIdsInUse)
                    {
                        if(!hardware[1].externalHardwareIds.Contains(legacyHardwareIdInUse))
                            hardware[1].externalHardwareIds.Add(legacyHardwareIdInUse);
                    }
                    // Take the full(list) (containing the new extern id + the legacy external ids) into the main hardware file
                    hardware[0].externalHardwareIds = hardware[1].externalHardwareIds;
                    // Returns true once both writes have been attempted; any write failure is
                    // appended to error.
                    Error.append(ref error, hardware[0].writeToXml(licenseFileNames[0]));
                    Error.append(ref error, hardware[1].writeToXml(licenseFileNames[1]));
                    return true;
                }
            }
            return false;
        }

		/// <summary>
		/// Reads both files, probes the live hardware under the backup's id, and decides between
		/// accepting, repairing the main file, or creating a new id for both files. The id is
		/// returned only if error stays ok.
		/// </summary>
		private void retriveId(out Guid? simStoreId, out List<string> externalIds, bool repair)
		{
			error = null;
			info = null;

			string[] licenseFileName;
			Error[] readError;
			Hardware[] hardware;
			readLicenseFiles(out hardware, out readError, out licenseFileName);

			Hardware hw = new Hardware();
			// The live snapshot borrows the backup's id and external ids, so the backup comparison
			// below in effect checks product and profiles only.
			Error hwError = hw.initFromHardware(product, hardware[1].id, hardware[1].externalHardwareIds);
			if (Error.ok(hwError))
			{
				bool repairMainHardwareFile = false;
				bool recreateBothFiles = false;
				Error err = null;
				// check the backup against the current hardware
				if (Error.ok(readError[1]))
				{
					Error diff = null;
					int distance = hardware[1].dist(hw, ref diff);
					// Below 7 counts as a minor change; since a changed system drive alone costs
					// 7, it forces recreation whenever that weight is active.
					if (distance < 7)
					{
						// Just small changes, warn about the difference
						if (distance > 0)
						{
							Error.append(ref info, "Minor Hardware change. Hardware distance=" + distance);
							Error.append(ref info, diff);	
						}

						// If we could read the main hardware file
						if (Error.ok(readError[0]))
						{
							Error diff2 = null;
							// Here the distance value is ignored: any diff message, even one for a
							// zero-cost partial change, marks the main file for repair.
							hardware[0].dist(hardware[1], ref diff2);
							if (diff2 != null)
							{
								// The main hardware file is not the same as the backup, repair that
								Error.append(ref err, "Files does not contain the same hardware");
								repairMainHardwareFile = true;
							}
						}
						else
						{	// if the main could not be read then find out why and try to repair it
							Error.append(ref err, "Failed reading " + licenseFileName[0]);
							Error.append(ref err, readError[0]);
							repairMainHardwareFile = true;
						}
					}
					else {
						// Too noticeable change
						Error.append(ref err, "Major Hardware change. Hardware distance=" + distance);
						Error.append(ref err, diff);
						recreateBothFiles = true;
					}
				}
				else
				{
					// The backup could not be read, recreate both files
					Error.append(ref err, "Failed reading backup");
					Error.append(ref err, readError[1]);
					recreateBothFiles = true;
				}



				// Without repair, every recorded mismatch becomes an error, so the caller receives
				// null.
				if (repair)
				{
					Error.append(ref info, err);

					if (recreateBothFiles)
					{
						// A fresh id with empty external ids replaces both files whenever the
						// backup is unreadable or differs too much.
						hw.id = Guid.NewGuid();
						hw.externalHardwareIds = new List<string>();
						Error.append(ref info, "Trying to recreate both files, with new id: " + hw.id.ToString());
						Error.append(ref error, hw.writeToXml(licenseFileName[0]));
						Error.append(ref error, hw.writeToXml(licenseFileName[1]));
					}
					else if (repairMainHardwareFile)
					{
						Error.append(ref info, "Repairing: \"" + licenseFileName[0] + "\" with backup");
						Error.append(ref error, hardware[1].writeToXml(licenseFileName[0]));
					}
				}
				else
				{
					Error.append(ref error, err);
				}
			}
			else
			{
				// No hardware info present!
				Error.append(ref error, "Failed retriving hardware info");
				Error.append(ref error, hwError);
			}
			// If only the main file was repaired, this returns the live snapshot's id, which is
			// the backup's id.
			if (Error.ok(error))
			{
				simStoreId = hw.id;
				externalIds = hw.externalHardwareIds;
			}
			else
			{
				simStoreId = null;
				externalIds = null;
			}

		}

		/// <summary>
		/// Builds both paths under the common application data folder and loads each one; per-file
		/// errors come back in e, and warnings are appended to this.info.
		/// </summary>
		private void readLicenseFiles(out Hardware[] h, out Error[] e, out string[] licenseFileName)
		{
            string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

			licenseFileName = new string[2];
			e = new Error[2];
			h = new Hardware[2];
			for (int i = 0; i != 2; ++i)
			{
                string registryFolder = i == 0 ? computerRegistryFolder : disIdFolder;
                // For product "Abc", the main file is <first folder>\Abc\Abc.sid and the backup is
                // <second folder>\cbA\cbA.dis.
                string name = i == 0 ? product : reverseString(product);
                string fileExtention = i == 0 ? hardwareFileExtention : distrubutionFileExtention;
                
                licenseFileName[i] = Path.Combine(folderPath, Path.Combine(Path.Combine(registryFolder, name), name)) + fileExtention;
				
                h[i] = new Hardware();
				e[i] = h[i].initFromXml(licenseFileName[i], ref this.info);
			}
		}
        /// <summary>
        /// Null or empty input gives an empty string.
        /// </summary>
        private static string reverseString(string s)
        {
            if (string.IsNullOrEmpty(s)) return string.Empty;
            char[] charArray = s.ToCharArray();
            Array.Reverse(charArray);
            return new string(charArray);
        }

	}
}
