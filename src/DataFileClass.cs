/*
 * Holds one data file's bytes in a memory stream, together with its ID, name, type, size,
 * wave-format fields and volume.
 */
using System;
using System.IO;

namespace OblaRio
{
    public class DataFileClass
    {
        public MemoryStream mMemory;
        public uint mFileID;
        public String mFileName;
        public String mFileType;
        public int mFileSize;
        public uint mWavLength;
        public uint mWavSampleRate;
        public uint mWavBit;
        public uint mWavChannel;
        public uint mWavBlockSize;
        public uint mWavDataSize;
        public uint mVolume;
        public DataFileClass()
        {
            mMemory = new MemoryStream();
            mFileName = "";
            mFileType = "";
            mFileSize = 0;
            mFileID = 0;
            // Volume starts at 100, while the wave fields stay zero until assigned.
            mVolume = 100;
        }

    }

}
