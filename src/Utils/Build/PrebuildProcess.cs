/*
 * Runs a list of prebuild filters over a list of DataWindow files and merges their findings. Files
 * are handled in list order. For each one it raises NewFileProcesses, reads the text at prefix +
 * name + suffix and passes that text to every filter. A failure while reading or filtering is
 * recorded, and then the run either stops or moves on to the next file.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Velneto.RISr2.DataWindow.FormDesigner.Utils.Build
{
    class PrebuildProcess
    {
        public delegate void NewFileProcessesEventHandler(object sender, PreBuildEventArgs e);
        public event NewFileProcessesEventHandler NewFileProcesses;
        /// <summary>
        /// Handlers run synchronously before the file is read. An exception thrown by a handler is
        /// outside the try below and ends Filter.
        /// </summary>
        protected virtual void onNewFileProcesses(PreBuildEventArgs e)
        {
            if (NewFileProcesses != null)
            {
                NewFileProcesses(this, e);
            }
        }
        private List<string> mListOfFiles;
        private string mPrefix;
        private string mSuffix;
        public PrebuildProcess(List<string> listOfFiles, string dwPrefix, string dwSuffix)
        {
            if (listOfFiles == null)
            {
                throw new ArgumentNullException("listOfFiles can not be null");
            }

            mListOfFiles = listOfFiles;
            // A null prefix or suffix becomes empty, so the path is then just the list entry.
            if (dwPrefix == null)
            {
                dwPrefix =string.Empty;
            }
            if (dwSuffix == null)
            {
                dwSuffix = string.Empty;
            }
            mPrefix = dwPrefix;
            mSuffix = dwSuffix;
        }

        public PrebuildResult Filter(List<IPrebuildFilter> filters, bool onErrorStop)
        {
            PrebuildResult result = new PrebuildResult();
            int curIndex = 0;
            foreach (string file in mListOfFiles)
            {
                // The index is incremented before the event, so indexes run from 1 to the count: 3
                // files give 1, 2, 3.
                curIndex++;
                PreBuildEventArgs e = new PreBuildEventArgs();
                e.CurrentFile = file;
                e.TotalFilesCount = mListOfFiles.Count;
                e.CurrentHandlingIndex = curIndex;
                onNewFileProcesses(e);
                
                try
                {
                    // For example, prefix "dw\", entry "Form1" and suffix ".xml" read
                    // dw\Form1.xml.
                    string filePathAndName = mPrefix + file + mSuffix;
                    string fileContent = File.ReadAllText(filePathAndName);
                    foreach (IPrebuildFilter filter in filters)
                    {
                        result.Add(filter.Filter(fileContent));
                    }
                }
                catch (Exception e2)
                {
                    // An exception from one filter also skips the filters after it for that file.
                    result.Add(e2);
                    if (onErrorStop)
                    {
                        break;
                    }
                }
            }
            return result;
        }

    }
}
