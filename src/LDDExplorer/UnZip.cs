/*
 * Finds the archive entry whose file name, ignoring any folder part, is IMAGE100.PNG, saves that
 * image as a PNG in a new temporary file, and returns that file's path. If no entry matches, it
 * returns an empty string.
 */
using ICSharpCode.SharpZipLib.Zip;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace LDDExplorer
{
    class UnZip
    {
        public UnZip()
        {
        }
        public string ExtractImage(string zipName)
        {
            string result = "";
            string entryName;

            using (ZipFile zipFile = new ZipFile(zipName))
            {
                foreach (ZipEntry zipEntry in zipFile)
                {
                    if (zipEntry.IsFile)
                    {
                        Stream inputStream = zipFile.GetInputStream(zipEntry);
                        // The reader is never read from. Its using block exists so that disposing
                        // it also closes the entry stream; the image is decoded straight from
                        // inputStream.
                        using (StreamReader reader = new StreamReader(inputStream))
                        {
                            entryName = zipEntry.Name;
                            if (entryName.Contains("/"))
                                entryName = Path.GetFileName(entryName);
                            // The match is exact and case-sensitive. The first matching entry
                            // wins, and the break below stops the scan.
                            if (entryName.Equals("IMAGE100.PNG"))
                            {
                                // GetTempFileName creates an empty file on disk. mainForm records
                                // each returned path in thumbPaths and deletes it when the form
                                // closes.
                                result = Path.GetTempFileName();
                                using (Image thumb = Image.FromStream(inputStream))
                                {
                                    thumb.Save(result, ImageFormat.Png);
                                }
                                break;
                            }
                        }
                    }
                }
            }
            return result;
        }
    }
}
