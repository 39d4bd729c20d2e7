/*
 * Holds the program's shared constant values in one static class: file and folder names, file
 * extensions, a separator string, count limits, marker strings, and two fixed GUIDs.
 */
using System;

namespace PRILARIX.WelvaVik
{
    public static class DEF
    {
        //ABLAGE
        public const string CRYPTODLL = "Ionic.Zip.dll";
        public const string CRYPTOCONTAINERFILETLW = "CryptoContainerTLW";
        public const string CRYPTOCONTAINERDIRTLW = "CC";
        public const string CRYPTOCONTAINERFILEBB = "CryptoContainerBB";
        public const string TLWLOGFILENAME = "TLW.log";
        public const string BBLOGFILENAME = "BB.log";
        public const string ZIPPWD = "<ZIP_PASSWORD>";
        public const string DEFAULTEXT = ".default";
        public const string INFOEXT = ".info";
        public const string DATEXT = ".dat";
        public const string LOCKEXT = ".lock";
        public const string LOCKDIR = "EditLocks";
        /// <summary>
        /// A single-character separator string.
        /// </summary>
        public const string SEP = "|";
        public const string STDRECENTFILENAME = "Recent.lst";
        public const string STDFAVFILENAME = "Favorites.lst";
        public const string STDUSRFILENAME = "Users.lst";
        public const string STDGRPFILENAME = "Groups.lst";
        //PWD
        public const string PWDFILE = "_metadata.ini";
        public const string BASEADMINPWD = "<BASE_ADMIN_PASSWORD>";
        public const string ADMINPWDNOTCHANGED = "<NOTCHANGED>";
        public const string SETTINGSFILE = "_settings.ini";
        // Settings
        public const int MAXFAVANZ = 1000;
        public const int MAXRECANZ = 1000;
        public const int MAXSELANZ = 1000;
        // BBParsing
        public const string BBDIRINFO = "BBDI";
        public const string BBFILEINFO = "BBFI";
        public const string BBFILECONTENT = "BBFC";
        /// <summary>
        /// Guid.Parse runs once, when the class is first initialized. The two GUIDs differ only in
        /// the last digit, so they stay distinct keys.
        /// </summary>
        public static Guid BBROOTGUID = Guid.Parse("BBD00000-0000-0000-0000-000000000001");//Virtual Container Folder in Archive
        public static Guid BBTRASHGUID = Guid.Parse("BBD00000-0000-0000-0000-000000000002");//Virtual BBTrash Folder in Archive
        public const string JEDER = "*"; //any key matches condition
        //Help popup
        public const string HELPFILE = "Handbuch_TLW.pdf";
    }
}
