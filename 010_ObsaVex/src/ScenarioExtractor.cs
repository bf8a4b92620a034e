/*
 * Extracts the comment text from a scenario file. SimStore scenarios are read through
 * LannoroManager. Any other file is treated as a zip archive whose local file headers are walked
 * until the entry "Comment.txt" is found; that entry is inflated if deflate-compressed and decoded
 * as UTF-8. Encrypted .esce files are first decrypted into memory by CryptoAdapter. The text then
 * passes through convertComment, which rewrites line breaks.
 */
using System;
using System.Text;
using System.IO;
using System.IO.Compression;

namespace ObsaVex
{
    public class ScenarioExtractor
    {

        /// <summary>
        /// Returns null when SimStore loading fails, after logging a trace. Returns "" when the
        /// archive cannot be opened or holds no Comment.txt. An unsupported extension makes
        /// extractFileAsString throw.
        /// </summary>
        public static string getComment(string scenarioFilePath)
        {

            if (Lannoro.Client.LannoroManager.IsSimStoreScenario(scenarioFilePath))
            {
                string comment;
                Lannoro.Client.Result result = Lannoro.Client.LannoroManager.LoadCommentDirect(scenarioFilePath, out comment);
                if (result == Lannoro.Client.Result.Ok)
                    return convertComment(comment);
                else
                {
                    NetDataLib.ClientWarningManager.get().reportTrace(String.Format("Could not extract comment from SimStore file '{0}'", scenarioFilePath));
                    return null;
                }
            }
            else
                return convertComment(ScenarioExtractor.extractFileAsString(scenarioFilePath, "Comment.txt", System.Text.Encoding.UTF8));

        }

        /// <summary>
        /// Drops every CR and LF and turns each tab into CRLF, so tabs mark line breaks. Example:
        /// "a\r\nb\tc" becomes "ab", CRLF, "c".
        /// </summary>
        private static string convertComment(string comment)
        {
            StringBuilder retVal = new StringBuilder();
            for (int i = 0; i < comment.Length; i++)
            {
                if (comment[i] == '\r' || comment[i] == '\n')
                    continue;
                else if (comment[i] == '\t')
                    retVal.Append( "\r\n" );
                else
                    retVal.Append(comment[i]);
            }

            return retVal.ToString();
        }

        private static string extractFileAsString(string zipArchive, string fileToExtract) {
            return extractFileAsString(zipArchive, fileToExtract, System.Text.Encoding.UTF7 );
        }

