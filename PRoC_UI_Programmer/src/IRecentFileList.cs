using System;
using System.Collections.Generic;

namespace PRoC_UI_Programmer
{
    /// <summary>
    /// The most recently used hex files, newest first.
    /// </summary>
    public interface IRecentFileList
    {
        int SetFile(string path);
        List<string> GetFileList();
        List<string> GetTrancatedFileList();
        void SetFileList(List<string> fileList);
        List<string> GetLastModifiedTime();
        int GetFileCount();

    } //-- IRecentFileList
} //-- PRoC_UI_Programmer
