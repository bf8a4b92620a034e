namespace ManikinUpdateClient.Properties {
    using System;

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ManikinUpdateClient.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Aborted.
        /// </summary>
        internal static string Aborted {
            get {
                return ResourceManager.GetString("Aborted", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Access point.
        /// </summary>
        internal static string AccessPoint {
            get {
                return ResourceManager.GetString("AccessPoint", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to (Build {0}).
        /// </summary>
        internal static string BuildVersion0 {
            get {
                return ResourceManager.GetString("BuildVersion0", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The computer name is not valid..
        /// </summary>
        internal static string ComputerNameValidationError {
            get {
                return ResourceManager.GetString("ComputerNameValidationError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Connection error.
        /// </summary>
        internal static string ConnectionError {
            get {
                return ResourceManager.GetString("ConnectionError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unable to connect to the manikin: .
        /// </summary>
        internal static string ConnectionErrorLong {
            get {
                return ResourceManager.GetString("ConnectionErrorLong", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to .NET Framework.
        /// </summary>
        internal static string DotNetErrorTitle {
            get {
                return ResourceManager.GetString("DotNetErrorTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to .NET Framework 4 is not installed on the manikin. Install it now?.
        /// </summary>
        internal static string DotNetError_Forced {
            get {
                return ResourceManager.GetString("DotNetError_Forced", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to .NET Framework 4 is not installed on the manikin. The update cannot continue..
        /// </summary>
        internal static string DotNetError_NonForced {
            get {
                return ResourceManager.GetString("DotNetError_NonForced", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Communication error: .
        /// </summary>
        internal static string FailedCommErr {
            get {
                return ResourceManager.GetString("FailedCommErr", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to copy the file {0}.
        /// </summary>
        internal static string FailedCopyFile0 {
            get {
                return ResourceManager.GetString("FailedCopyFile0", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed: .NET Framework 4 is still not installed.
        /// </summary>
        internal static string FailedDotNet {
            get {
                return ResourceManager.GetString("FailedDotNet", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed with an error: .
        /// </summary>
        internal static string FailedException {
            get {
                return ResourceManager.GetString("FailedException", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to send the size of {0}.
        /// </summary>
        internal static string FailedFileSize0 {
            get {
                return ResourceManager.GetString("FailedFileSize0", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to program.
        /// </summary>
        internal static string FailedFlash {
            get {
                return ResourceManager.GetString("FailedFlash", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to start the boot loader.
        /// </summary>
        internal static string FailedInitBootLoad {
            get {
                return ResourceManager.GetString("FailedInitBootLoad", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to contact the module.
        /// </summary>
        internal static string FailedInitContact {
            get {
                return ResourceManager.GetString("FailedInitContact", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to start the file copy.
        /// </summary>
        internal static string FailedInitFileCopy {
            get {
                return ResourceManager.GetString("FailedInitFileCopy", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to save the file {0}.
        /// </summary>
        internal static string FailedSavingFile0 {
            get {
                return ResourceManager.GetString("FailedSavingFile0", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to start.
        /// </summary>
        internal static string FailedStart {
            get {
                return ResourceManager.GetString("FailedStart", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to unpack the update.
        /// </summary>
        internal static string FailedUnpacking {
            get {
                return ResourceManager.GetString("FailedUnpacking", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to upload.
        /// </summary>
        internal static string FailedUpload {
            get {
                return ResourceManager.GetString("FailedUpload", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The host part of the address is all ones..
        /// </summary>
        internal static string HostAddressPortionIsOne {
            get {
                return ResourceManager.GetString("HostAddressPortionIsOne", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The host part of the address is all zeros..
        /// </summary>
        internal static string HostAddressPortionIsZero {
            get {
                return ResourceManager.GetString("HostAddressPortionIsZero", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The IP address is empty..
        /// </summary>
        internal static string IPAddressEmpty {
            get {
                return ResourceManager.GetString("IPAddressEmpty", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The first byte of the address must be between 1 and 223..
        /// </summary>
        internal static string IPFirstByteNotBetween1And223 {
            get {
                return ResourceManager.GetString("IPFirstByteNotBetween1And223", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Baseboard.
        /// </summary>
        internal static string ModuleBaseBoard {
            get {
                return ResourceManager.GetString("ModuleBaseBoard", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Compressor board.
        /// </summary>
        internal static string ModuleCompressorBoard {
            get {
                return ResourceManager.GetString("ModuleCompressorBoard", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to .NET Framework.
        /// </summary>
        internal static string ModuleDotNet {
            get {
                return ResourceManager.GetString("ModuleDotNet", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to File system.
        /// </summary>
        internal static string ModuleFileSystem {
            get {
                return ResourceManager.GetString("ModuleFileSystem", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Head board.
        /// </summary>
        internal static string ModuleHead {
            get {
                return ResourceManager.GetString("ModuleHead", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to IV board.
        /// </summary>
        internal static string ModuleIV {
            get {
                return ResourceManager.GetString("ModuleIV", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Leg board.
        /// </summary>
        internal static string ModuleLegBoard {
            get {
                return ResourceManager.GetString("ModuleLegBoard", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Pulse board.
        /// </summary>
        internal static string ModulePulseBoard {
            get {
                return ResourceManager.GetString("ModulePulseBoard", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Server software.
        /// </summary>
        internal static string ModuleSOM {
            get {
                return ResourceManager.GetString("ModuleSOM", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Valve board.
        /// </summary>
        internal static string ModuleValveControl {
            get {
                return ResourceManager.GetString("ModuleValveControl", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No.
        /// </summary>
        internal static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No update available.
        /// </summary>
        internal static string NoUpdateAvailable {
            get {
                return ResourceManager.GetString("NoUpdateAvailable", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The subnet mask is not contiguous..
        /// </summary>
        internal static string NonContiguousSubnetMask {
            get {
                return ResourceManager.GetString("NonContiguousSubnetMask", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to N/A.
        /// </summary>
        internal static string NotApplicable {
            get {
                return ResourceManager.GetString("NotApplicable", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to {0} not available.
        /// </summary>
        internal static string NotAvailable0 {
            get {
                return ResourceManager.GetString("NotAvailable0", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Open networks need no key..
        /// </summary>
        internal static string OpenNoneValidationError {
            get {
                return ResourceManager.GetString("OpenNoneValidationError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please wait while the manikin restarts....
        /// </summary>
        internal static string PleaseWaitForReboot {
            get {
                return ResourceManager.GetString("PleaseWaitForReboot", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to A problem occurred with the server software. Skip it and continue?.
        /// </summary>
        internal static string ProblemOccurredServerSkip {
            get {
                return ResourceManager.GetString("ProblemOccurredServerSkip", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to A problem occurred. Skip this module and continue?.
        /// </summary>
        internal static string ProblemOccurredSkip {
            get {
                return ResourceManager.GetString("ProblemOccurredSkip", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Manikin Update.
        /// </summary>
        internal static string ProgramName {
            get {
                return ResourceManager.GetString("ProgramName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Programming {0}....
        /// </summary>
        internal static string Programming0 {
            get {
                return ResourceManager.GetString("Programming0", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Copying {0}....
        /// </summary>
        internal static string ProgressCopying0 {
            get {
                return ResourceManager.GetString("ProgressCopying0", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Starting the boot loader of {0}....
        /// </summary>
        internal static string ProgressInitBoot0 {
            get {
                return ResourceManager.GetString("ProgressInitBoot0", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Could not start the boot loader of {0}.
        /// </summary>
        internal static string ProgressInitBootFailed0 {
            get {
                return ResourceManager.GetString("ProgressInitBootFailed0", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Contacting {0}....
        /// </summary>
        internal static string ProgressInitContact0 {
            get {
                return ResourceManager.GetString("ProgressInitContact0", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Could not contact {0}.
        /// </summary>
        internal static string ProgressInitContactFailed0 {
            get {
                return ResourceManager.GetString("ProgressInitContactFailed0", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Preparing the copy....
        /// </summary>
        internal static string ProgressPrepCopy {
            get {
                return ResourceManager.GetString("ProgressPrepCopy", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Programming {0} failed.
        /// </summary>
        internal static string ProgressProgramFailed0 {
            get {
                return ResourceManager.GetString("ProgressProgramFailed0", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Could not start {0}.
        /// </summary>
        internal static string ProgressStartFailed0 {
            get {
                return ResourceManager.GetString("ProgressStartFailed0", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Starting {0}....
        /// </summary>
        internal static string ProgressStarting0 {
            get {
                return ResourceManager.GetString("ProgressStarting0", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to {0} updated.
        /// </summary>
        internal static string ProgressSuccess0 {
            get {
                return ResourceManager.GetString("ProgressSuccess0", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unpacking....
        /// </summary>
        internal static string ProgressUnpacking {
            get {
                return ResourceManager.GetString("ProgressUnpacking", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Updating {0}....
        /// </summary>
        internal static string ProgressUpdate0 {
            get {
                return ResourceManager.GetString("ProgressUpdate0", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Updating {0} failed.
        /// </summary>
        internal static string ProgressUpdateFailed0 {
            get {
                return ResourceManager.GetString("ProgressUpdateFailed0", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Uploading {0}....
        /// </summary>
        internal static string ProgressUpload0 {
            get {
                return ResourceManager.GetString("ProgressUpload0", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Uploading {0} failed.
        /// </summary>
        internal static string ProgressUploadFailed0 {
            get {
                return ResourceManager.GetString("ProgressUploadFailed0", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The SSID is not valid..
        /// </summary>
        internal static string SSIDValidationError {
            get {
                return ResourceManager.GetString("SSIDValidationError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Station.
        /// </summary>
        internal static string StationMode {
            get {
                return ResourceManager.GetString("StationMode", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The first byte of the subnet mask must be at least 240..
        /// </summary>
        internal static string SubNetFirstByteLessThan240 {
            get {
                return ResourceManager.GetString("SubNetFirstByteLessThan240", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The subnet mask is empty..
        /// </summary>
        internal static string SubnetMaskEmpty {
            get {
                return ResourceManager.GetString("SubnetMaskEmpty", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Success.
        /// </summary>
        internal static string Success {
            get {
                return ResourceManager.GetString("Success", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unable to read.
        /// </summary>
        internal static string UnableRead {
            get {
                return ResourceManager.GetString("UnableRead", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unable to connect to the manikin..
        /// </summary>
        internal static string UnableToConnectToManikin {
            get {
                return ResourceManager.GetString("UnableToConnectToManikin", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unable to open the help..
        /// </summary>
        internal static string UnableToOpenHelp {
            get {
                return ResourceManager.GetString("UnableToOpenHelp", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The IP address is not valid..
        /// </summary>
        internal static string UnableToParseIPAddress {
            get {
                return ResourceManager.GetString("UnableToParseIPAddress", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unknown wireless mode.
        /// </summary>
        internal static string UnknownWirelessMode {
            get {
                return ResourceManager.GetString("UnknownWirelessMode", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The WEP key is not valid..
        /// </summary>
        internal static string WEPValidationError {
            get {
                return ResourceManager.GetString("WEPValidationError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The WPA key must have 8 to 63 characters..
        /// </summary>
        internal static string WPAPSKValidationError {
            get {
                return ResourceManager.GetString("WPAPSKValidationError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Yes.
        /// </summary>
        internal static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
    }
}