        private static string extractFileAsString(string zipArchive, string fileToExtract, System.Text.Encoding encoding) {

            // Accepts .sce, .scb and .esce in any letter case; any other extension throws.
            if (Path.GetExtension(zipArchive).ToLower().CompareTo(".sce") != 0 && Path.GetExtension(zipArchive).ToLower().CompareTo(".scb") != 0 && Path.GetExtension(zipArchive).ToLower().CompareTo(".esce") != 0) {
                throw new Exception("Can only handle scenario files");
            }

            System.IO.FileStream f1;
            System.IO.BinaryReader binaryReader;

            // Encrypted scenarios are decrypted into a memory stream using the built-in .NET 4.0 cryptography.
            try
            {
                // Plain scenarios are read from disk. f1 stays null for .esce, so only a real file
                // stream is closed later.
                if (Path.GetExtension(zipArchive).ToLower() != ".esce")
                {
                    f1 = System.IO.File.OpenRead(zipArchive);
                    binaryReader = new System.IO.BinaryReader(f1);
                }
                else
                {
                    CryptoAdapterNS.CryptoAdapter crypto = new CryptoAdapterNS.CryptoAdapter();
                    f1 = null;
                    binaryReader = new System.IO.BinaryReader(crypto.decryptScenarioToMemoryStream(zipArchive));
                }
            }
            catch (Exception e)
            {
                NetDataLib.ClientWarningManager.get().reportException(e);
                // Open and decryption failures are reported and treated like a missing comment.
                return "";
            }
            // Zip contains the following: [local file header][file data][central directory]
            // Local header contains the following: [signature(4b)][version(2b)][bit flag(2b)][compression method(2b)][last modification time(2b)][last modification date(2b)][crc-32(4b)][compressed size(4b)][uncompressed size(4b)][file name length(2b)][extra field length(2b)][file name][extra field]
            int fileLength = fileToExtract.Length;
            // Walks the entries back to back from the start without checking signatures. Past the
            // last entry, the walk ends at one of the bounds checks or at the end of the stream.
            while (binaryReader.BaseStream.Position < binaryReader.BaseStream.Length) {

                // a local header needs 30 bytes before the file name
                if (binaryReader.BaseStream.Length - binaryReader.BaseStream.Position < 30)
                    break;

                // Skips signature, version and flags (4+2+2 bytes), reads the method, then skips
                // time, date and CRC (2+2+4). Together with the four size fields this uses
                // 8+2+8+4+4+2+2 = 30 bytes, the amount checked above.
                binaryReader.BaseStream.Position += 8;
                short compressionMethod = binaryReader.ReadInt16();
                binaryReader.BaseStream.Position += 8;

                // read compressed and uncompressed size, and then filename length
                int compressedSize = binaryReader.ReadInt32();
                int uncompressedSize = binaryReader.ReadInt32();
                short sizeOfFileName = binaryReader.ReadInt16();
                short sizeOfExtentionField = binaryReader.ReadInt16();

                // A field beyond the signed range, such as a name length above 32767, reads as
                // negative and stops the walk.
                if (compressedSize < 0 || uncompressedSize < 0 || sizeOfFileName < 0 || sizeOfExtentionField < 0)
                    break;

                long remainingBytes = binaryReader.BaseStream.Length - binaryReader.BaseStream.Position;
                if ((long)sizeOfFileName + sizeOfExtentionField + compressedSize > remainingBytes)
                    break;

                // The length is compared first, so only candidate names are decoded. Names are
                // decoded as UTF-7 and compared ordinally, with case.
                if (sizeOfFileName == fileLength) {
                    string foundFile = System.Text.Encoding.UTF7.GetString(binaryReader.ReadBytes(sizeOfFileName));
                    if (foundFile.Equals(fileToExtract)) {

                        // move to start of file
                        long fileDataStart = binaryReader.BaseStream.Position + sizeOfExtentionField;
                        if (fileDataStart < 0 || compressedSize > binaryReader.BaseStream.Length - fileDataStart)
                            break;
                        binaryReader.BaseStream.Position = fileDataStart;
                        byte[] data = binaryReader.ReadBytes(compressedSize);
                        // Method 8 is deflate. Bytes of any other method are decoded as they are,
                        // which fits stored entries (method 0). Read may return fewer bytes than
                        // asked, hence the loop until uncompressedSize bytes arrive or the stream
                        // ends.
                        if (compressionMethod == 8) {
                            using (DeflateStream deflate = new DeflateStream(new MemoryStream(data), CompressionMode.Decompress)) {
                                data = new byte[uncompressedSize];
                                int read = 0, n;
                                while (read < uncompressedSize && (n = deflate.Read(data, read, uncompressedSize - read)) > 0)
                                    read += n;
                            }
                        }
                        string retVal = encoding.GetString(data);
                        binaryReader.Close();
                        if (f1 != null) { f1.Close(); }
                        return retVal;
                    } else {
                        // The name has already been read, so only the extra field and the data are
                        // skipped.
                        binaryReader.BaseStream.Position += sizeOfExtentionField + compressedSize;
                    }
                } else {
                    binaryReader.BaseStream.Position += sizeOfFileName + sizeOfExtentionField + compressedSize;
                }
            }
            binaryReader.Close();
            if (f1 != null) { f1.Close(); }

            // no comment in scenario, return an empty string
            return "";
        }
    }

}
