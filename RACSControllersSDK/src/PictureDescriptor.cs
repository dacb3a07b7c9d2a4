/*
 * Stores a picture on disk under a given file name, either as Base64 text or as raw bytes, and
 * reads it back from the file on every property access; Mode decides which file format the reads
 * expect.
 */
using System;
using System.IO;

namespace RACSControllersSDK
{
    public class PictureDescriptor
    {
        public enum PictureMode { Binary, Base64 };
        public PictureDescriptor(String archfname, String base64pict)
        {
            _archivefilename = archfname;
            Mode = PictureMode.Base64;
            // An empty string writes no file, but Mode is still Base64 and the file name is kept.
            if (base64pict != String.Empty)
                SavePictureToFile(base64pict);
        }

        public PictureDescriptor(String archfname, byte [] picture)
        {
            _archivefilename = archfname;
            Mode = PictureMode.Binary;
            // A null or empty array writes nothing and clears the file name.
            if ((picture != null) && (picture.Length > 0))
                SavePictureToFile(picture);
            else
                _archivefilename = String.Empty;
        }

        private void SavePictureToFile(String base64pict)
        {
            // StreamWriter overwrites any existing file; the trailing line break ends the single
            // line that LoadPictureFromStringFile reads back.
            using (System.IO.StreamWriter outputfile = new StreamWriter(_archivefilename))
            {
                outputfile.Write(base64pict);
                outputfile.WriteLine();
            }
        }

        private void SavePictureToFile(byte [] pict)
        {
            using (FileStream fs = new FileStream(_archivefilename, FileMode.Create))
            {
                using (BinaryWriter bwr = new BinaryWriter(fs))
                {
                    bwr.Write(pict);
                }
            }
        }
        
        private String LoadPictureFromStringFile()
        {
            String line;

            if (Mode == PictureMode.Base64)
            {
                using (System.IO.StreamReader infile = new StreamReader(_archivefilename))
                {
                    // Only the first line is read, which matches text saved as one Base64 line.
                    line = infile.ReadLine();
                }
            }
            else
                return null;

            return line;
        }

        /// <summary>
        /// In Base64 mode the stored text is decoded, unless it is the literal NO_PICTURE marker,
        /// which gives null just like a missing string.
        /// </summary>
        public byte[] LoadPictureFromBinaryFile()
        {
            if (Mode == PictureMode.Binary)
                return File.ReadAllBytes(_archivefilename);
            else if ((PictureBase64 != null) && (PictureBase64 != "NO_PICTURE"))
                return Convert.FromBase64String(PictureBase64);
            else
                return null;
        }
        
        public byte[] Picture
        {
            get { return this.LoadPictureFromBinaryFile(); }
        }

        public String PictureBase64
        {
            get { return this.LoadPictureFromStringFile(); }
        }

        public String PictureFile
        {
            get { return _archivefilename; }
        }

        /// <summary>
        /// Public and writable; changing it after construction changes which reader the properties
        /// use for the same file.
        /// </summary>
        public PictureMode Mode;
        private String _archivefilename;
    }
}
