/*
 * Upload filter whose default accepts every file; overrides may reject names.
 */
using System;

namespace NetFileLib.Wcf.Server
{
    public class IFileUploadHandler
    {
        public virtual bool filterUploadedFiles(string localPath, String filename)
        {
            return true;
        }
    }
}
