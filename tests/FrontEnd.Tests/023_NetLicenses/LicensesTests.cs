using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;
using NetLicenses;
using Xunit;

namespace FrontEnd.Tests.Licensing
{
	[CollectionDefinition("Registry", DisableParallelization = true)]
	public class RegistryCollection { }

	[Collection("Registry")]
	public class LicensesTests
	{
		const string Key = @"SOFTWARE\Zalrevel Medical\SimMan 3G";

		// Mono reads MONO_REGISTRY_PATH at the first registry access of an application domain,
		// so each job runs in a new domain over an empty registry. That domain loads the
		// assemblies from the output folder, not shadow copies, as a program does, so the
		// native stand-in beside NetLicenses.dll is found. The job reports name=value lines.
		static Dictionary<string, string> RunInFreshRegistry(CrossAppDomainDelegate job)
		{
			string registry = Path.Combine(Path.GetTempPath(), "licenses-" + Guid.NewGuid().ToString("N"));
			Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", registry);
			AppDomainSetup setup = AppDomain.CurrentDomain.SetupInformation;
			setup.ShadowCopyFiles = "false";
			AppDomain domain = AppDomain.CreateDomain("licenses", null, setup);
			try
			{
				domain.DoCallBack(job);
				Dictionary<string, string> report = new Dictionary<string, string>();
				foreach (string line in ((string)domain.GetData("report") ?? "").Split('\n'))
					if (line.Length > 0)
						report[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
				return report;
			}
			finally
			{
				AppDomain.Unload(domain);
				Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", null);
				if (Directory.Exists(registry))
					Directory.Delete(registry, true);
			}
		}

		static void Report(string name, object value)
		{
			AppDomain.CurrentDomain.SetData("report", (string)AppDomain.CurrentDomain.GetData("report") + name + "=" + value + "\n");
		}

		static object Stored()
		{
			using (RegistryKey key = Registry.LocalMachine.OpenSubKey(Key))
				return key == null ? "none" : key.GetValue("LICENSES", "none");
		}

		static void LoadJob()
		{
			Licenses licenses = Licenses.get();
			Report("missing", licenses.loadFromValue(true, Key, "LICENSES"));
			Report("load", licenses.load());
			string stored = (string)Stored();
			Report("reloaded", licenses.loadFromValue(true, Key, "LICENSES"));
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Key))
				key.SetValue("LICENSES", "not a licence store");
			Report("corrupt", licenses.loadFromValue(true, Key, "LICENSES"));
			Report("loadAfterCorrupt", licenses.load());
			Report("restored", Equals(Stored(), stored));
		}

		[Fact]
		public void LoadFallsBackToTheDefaultStoreAndReportsABadValue()
		{
			Dictionary<string, string> report = RunInFreshRegistry(LoadJob);
			Assert.Equal("False", report["missing"]);
			Assert.Equal("True", report["load"]);
			Assert.Equal("True", report["reloaded"]);
			Assert.Equal("False", report["corrupt"]);
			Assert.Equal("True", report["loadAfterCorrupt"]);
			Assert.Equal("True", report["restored"]);
		}

