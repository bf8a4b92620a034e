/*
 * Wraps zip extraction, zip creation and temporary-folder handling. Library and IO exceptions are
 * converted into Return exception types, which callers map to sync results. Every archive
 * operation uses the password from Lannoro.Util.GetZipPassword. Most archive work goes through
 * SharpZipLib; UnzipToTempFolderSimPad uses Ionic.Zip instead. Temporary folders are created under
 * the configured Lannoro temp folder and must be removed by the caller with RemoveTempFolder.
 */
using System;
using System.IO;
using System.Security;
using ICSharpCode.SharpZipLib.Zip;

namespace Lannoro.Client
{
	internal sealed class Util
	{
        /// <summary>
        /// When folder is the empty string, a new temporary folder is created and its path is
        /// written back before extraction. The caller therefore learns the path even if extraction
        /// then fails. AccessDenied passes through unchanged; any other failure becomes
        /// CorruptedData.
        /// </summary>
        public static void UnzipToTempFolder(string filename, ref string folder)
        {
            try
            {
                if (folder == "")
                    folder = CreateTempFolder();

                FastZip m_UnZipper = new FastZip();
                m_UnZipper.Password = Lannoro.Util.GetZipPassword();
                m_UnZipper.ExtractZip(filename, folder, "");
            }
            catch (Return.AccessDenied)
            {
                throw;
            }
            catch
            {
                throw new Return.CorruptedData();
            }
        }

        public static void UnzipToTempFolderSimPad(string filename, ref string folder)
        {
            try
            {
                if (folder == "")
                    folder = CreateTempFolder();

                ExtractZipFile(filename, Lannoro.Util.GetZipPassword(), folder);               
            }
            catch (Return.AccessDenied)
            {
                throw;
            }
            catch
            {
                throw new Return.CorruptedData();
            }
        }

        /// <summary>
        /// The password is applied only when it is not empty, and existing files are overwritten.
        /// The error message is logged and the exception rethrown, and the calling wrapper turns it
        /// into CorruptedData. The archive is disposed in every case.
        /// </summary>
        private static void ExtractZipFile(string archiveFileName, string password, string outFolder)
        {
            Ionic.Zip.ZipFile zf = null;
            try
            {
                zf = Ionic.Zip.ZipFile.Read(archiveFileName);
                if (!String.IsNullOrEmpty(password))
                {
                    zf.Password = password;
                }

                zf.ExtractAll(outFolder, Ionic.Zip.ExtractExistingFileAction.OverwriteSilently);
            }
            catch (Exception ex1)
            {
                Log.WriteLine("Error unzipping: " + ex1.Message);
                throw;
            }
            finally
            {
                if (zf != null)
                    zf.Dispose();
            }            
        }

		/// <summary>
		/// The name must match exactly, because the lookup ignores case only when its second
		/// argument is true. A missing entry becomes CorruptedData. The returned stream reads from
		/// zip, so zip must stay open until the stream is consumed.
		/// </summary>
		public static Stream FindZipEntry(ZipFile zip, string name)
		{
			try
			{
				int idx = zip.FindEntry(name, false);
				if (idx < 0)
				{
					throw new Return.CorruptedData();
				}
				return zip.GetInputStream(idx);
			}
			catch (FileNotFoundException)
			{
				throw new Return.FileNotFound();
			}
			catch (SecurityException)
			{
				throw new Return.AccessDenied();
			}
			catch (Return.CorruptedData)
			{
				throw;
			}
		}

        /// <summary>
        /// The caller owns the returned ZipFile and must dispose it.
        /// </summary>
        public static ZipFile GetZip(string filename)
        {
            try
            {
                ZipFile myZip = new ZipFile(filename);
                myZip.Password = Lannoro.Util.GetZipPassword();
                return myZip;
            }
            catch (FileNotFoundException)
            {
               throw new Return.FileNotFound();
            }
            catch (SecurityException)
            {
                throw new Return.AccessDenied();
            }
            catch
            {
                throw;
            }
        }

        public static ZipOutputStream CreateZip(string filename)
        {
            try
            {
                // FileMode.Create overwrites any existing file at the path.
                FileStream fsOut = new FileStream(filename, FileMode.Create, FileAccess.Write);
                ZipOutputStream zip = new ZipOutputStream(fsOut);
                zip.Password = Lannoro.Util.GetZipPassword();

                // Closing the returned zip stream also closes the underlying FileStream.
                zip.IsStreamOwner = true;

                // 0 - store only to 9 - means best compression
                zip.SetLevel(3);
                return zip;
            }
            catch (SecurityException)
            {
                throw new Return.AccessDenied();
            }
            catch (IOException)
            {
                throw new Return.AccessDenied();
            }
        }

        /// <summary>
        /// Unlike the temp-folder variants, every failure here, including access errors, becomes
        /// CorruptedData.
        /// </summary>
        public static void UnzipToFolder(string filename, string folder)
        {
            try
            {
                FastZip m_UnZipper = new FastZip();
                m_UnZipper.Password = Lannoro.Util.GetZipPassword();
                m_UnZipper.ExtractZip(filename, folder, "");
            }
            catch
            {
                throw new Return.CorruptedData();
            }
        }

        /// <summary>
        /// The folder is zipped recursively. Any failure is logged and reported as AccessDenied.
        /// </summary>
        public static void ZipFromFolder(string filename, string folder)
        {
            try
            {
                FastZip m_Zipper = new FastZip();
                m_Zipper.Password = Lannoro.Util.GetZipPassword();
                m_Zipper.CreateZip(filename, folder, true, "");
            }
            catch (Exception ex)
            {
                Log.WriteException(ex);
                throw new Return.AccessDenied();
            }
        }
        
		public static string CreateTempFolder()
		{
			string baseFolder = Config.LannoroTempFolder();
			string path = "";
			try
			{
				bool notCreated = false;
				// The loop keeps generating GUID-based names under the base folder until one is
				// neither an existing directory nor an existing file. Any IO failure is logged and
				// becomes AccessDenied.
				while (!notCreated)
				{
					path = baseFolder + "\\t" + System.Guid.NewGuid().ToString();
					if (!Directory.Exists(path) && !File.Exists(path))
					{
						Directory.CreateDirectory(path);
						notCreated = true;
					}
				}
			}
			catch (Exception ex)
			{
				Log.WriteException(ex);
				throw new Return.AccessDenied();
			}
			return path;
		}

		public static void RemoveTempFolder(string folder)
		{
			try
			{
				// The delete is recursive, removing everything extracted into the folder.
				Directory.Delete(folder, true);
			}
			catch (Exception ex)
			{
				Log.WriteException(ex);
				throw new Return.AccessDenied();
			}
		}

        /// <summary>
        /// Returns UTC, so timestamps do not depend on the machine's time zone.
        /// </summary>
        public static DateTime GetTimestamp()
        {
            return DateTime.UtcNow;
        }
	}
}
