/*
 * Packs every file under a folder and its subfolders into a new package file, copying each file's
 * bytes into a compressed part named by its path relative to that folder.
 */
using System;
using System.IO;
using System.IO.Packaging;

namespace Zipper
{
    class Program
    {
        static void Main(string[] args)
        {
            // Exactly two arguments are needed, the source folder and then the output file; with
            // any other count, usage is printed and nothing is written.
            if (args.Length != 2) { System.Console.WriteLine("Usage: {0} {1}", "Zipper", "PathToFolderToZip PathToZipFileToCreate"); return; }
            Save(args[0], args[1]);
        }
        public static void Save(string folder, string filename)
        {
            using (Package package = Package.Open(filename, FileMode.Create))
            {
                foreach (string fn in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
                {
                    string extension = Path.GetExtension(fn).ToLower();

                    Uri path = new Uri(Path.GetFullPath(fn)); Uri root = new Uri(Path.GetFullPath(folder));
                    // The part name is the file path with the folder prefix cut off, so folder
                    // C:\data and file C:\data\a.txt give \a.txt.
                    Uri uri = PackUriHelper.CreatePartUri(new Uri(fn.Substring(folder.Length), UriKind.Relative));

                    // Every part gets the same text/xml content type, whatever the file holds.
                    PackagePart packPart = package.CreatePart(uri, "text/xml", CompressionOption.SuperFast);

                    byte[] ba = System.IO.File.ReadAllBytes(fn);
                    using (Stream partStream = packPart.GetStream()) partStream.Write(ba, 0, ba.Length);
                }
                package.Close();
            }
        }
    }
}
