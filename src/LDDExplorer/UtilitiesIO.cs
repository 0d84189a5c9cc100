using System;
using System.Collections.Generic;
using System.IO;

namespace LDDExplorer
{
    class UtilitiesIO
    {
        /// <summary>
        /// Walks breadth-first and yields *.lxf paths lazily as the caller iterates. A folder that
        /// can't be listed is skipped silently, so an unreadable root yields nothing instead of
        /// throwing.
        /// </summary>
        public static IEnumerable<string> CollectFiles(string sourceDir)
        {
            Queue<string> sourceDirs = new Queue<string>();
            sourceDirs.Enqueue(sourceDir);

            while (sourceDirs.Count > 0)
            {
                sourceDir = sourceDirs.Dequeue();

                // Recurse down the subfolders saving them on the queue
                try
                {
                    string[] subDirs = Directory.GetDirectories(sourceDir);
                    foreach (string subDir in subDirs) sourceDirs.Enqueue(subDir);
                }
                catch (Exception) { }

                // Process the files within this folder 
                string[] files = null;
                try
                {
                    // A three-letter extension pattern also matches longer extensions that start
                    // with it, such as ".lxfml".
                    files = Directory.GetFiles(sourceDir, "*.lxf");
                }
                catch (Exception) { }

                if (files != null)
                {
                    for (int i = 0; i < files.Length; i++)
                    {
                        yield return files[i];
                    }
                }
            }
        }
        /// <summary>
        /// Returns true when the file can't be opened exclusively for reading. Any IOException
        /// counts, including a missing file. Other exception types propagate.
        /// </summary>
        public static bool IsFileLocked(FileInfo file)
        {
            FileStream stream = null;

            try
            {
                stream = file.Open(FileMode.Open, FileAccess.Read, FileShare.None);
            }
            catch (IOException)
            {
                //the only way for us to access the property on the first place, was to make it only Readable and not Write
                return true;
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }

            //finalize
            return false;
        }

    }
}
