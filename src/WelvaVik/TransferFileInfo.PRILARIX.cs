/*
 * Carries data only, with no methods: an error code, From and To, send, read and delete times, the
 * file's name, path, code, size and dates, a time limit and an OpenOnly flag.
 */
using static PRILARIX.WelvaVik.Context;
using System;

namespace PRILARIX.WelvaVik
{
    public class TransferFileInfo
    {
        public string ErrCode;
        public DateTime WhenSent;
        public DateTime WhenRead;
        public DateTime WhenDeleted;
        public string From;
        public string To;
        public string FileName;
        public string FilePath;
        public string FileCode;
        public string ZipUserDir;
        public long FileSize;
        public DateTime Created;
        public DateTime Modified;
        public int TimeLimit;
        public bool OpenOnly;
    }
}
