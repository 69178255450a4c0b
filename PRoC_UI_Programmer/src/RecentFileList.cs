/*
 * Keeps a most-recently-used list of file paths, newest at index 0, capped at the count given to
 * the constructor. SetFile and SetFileList feed paths through AddHexFile, which moves a repeated
 * path to the front instead of adding it twice. The getters return the list itself, shortened
 * display forms, or per-file time stamps, all in the same order.
 */
using System;
using System.Collections.Generic;

namespace PRoC_UI_Programmer
{
    public class RecentFileList : IRecentFileList
    {
        #region Instance variables.

        /// <summary>
        /// Return codes of SetFile: S_OK when the path was added or moved, E_FAIL when it was
        /// rejected.
        /// </summary>
        private const int S_OK = 0;
        private const int E_FAIL = -1;
        private int MaxFileCount;
        private List<string> FileList = new List<string>();

        #endregion

        #region construct and deconstruct

        /// <summary>
        /// Maintain the file list
        /// </summary>
        public RecentFileList(int maxFileCount)
        {
            MaxFileCount = maxFileCount;
        }

        #endregion

        #region funtions
        //*************************************************************************************

        /// <summary>
        /// Add file to list
        /// </summary>
        /// <param name="path">full path name</param>
        public int SetFile(string path)
        {
            // An empty path is rejected before any parsing.
            if (path == "")
            {
                return E_FAIL;
            }

            // The Uri constructor throws UriFormatException for a relative path, so only absolute
            // paths get past this point.
            Uri uri = new Uri(path);
            // A local drive path such as C:\dir\a.hex has no host and counts as loopback, so its
            // file must exist. A UNC path with a remote host is added without an existence check.
            if (uri.IsLoopback)
            {
                if (System.IO.File.Exists(path))   //Check if it is a valid file path
                {
                    AddHexFile(path);
                }
                else
                {
                    return E_FAIL;
                }
            }
            else
            {
                AddHexFile(path);
            }

            return S_OK;

        } //-- SetFile

        //*************************************************************************************

        public List<string> GetFileList()
        {
            // Returns the internal list itself, not a copy, so changes made by the caller alter
            // this object's contents and order.
            return FileList;

        } //-- GetFileList

        //*************************************************************************************

        public List<string> GetTrancatedFileList()
        {
            List<string> files = new List<string>();

            for (int i = 0; i < FileList.Count; i++)
            {
                // Each path is shortened to at most 60 characters for display.
                files.Add(TruncatePath(FileList[i], 60));
            }

            return files;

        } //-- GetTrancatedFileList

        //*************************************************************************************

        public void SetFileList(List<string> fileList)
        {
            FileList.Clear();
            for (int i = 0; i < fileList.Count; i++)
            {
                // Walking the input backwards means its first element is added last and ends at
                // the front: [a, b, c] is added as c, b, a and comes out [a, b, c]. Paths that
                // SetFile rejects are dropped, and with a cap of two only a and b remain.
                SetFile(fileList[(fileList.Count - i) - 1]);
            }
        } //-- SetFileList

        //*************************************************************************************

        public List<string> GetLastModifiedTime()
        {
            List<string> modifiedTime = new List<string>();
            for (int i = 0; i < FileList.Count; i++)
            {
                try
                {
                    // Uses each file's last access time. When the call throws, an empty string
                    // holds the place, so the result still lines up with FileList.
                    modifiedTime.Add(System.IO.File.GetLastAccessTime(FileList[i]).ToString());
                }
                catch
                {
                    modifiedTime.Add(String.Empty);
                }
            }

            return modifiedTime;

        } //-- GetLastModifiedTime

        //*************************************************************************************

        public int GetFileCount()
        {
            return FileList.Count;

        } //-- GetFileCount

        //*************************************************************************************

        /// <summary>
        /// Helper function that performs the truncation.
        /// </summary>
        /// <param name="path">input path</param>
        /// <param name="maxLength">maximum path length</param>
        /// <returns>truncated path</returns>
        private string PathCompactPath(string path, int maxLength)
        {
            String truncatedPath;

            // store path length in local variable
            int pathLength = path.Length;

            if (pathLength > maxLength)
            {
                if (maxLength <= 3)
                {
                    // With room for three characters or fewer, only the ellipsis is returned,
                    // which can exceed maxLength, for example 3 characters for maxLength 2.
                    truncatedPath = "...";
                }
                else
                {
                    // Without a backslash, the first maxLength - 3 characters are kept and "..."
                    // is appended.
                    int idx = path.LastIndexOf('\\');
                    if (idx < 0)
                    {
                        // no backslash found
                        truncatedPath = path.Substring(0, maxLength - 3) + "...";
                    }
                    else
                    {
                        // extra is how many characters must leave the directory part to make room
                        // for the ellipsis. For a 70-character path and maxLength 60, extra is 13.
                        // With the last backslash at index 50, the result is the first 37
                        // characters, then "...", then the 20-character tail from the backslash
                        // on: 60 in all.
                        int extra = pathLength + 3 - maxLength;

                        // If the last backslash comes before index extra, cutting the directory
                        // part cannot free enough room, so the start of the path is kept and the
                        // file name loses its end.
                        if (idx < extra)
                        {
                            // no directory to compact
                            truncatedPath = path.Substring(0, maxLength - 3) + "...";
                        }
                        else
                        {
                            truncatedPath = path.Substring(0, idx - extra) + "..." + path.Substring(idx);
                        }
                    }
                }
            }
            else
            {
                truncatedPath = path;
            }

            return truncatedPath;
        } //-- PathCompactPath

        //*************************************************************************************

        /// <summary>
        /// Truncate the path
        /// </summary>
        /// <param name="path">Path</param>
        /// <param name="length">The length of truncated path</param>
        private string TruncatePath(string path, int length)
        {
            return PathCompactPath(path, length);
        } //-- TruncatePath

        //*************************************************************************************

        private void AddHexFile(string path)
        {
            bool bIsFound = false;
            int idx = 0;
            // The match is exact and case-sensitive, so the same file written with different
            // letter case gets its own entry.
            for (int i = 0; i < FileList.Count; i++)
            {
                if (FileList[i] == path)
                {
                    bIsFound = true;
                    idx = i;
                    break;
                }
            }

            if (!bIsFound)
            {
                FileList.Insert(0, path);
                // A new path at the front pushes the oldest one past the cap, and removing index
                // MaxFileCount drops exactly that entry.
                if (FileList.Count > MaxFileCount)
                {
                    FileList.RemoveAt(MaxFileCount);
                }
            }
            else
            {
                // A repeated path is moved to the front, so the count stays the same.
                FileList.RemoveAt(idx);
                FileList.Insert(0, path);

            }
        } //-- AddHexFile

        #endregion funtions

    } //-- RecentFileList
} //-- PRoC_UI_Programmer
