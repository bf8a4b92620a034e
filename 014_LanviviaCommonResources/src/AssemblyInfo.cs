using System;
using System.IO;
using System.Reflection;

namespace LanviviaCommonResources
{
	public enum AssemblyInfoEnum {
		ProgramName,
		Description,
		Copyright,
		InternalName,
		Version,
		BuildDate
	}

	public static class Constants
	{
		public const string InstructorApplicationTitle = "LLEAP";
		public const string InstructorApplication = "LLEAP";
		public const string PatientMonitorTitle = "Zalrevel Patient Monitor";
		public const string PatientMonitor = "Patient Monitor";
		public const string SimulationEngineTitle = "Zalrevel Simulation Engine";
		public const string SimulationEngine = "Simulation Engine";
	}

	public static class AssemblyInfo
	{
		static bool initialized = false;
		static string programName = "Unknown";
		static string description = "Unknown";
		static string copyright = "Unknown";
		static string internalName = "lanvivia";
		static string version = "Unknown";
		static string buildDate = "Unknown";
		private const string Unknown = "Unknown";

		public static string GetAssemblyInfo(AssemblyInfoEnum info)
		{
			if (!initialized)
				throw new ApplicationException("AssemblyInfo has not been initialized");

			if (info == AssemblyInfoEnum.ProgramName)
				return programName;
			if (info == AssemblyInfoEnum.Description)
				return description;
			if (info == AssemblyInfoEnum.Copyright)
				return copyright;
			if (info == AssemblyInfoEnum.InternalName)
				return internalName;
			if (info == AssemblyInfoEnum.Version)
				return version;
			if (info == AssemblyInfoEnum.BuildDate)
				return buildDate;
			else
				throw new ApplicationException("Unable to get information about " + info);
		}

		public static void Initialize()
		{
			Assembly assembly = Assembly.GetCallingAssembly();
			Object[] customAttr = assembly.GetCustomAttributes(true);
			foreach (Object attrObj in customAttr)
			{
				if (attrObj is AssemblyTitleAttribute) {
					programName = (attrObj as AssemblyTitleAttribute).Title;
				} else if (attrObj is AssemblyDescriptionAttribute) {
					description = (attrObj as AssemblyDescriptionAttribute).Description;
				} else if (attrObj is AssemblyCopyrightAttribute) {
					copyright = (attrObj as AssemblyCopyrightAttribute).Copyright;
				}
			}

			Version ver = assembly.GetName().Version;
			DateTime date = new DateTime(2000,1,1).Add(new System.TimeSpan(864000000000L*ver.Build+20000000L*ver.Revision));
			buildDate = date.ToShortDateString() + " " + date.ToShortTimeString();

			string verTextFile = Path.GetDirectoryName(assembly.Location) + Path.DirectorySeparatorChar + "ver.txt";
			if (File.Exists(verTextFile))
			{
				using (StreamReader sr=new StreamReader(verTextFile))
				{
					version = sr.ReadLine();
				}
			}
			else
			{
				version = ver.Major + "." + ver.Minor;
			}
			

			initialized = true;
		}
	}
}