		static void RefusalJob()
		{
			Licenses licenses = Licenses.get();
			licenses.load();
			object before = Stored();
			// A dev upgrade code must not open anything either.
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Key))
				key.SetValue("UpgradeCode", "P");
			string[] keys = { "", "ABCD-EFGH-IJKL-MNOP", "0123456789ABCDEF0123456789ABCDEF", "951-0000-0000-0000", new string('Z', 4096) };
			ushort[] machines = { (ushort)licenses.getMachineId(), 0, 0xFFFE, 0xFFFF };
			HashSet<string> codes = new HashSet<string>();
			bool activated = false;
			foreach (string key in keys)
			{
				ReturnCode code = licenses.addKey(key, "User");
				codes.Add(code + ":" + Licenses.returnCodeToString(code));
				foreach (ushort machine in machines)
				{
					code = licenses.addKey(key, "User", machine);
					codes.Add(code + ":" + Licenses.returnCodeToString(code));
					activated |= licenses.activate(key, "User", machine);
				}
				activated |= licenses.activate(key, "User");
			}
			Report("codes", string.Join(",", codes));
			Report("activated", activated);
			Report("packages", licenses.allPackages().Count);
			Report("acquirable", licenses.acquirablePackages().Length);
			Report("standard", licenses.isActivated(Package.SimManStandard) || licenses.isActivated((Package)960));
			Report("formatted", licenses.getFormattedLicenseString());
			licenses.store();
			Report("unchanged", Equals(Stored(), before));
		}

		[Fact]
		public void NoKeyOrReplyIsEverAccepted()
		{
			Dictionary<string, string> report = RunInFreshRegistry(RefusalJob);
			Assert.Equal("SignatureBad:broken key", report["codes"]);
			Assert.Equal("False", report["activated"]);
			Assert.Equal("0", report["packages"]);
			Assert.Equal("0", report["acquirable"]);
			Assert.Equal("False", report["standard"]);
			Assert.Equal("", report["formatted"]);
			Assert.Equal("True", report["unchanged"]);
		}

		static void NamesJob()
		{
			Licenses licenses = Licenses.get();
			Report("260", licenses.packageToString(Package.SimMan3Scenario_260));
			Report("320", licenses.packageToString((Package)320));
			Report("960", licenses.packageToString((Package)960));
			Report("acls", licenses.getPackageNameFromFileName("aclsVol1x_case3"));
			Report("nln2", licenses.getPackageNameFromFileName("nlnVol2PatientCase1"));
			Report("custom", licenses.getPackageNameFromFileName("custom"));
			Report("packages", licenses.allPackages().Count);
			Report("keys", licenses.getLicenseKeys(Package.SimManStandard));
		}

		[Fact]
		public void PackagesAreListedAndNamedByValue()
		{
			Dictionary<string, string> report = RunInFreshRegistry(NamesJob);
			Assert.Equal("TraumaPatientCases", report["260"]);
			Assert.Equal("ResusciAnneWirelessSkillReporter", report["320"]);
			Assert.Equal("Package 960", report["960"]);
			Assert.Equal("ACLSVol1PatientCases", report["acls"]);
			Assert.Equal("NLNVol2PatientCases", report["nln2"]);
			Assert.Equal("Unknown package", report["custom"]);
			Assert.Equal("0", report["packages"]);
			Assert.Equal("", report["keys"]);
		}

		static void MergeJob()
		{
			Licenses licenses = Licenses.get();
			licenses.load();
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Key))
			{
				key.SetValue("NEW_PACKAGES", "KEY-ONE,AB-CD,REPLY-ONE,User;only,two;,x,y,z;KEY-TWO,,,Dealer");
				key.SetValue("REMOVE_PACKAGES", "951;abc;0;-1");
			}
			Report("needed", licenses.needNewPackagesMerge());
			Report("merged", licenses.newPackagesMerge());
			Report("neededAfter", licenses.needNewPackagesMerge());
			using (RegistryKey key = Registry.LocalMachine.OpenSubKey(Key))
				Report("left", key.GetValue("NEW_PACKAGES") != null || key.GetValue("REMOVE_PACKAGES") != null);
			Report("stored", !Equals(Stored(), "none"));
			Report("packages", licenses.allPackages().Count);
			Report("formatted", licenses.getFormattedLicenseString());
		}

		[Fact]
		public void MergeLeavesKeysThatDoNotVerifyInactive()
		{
			Dictionary<string, string> report = RunInFreshRegistry(MergeJob);
			Assert.Equal("True", report["needed"]);
			Assert.Equal("True", report["merged"]);
			Assert.Equal("False", report["neededAfter"]);
			Assert.Equal("False", report["left"]);
			Assert.Equal("True", report["stored"]);
			Assert.Equal("0", report["packages"]);
			Assert.Equal("", report["formatted"]);
		}
	}
}
