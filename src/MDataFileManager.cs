/*
 * Keeps a private list of data file records, which starts empty.
 */
using System.Collections.Generic;

namespace OblaRio
{
    class MDataFileManager
    {
        private List<DataFileClass> mDataList;

        public MDataFileManager()
        {
            mDataList = new List<DataFileClass>();
        }
    }
}
