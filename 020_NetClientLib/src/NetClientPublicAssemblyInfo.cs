using System;
using System.Reflection;

//
// Allgemeine Informationen über eine Assembly werden über die folgenden 
// Attribute gesteuert. Ändern Sie diese Attributwerte, um die Informationen zu ändern,
// die einer Assembly zugeordnet sind.
//
[assembly: AssemblyTitle("NetClientLib")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("")]
[assembly: AssemblyProduct("")]

[assembly: AssemblyCopyright("Copyright (C) 2009 Dorsalia Advanced GmbH")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyDefaultAlias("")]
[assembly: AssemblyCulture("")]
[assembly: CLSCompliant(false)]

//
// Versionsinformationen für eine Assembly bestehen aus folgenden vier Werten:
//
//      Hauptversion
//      Nebenversion 
//      Buildnummer
//      Revision
//

[assembly: AssemblyVersion("0.0.0.0")]


//
// Um die einzelnen Assemblys zu signieren, wird ein Schlüsselname angegeben.
// Weitere Informationen zum Signieren von Assemblys unter 
// Ihre Produktdokumentation. Benutzen Sie die Attribute zum Steuern,
// auf welche Weise der in der Zuordnung verwendete Schlüssel ausgewählt wird.
//

[assembly: AssemblyKeyFile("")]
[assembly: AssemblyKeyName("")]
[assembly: AssemblyDelaySign(true)]
[assembly: AssemblyFileVersion("")]
