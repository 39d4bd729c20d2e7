/*
 * Holds the one shared runtime state of the program and the routines that fill and use it. A
 * static instance is built on first access: it sets default paths and values, registers the
 * settings catalog and takes the machine and user name. ReadINI derives the storage, log and
 * per-user paths from StoreDir and UserName, so a user given to ParseCommandLine has to be set
 * before ReadINI runs. ReadSettings copies stored values into plain fields through
 * ExpandSettings2Vars. Recipient lists are 1-based arrays with a count field and are saved as one
 * Name-separator-DisplayName line per entry. Transfer log lines are grouped by file code into
 * TransferFileInfo records, and admin access comes from AD groups or a hashed password.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Text;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Security.Cryptography;
using System.Text.RegularExpressions;

using Ionic.Zip;

namespace PRILARIX.WelvaVik
{
    class Context
    {
        /// <summary>
        /// Created when the class is first used, so the constructor has already run InitSettings
        /// and read the machine and user name before any other member can be called.
        /// </summary>
        private static Context _context = new Context();

        /// <summary>
        /// Other parts of the program reach the shared state through this property; instance
        /// methods here also go through RunContext, which is this same object.
        /// </summary>
        public static Context RunContext { get { return _context; } }

        // Laufzeitdaten -----------------------
        public Settings AppSettings;
        public string IniFileName;                          // Programmparameter-Datei
        public string TlwLogFileName;                       // TLW-LogFilename
        public string BBLogFileName;                        // BB-LogFilename
        public string LogFileName;                          // Logdatei für Nachweise
        public string UsrDirName;                           // Benutzerverzeichnis (Crypto-Container) (alt)
        public string ComputerName;                         // Arbeitsplatzname
        public string UserName;                             // angemeldeter Benutzer
        public string UserNameAD;                           // Vollname des Benutzers im Active Directory
        /// <summary>
        /// Set to 1 by CheckCryptoContainer when a container file is absent and cannot be created;
        /// nothing in this class resets it.
        /// </summary>
        public int ExitApp;                                 // Anwendung sofort beenden

        public FileIn MainWindow;                           // Haupt/Dateiempfangsfenster
        public BulletinBoard BulletinBoardWindow;           // BulletinBoard
        public string UserSavePath;                         // Pfad für Benutzer-Dateien
        public string RecentFilename;                       // Benutzerbezogener Dateiname für Empfänger der letzten Stunde(n))
        public string FavFilename;                          // Benutzerbezogener Dateiname für Favoritenliste
        public string UsrFileName;                          // Dateiname für Benutzerliste aus AD
        public string GrpFileName;                          // Dateiname für Gruppenliste aus AD
        public int RecentAnz;                               // Anz Empfänger der letzten Stunde(n))
        /// <summary>
        /// The recent, favourite, user and group arrays are used from index 1 up to their count;
        /// index 0 holds a "(keiner)" placeholder that is never searched or written to file.
        /// </summary>
        public Recipient[] RecentList;                      // Empfänger der letzten Stunde(n))
        public int FavAnz;                                  // Anzahl Einträge in Favoritenliste
        public Recipient[] FavList;                         // Liste der Favoriten für interne Empfänger
        public int UsrAnz;                                  // Anzahl Einträge in Benutzerliste
        public Recipient[] UsrList;                         // Benutzerliste (Auslese aus Acive Directory)
        public int GrpAnz;                                  // Anzahl Einträge in Gruppenliste
        public Recipient[] GrpList;                         // Gruppenliste (Auslese aus Acive Directory)
        public AccessAD accessAD;
        public int SelAnz;                                  // Anzahl Einträge in Empfänger aktuell
        /// <summary>
        /// Filled from index 1 up to SelAnz; index 0 is left empty here, unlike the other recipient
        /// arrays.
        /// </summary>
        public Recipient[] SelList;                         // Liste der aktuell ausgewählten interner Empfänger
        public int tfiAnz;                                  // Anzahl Einträge in Dateiliste
        public TransferFileInfo[] tfiList;                  // Anzeigeliste der Transfer-Dateien
        /// <summary>
        /// Set by ReadConsolidatedUserLog and left as it was when the user log file does not exist.
        /// </summary>
        public TransferFileInfo[] lfiList;                  // Benutzerlog

        public TransferFileInfo[] TlwLogList;                  // Liste der Transfer-Dateien
        public string StoreDir;                             // Verzeichnis auf dem Datei-Server
        public bool SplitContainerMode;                     // Sammel- und persönlicher Crypto-Container
        public string StoreDirCC;                           // Sammelverzeichnis im Datei-Server
        public string EditLockDir;
        public string ZipPwd;                               // Kennwort für Crypto-Container (auch global)

        public bool AdminAccessGranted;                     // Innerhalb derselben Sitzung einmalig erteilten Zugang bewahren
        public bool AdminAccessPwd;
        public string AdminPwd;
        /// <summary>
        /// Uppercase hex of GetHashCode32 over a fixed prefix plus the password. CheckAdminAccess
        /// compares typed input against it in the same form, and ReadCfgData may replace it with
        /// the stored value.
        /// </summary>
        public string AdminPwdHash;
        public bool AdminAccessUPM;
        public string AdminUPM;
        public bool AdminOnly;

        public string EditTechUPM;
        public string EditOrgaUPM;
        public string EditGlobalUPM;
        public bool ReadTechAll = true;
        public bool ReadOrgaAll = true;
        /// <summary>
        /// DEF.JEDER is the marker that CheckUserAccess treats as matching every user.
        /// </summary>
        public string EditUserUPM = DEF.JEDER;
        public bool ReadUserAll = true;
        /// <summary>
        /// Group names of the current user, loaded once by CheckAdminAccess when AD access is on.
        /// While it is null, CheckUserAccess can match only user names and DEF.JEDER.
        /// </summary>
        public List<string> UsrGrpList;

        // Schwarzes Brett
        public bool ShowWinAtStartup = false;
        public string BulletinBoardName = "Schwarzes Brett";

        // Benutzereinstellungen (statt UserSettings)
        public string ProgSetUserSpecific;
        public string UserDisplayForm;                             // Anzeigeschema für Benutzernamen
        public int TlwLockTimeLimit;
        public string PerformanceLog;
        public bool OptionOpenOnly;
        public bool OptionTimeLimit;
        public int TimeLimit;
        public int RecLimit;
        public string MailInSound;
        public bool MailInOpenWin;


        // Einstellungen ---------------------------------
        public Color StdColor = Color.Black;               // Darstellungsfarben
        public Color FavColor = Color.Blue;
        public Color SelColor = Color.DarkGreen;
        public Color ErrColor = Color.Red;
        public Font StdFont;
        public Font SelFont;

        /// <summary>
        /// Read by InitTestMode to choose an LDAP setup when none is configured; machines whose
        /// name starts with "FW" are forced back to 0.
        /// </summary>
        public int TESTMODE = 0;

        // Lizenzierung
        public bool Lizenziert = false;
        /// <summary>
        /// With "0000" CheckLizCode returns false at once, so the program counts as unlicensed
        /// until ReadCfgData loads other values.
        /// </summary>
        public string LizRZBK = "0000";
        public string LizCode = "";

        // Crypto
        readonly byte[] Cryptokey = Encoding.Default.GetBytes("REPLACE_WITH_KEY");
        readonly byte[] iv = new byte[] { 0x17, 0x01, 0x13, 0x43, 0x18, 0x09, 0x13, 0x44 };
        public CryptoContainerAccess ccAccess = new CryptoContainerAccess();

        // Constructor (Singleton)
        private Context()
        {
            AppSettings = new Settings();

            IniFileName = Path.Combine(Application.StartupPath, "TLW.ini");

            // Until ExpandSettings2Vars reads the UserSavePath setting, the recent, favourite,
            // user and group list files live in the program directory.
            UserSavePath = Application.StartupPath;
            RecentFilename = Path.Combine(UserSavePath, DEF.STDRECENTFILENAME);
            FavFilename = Path.Combine(UserSavePath, DEF.STDFAVFILENAME);
            UsrFileName = Path.Combine(UserSavePath, DEF.STDUSRFILENAME);
            GrpFileName = Path.Combine(UserSavePath, DEF.STDGRPFILENAME);

            UserDisplayForm = "{ID} - {Name}";
            MailInSound = "Test";
            MailInOpenWin = true;
            // Uppercased because GetHashCode32 is case-sensitive and the per-user directory, log
            // and settings file names are derived from this hash.
            UserName = Environment.UserName.ToUpper();
            try { ComputerName = Environment.MachineName; }
            catch { ComputerName = "NoName"; }

            ZipPwd = "<zip-password>";
            accessAD = new AccessAD();
            
            AdminAccessGranted = false;
            AdminPwd = "<admin-password>";
            // Built with the same prefix and hex format that CheckAdminAccess uses, so a typed
            // password matches this default unless ReadCfgData loads a different hash.
            AdminPwdHash = GetHashCode32("Mellon" + AdminPwd).ToString("X");

            SelList = new Recipient[DEF.MAXSELANZ];

            // Must run after AppSettings is created; it leaves every setting at its default, which
            // is what ExpandSettings2Vars sees when no stored settings exist.
            InitSettings();
        }

        /// <summary>
        /// Picks an LDAP connection only when none is configured, so an LDAP entry read by ReadINI
        /// beforehand takes precedence. TESTMODE 1 and 2 select fixed test domains, and any other
        /// value lets accessAD.SetDomain choose. A machine whose name begins with "FW" is forced to
        /// mode 0 first.
        /// </summary>
        public void InitTestMode()
        {
            if (ComputerName.StartsWith("FW")) TESTMODE = 0;

            if (String.IsNullOrEmpty(accessAD.ldapDomain))
            {
                switch (TESTMODE)
                {
                    case 1: accessAD.ldapDomain = "TESTHOST01"; break;
                    case 2:
                        accessAD.ldapDomain = "testdomain";
                        accessAD.ldapUser = "testuser";
                        accessAD.ldapPwd = "<ldap-password>";
                        break;
                    default: accessAD.SetDomain(); break;
                }
            }
        }

        /// <summary>
        /// Accepts arguments of the form /NAME or /NAME:VALUE, case-insensitively; the value is
        /// everything after the first colon, and slashes at either end of the name are removed. For
        /// example, "/usr:ab12" sets UserName to "AB12" and looks up its AD full name. Unknown
        /// names are ignored.
        /// </summary>
        public void ParseCommandLine(string[] CLArgs)
        {
            for (int i = 0; i < CLArgs.Length; i++)
            {
                string CL = CLArgs[i];
                string PValue = "";
                int idx = CL.IndexOf(":");
                if (idx != -1)
                {
                    PValue = CL.Substring(idx + 1);
                    CL = CL.Substring(0, idx);
                }
                CL = CL.Trim(new char[] { '/' });
                switch (CL.ToUpper())
                {
                    case "USER":
                    case "USR":
                        UserName = PValue.ToUpper();
                        UserNameAD = accessAD.GetUserNameAD(UserName);
                        break;
                    case "STARTWIN": ShowWinAtStartup = true; break;
                }
            }
        }

        // Invertiert verlorene High-Bits bei ASP.NET 2.0, entspricht VBA-Version
        public unsafe int GetHashCode32(string s)
        {
            // Reads the characters of s two at a time as 32-bit ints and mixes them into two
            // accumulators that start from the same seed, then combines the two accumulators into
            // the result.
            fixed (char* str = s.ToCharArray())
            {
                char* chPtr = str;
                int num = 352654597;
                int num2 = num;
                int* numPtr = (int*)chPtr;
                // Each pass consumes four characters: num takes chars 0-1 and num2 takes chars
                // 2-3. For "ABCD" one pass runs and i drops to 0. For a two-character string the i
                // <= 2 break stops before num2 is touched, so num2 keeps the seed.
                for (int i = s.Length; i > 0; i -= 4)
                {
                    // (num << 5) + num equals num*33; num >> 0x1b is an arithmetic shift, so
                    // negative values feed their sign bits back in.
                    num = (((num << 5) + num) + (num >> 0x1b)) ^ numPtr[0];
                    if (i <= 2)
                    {
                        break;
                    }
                    num2 = (((num2 << 5) + num2) + (num2 >> 0x1b)) ^ numPtr[1];
                    numPtr += 2;
                }
                // The result, as hex text, names the user directory, the log file and the per-user
                // settings file, and forms the admin password hash, so any change here makes
                // existing files and stored hashes unreachable.
                return num + (num2 * 0x5d588b65);
            }
        }

        /// <summary>
        /// Returns 0 both for null or empty text and for anything Convert.ToInt32 rejects, such as
        /// "12a" or a value beyond int range, so callers cannot tell a real 0 from bad input;
        /// parsing follows the current culture.
        /// </summary>
        public int String2Int(string s)
        {
            if (s == "" || s == null) return 0;
            int intVal = 0;
            try { intVal = Convert.ToInt32(s); }
            catch { intVal = 0; }
            return intVal;
        }

        /// <summary>
        /// Same contract as String2Int, for 64-bit values.
        /// </summary>
        public long String2Long(string s)
        {
            if (s == "" || s == null) return 0;
            long lngVal = 0;
            try { lngVal = Convert.ToInt64(s); }
            catch { lngVal = 0; }
            return lngVal;
        }

        /// <summary>
        /// Returns default(DateTime), equal to DateTime.MinValue, for null, empty or unparsable
        /// text. Parsing uses the current culture, so text written by DateTime.ToString under
        /// another culture may not read back.
        /// </summary>
        public DateTime String2DateTime(string s)
        {
            DateTime dtm = new DateTime();
            if (s == "" || s == null) return dtm;
            try { dtm = Convert.ToDateTime(s); }
            catch { }
            return dtm;
        }

        /// <summary>
        /// Gives Decimal.Zero on null, empty or invalid text; ConsolidateLog casts the result to
        /// long for file sizes.
        /// </summary>
        public decimal String2Decimal(string s)
        {
            if (s == "" || s == null) return Decimal.Zero;
            decimal decVal = Decimal.Zero;
            try { decVal = Convert.ToDecimal(s); }
            catch { decVal = Decimal.Zero; }
            return decVal;
        }

        /// <summary>
        /// Returns true when DirName exists or could be created. With QueryCreate the user is asked
        /// first, and anything but Yes returns false. Missing ancestors are created top-down by
        /// recursing on the parent without asking again: for "D:\a\b" with only "D:\" present, it
        /// creates "D:\a" and then "D:\a\b". A failure shows one message at its level, and every
        /// outer call then returns false.
        /// </summary>
        public bool EnsureDirExists(string DirName, bool QueryCreate)
        {
            if (Directory.Exists(DirName)) return true;
            // Stops here for null and empty names; this also ends the recursion when
            // Path.GetDirectoryName reaches a root and returns null.
            if (String.IsNullOrEmpty(DirName)) return false;
            DialogResult dlgResult = DialogResult.Yes;
            if (QueryCreate)
                dlgResult = MessageBox.Show("Das Verzeichnis '" + DirName + "' existiert noch nicht - soll es angelegt werden?", "Verzeichnis anlegen",
                             MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (dlgResult != DialogResult.Yes) return false;
            try
            {
                // Path.GetDirectoryName throws for malformed paths, which is why the recursive
                // step has its own try.
                if (!EnsureDirExists(Path.GetDirectoryName(DirName), false))
                    return false;
            }
            catch (Exception e)
            {
                MessageBox.Show("Fehler beim Anlegen von '" + DirName + "':\n" + e.Message, "Verzeichnis anlegen",
                  MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            try
            {
                Directory.CreateDirectory(DirName);
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show("Fehler beim Anlegen von '" + DirName + "':\n" + e.Message, "Verzeichnis anlegen",
                  MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Creates an empty, AES-256 password-protected zip as the transfer container in StoreDir
        /// when it is absent, and a second one for the bulletin board unless BulletinBoardName is
        /// empty. StoreDir has to be set by ReadINI beforehand. If the first container cannot be
        /// created, ExitApp becomes 1 and the second is not checked; a failure on the second also
        /// sets ExitApp.
        /// </summary>
        public void CheckCryptoContainer()
        {
            string ccFilename = Path.Combine(StoreDir, DEF.CRYPTOCONTAINERFILETLW);
            if (!File.Exists(ccFilename))
            {
                try
                {
                    // The archive password is ZipPwd, so every later reader of the container needs
                    // the same value.
                    ZipFile zip = new ZipFile(ccFilename); 
                    zip.Comment = "Transferlaufwerk Crypto-Container";
                    zip.Encryption = EncryptionAlgorithm.WinZipAes256;
                    zip.Password = RunContext.ZipPwd;
                    zip.Save(ccFilename);
                    zip.Dispose();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Cryptocontainer '" + ccFilename + "' existiert nicht und konnte nicht angelegt werden:\n" + ex.Message,
                        "Cryptocontainer-Zugriff", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ExitApp = 1;
                    return;
                }
            }

            ccFilename = Path.Combine(StoreDir, DEF.CRYPTOCONTAINERFILEBB);
            // An empty BulletinBoardName, which the BBName setting uses to switch the board off,
            // skips this container.
            if (!String.IsNullOrEmpty(BulletinBoardName) && !File.Exists(ccFilename))
            {
                try
                {
                    ZipFile zip = new ZipFile(ccFilename);
                    zip.Comment = "BulletinBoard Crypto-Container";
                    zip.Encryption = EncryptionAlgorithm.WinZipAes256;
                    zip.Password = RunContext.ZipPwd;
                    zip.Save(ccFilename);
                    zip.Dispose();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Cryptocontainer '" + ccFilename + "' existiert nicht und konnte nicht angelegt werden:\n" + ex.Message,
                        "Cryptocontainer-Zugriff", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ExitApp = 1;
                }
            }
        }

        // verschlüsseln
        public byte[] Encrypt(string input)          
        {
            // Converts the text to Encoding.Default bytes and encrypts them with TripleDES using
            // the class key and IV (default CBC mode, PKCS7 padding). Returns the ciphertext, or
            // null when the provider raises a CryptographicException; other exception types are
            // not caught.
            try
            {
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, new TripleDESCryptoServiceProvider().CreateEncryptor(Cryptokey, iv), CryptoStreamMode.Write);
                byte[] buffer = Encoding.Default.GetBytes(input);
                cs.Write(buffer, 0, buffer.Length);
                // Writes the padded last block; calling ms.ToArray before this would miss it.
                cs.FlushFinalBlock();
                byte[] ret = ms.ToArray();
                cs.Close();  ms.Close();
                return ret;
            }
            catch (CryptographicException e)
            {
                Console.WriteLine("Fehler beim Verschlüsseln: " + e.Message);
                return null;
            }
        }

        // entschlüsseln
        public string Decrypt(byte[] data)           
        {
            // Reverses Encrypt with the same key, IV and Encoding.Default; a wrong key or damaged
            // data usually fails the padding check and yields null.
            try
            {
                MemoryStream ms = new MemoryStream(data);
                CryptoStream cs = new CryptoStream(ms, new TripleDESCryptoServiceProvider().CreateDecryptor(Cryptokey, iv), CryptoStreamMode.Read);
                // Padding makes the ciphertext at least as long as the plaintext, so data.Length
                // bytes are enough; count is the number of plaintext bytes read.
                byte[] buffer = new byte[data.Length];
                int count = cs.Read(buffer, 0, buffer.Length);
                return Encoding.Default.GetString(buffer, 0, count);
            }
            catch (CryptographicException e)
            {
                Console.WriteLine("Fehler beim Entschlüsseln: " + e.Message);
                return null;
            }
        }
        /// <summary>
        /// Looks for the file as given, then relative to the program directory, and returns false
        /// if neither exists. Otherwise it passes the path to a new Windows Media Player instance
        /// and returns true once playback is requested; any error while starting returns false.
        /// </summary>
        public bool PlaySound(string Soundfile)
        {
            if (!File.Exists(Soundfile))
                Soundfile = Path.Combine(Application.StartupPath, Soundfile);
            if (!File.Exists(Soundfile))
                return false;

            try
            {
                WMPLib.WindowsMediaPlayer wmp = new WMPLib.WindowsMediaPlayer();

                wmp.URL = Soundfile;
                wmp.controls.play();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Loads the program INI. When none exists, it first copies the template (same name plus
        /// DEF.DEFAULTEXT), and without either file it returns before deriving any paths. Lines are
        /// trimmed, and lines starting with "#" or lacking "=" are skipped. The key is the text
        /// before the first "=", compared case-insensitively. Key and value are not trimmed, so
        /// "StoreDir = X" does not match. A later line with the same key overrides an earlier one.
        /// </summary>
        public void ReadINI()
        {
            if (!File.Exists(IniFileName) && File.Exists(IniFileName + DEF.DEFAULTEXT))
            {
                // Overwrite is false so an INI that appeared in the meantime is kept; a failed
                // copy only warns, and the method continues with whatever file exists.
                try { File.Copy(IniFileName + DEF.DEFAULTEXT, IniFileName, false); }
                catch (Exception ex)
                {
                    MessageBox.Show("Kopieren der Standardkonfigurationsdatei fehlgeschlagen:" + Environment.NewLine + ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            if (!File.Exists(IniFileName)) return;
            string[] IniData = File.ReadAllLines(IniFileName, Encoding.Default);
            for (int i = 0; i < IniData.Length; i++)
            {
                string Zeile = IniData[i].Trim();
                if (Zeile.StartsWith("#")) continue;
                int idx = Zeile.IndexOf('=');
                if (idx == -1) continue;
                string Token = Zeile.Substring(0, idx);
                string Wert = Zeile.Substring(idx + 1);
                switch (Token.ToUpper())
                {
                    // Environment variables such as %USERNAME% are expanded, so one INI can point
                    // different users or machines at different folders.
                    case "STOREDIR": StoreDir = Environment.ExpandEnvironmentVariables(Wert); break;
                    // Only the exact text "1" turns split mode on; "true" or " 1" leave it off.
                    case "CONTAINERMODE": SplitContainerMode = Wert == "1"; break;
                    case "USERSETTINGS": ProgSetUserSpecific = Wert; break;
                    case "LDAP": accessAD.ldapDomain = Wert; break;
                }
            }

            // Every path below is built on StoreDir; Path.Combine throws on a null first argument,
            // so the INI has to supply STOREDIR.
            TlwLogFileName = Path.Combine(StoreDir, DEF.TLWLOGFILENAME);
            BBLogFileName = Path.Combine(StoreDir, DEF.BBLOGFILENAME);
            StoreDirCC = Path.Combine(StoreDir, DEF.CRYPTOCONTAINERDIRTLW);
            if (SplitContainerMode) EnsureDirExists(StoreDirCC, false);

            // The user directory is named by the hex hash of UserName: a hash of 0x1A2B3C4D gives
            // "1A2B3C4D", -1 gives "FFFFFFFF", and no leading zeros are added. The log file inside
            // uses the same hex plus ".log".
            UsrDirName = Path.Combine(StoreDir, GetHashCode32(UserName).ToString("X"));
            LogFileName = Path.Combine(UsrDirName, GetHashCode32(UserName).ToString("X") + ".log");
            EnsureDirExists(UsrDirName, false);

            EditLockDir = Path.Combine(StoreDir, DEF.LOCKDIR);
            EnsureDirExists(EditLockDir, false);

            // Names may be separated by |, ; or , and empty parts are dropped, so "A||B" yields A
            // and B.
            if (ProgSetUserSpecific != null) AppSettings.SetProgSettingUserSpecific(ProgSetUserSpecific.Split(new string[] { "|", ";", "," }, StringSplitOptions.RemoveEmptyEntries), true);
        }

        /// <summary>
        /// Registers the organisational categories, the category tree under ROOT and every program
        /// setting with its default, label and editor type, then makes each default the current
        /// value. ExpandSettings2Vars reads settings by the names used here, so a rename must be
        /// made in both places.
        /// </summary>
        public void InitSettings()
        {
            AppSettings.OrgaCatList.Add("TECH", "Technisch");
            AppSettings.OrgaCatList.Add("ORGA", "Organisatorisch");
            AppSettings.OrgaCatList.Add("USER", "Darstellung/Handhabung");

            AppSettings.AddProgSetCat("ROOT", "", "Einstellungen", null);

            // Dateiübertragung / Versand
            AppSettings.AddProgSetCat("START", "ROOT", "Programmstart", null);
            AppSettings.AddProgSetCat("TLW", "ROOT", "Transferlaufwerk (allgemein)", null);
            AppSettings.AddProgSetCat("FILESEND", "ROOT", "Dateiübertragung", null);
            AppSettings.AddProgSetCat("MAILIN", "ROOT", "Dateiempfang", null);
            AppSettings.AddProgSetCat("BB", "ROOT", "BulletinBoard (allgemein)", null);

            ProgramSettings ps;

            // Single-choice settings pass display texts and stored values as parallel pipe lists
            // ("Ja|Nein" and "JA|NEIN"); the default "JA" is the value ExpandSettings2Vars tests
            // to set ShowWinAtStartup.
            ps = AppSettings.AddProgSetting("StartWin", "Fenster bei Programmstart öffnen", 
                "Regelt, ob das TLW-Fenster bei Programmstart automatisch geöffnet wird oder nicht", 
                "", "START", ProgramSettings.ProgSetType.SingleSel, true, "USER", "JA", "Ja|Nein", "JA|NEIN",
                Decimal.MinValue, Decimal.MaxValue,
                0, "");
            ps.Labeltext = "Fenster bei Programmstart automatisch öffnen";
            ps.SubType = ProgramSettings.ProgSetSubType.Radio;

            // The default "{Name} ({ID})" becomes UserDisplayForm through ExpandSettings2Vars and
            // is expanded by GetUserDisplayString.
            ps = AppSettings.AddProgSetting("UserDisplayForm", "Anzeige von Benutzernamen",
                "Anzeigeschema für Benutzernamen - dabei sind folgende Variablen zulässig:\n" +
                "  {ID} - Benutzer-ID\n" +
                "  {Name} - Anzeigename\n" +
                "Beispiel: '{Name} ({ID})' wird z.B. zu 'Michael Mustermann (YC0815)'",
                "", "TLW", ProgramSettings.ProgSetType.Text, false, "ORGA", "{Name} ({ID})", "", "",
                Decimal.MinValue, Decimal.MaxValue, 
                0, "");
            ps.Labeltext = "Anzeigeschema";
            ps.SubType = ProgramSettings.ProgSetSubType.Default;
            // An empty value makes ExpandSettings2Vars fall back to the program directory.
            ps = AppSettings.AddProgSetting("UserSavePath", "Speicherverzeichnis für Benutzerdaten",
                "Verzeichnis, in dem Benutzerdaten wie z.B. die Favoritenliste abgelegt werden. Umgebungsvariablen (z.B. %USERNAME%) können im Pfad verwendet werden.\n" +
                "Fehlt die Angabe, so wird das Programmverzeichnis verwendet.",
                "", "TLW", ProgramSettings.ProgSetType.Dir, false, "ORGA", "", "", "",
                Decimal.MinValue, Decimal.MaxValue, 
                0, "");
            ps.Labeltext = "Speicherverzeichnis";
            ps.SubType = ProgramSettings.ProgSetSubType.Default;

            // Defaults to 300 seconds, and the lower bound Decimal.Zero permits 0. The value goes
            // through String2Int, so non-numeric text also becomes 0.
            ps = AppSettings.AddProgSetting("TlwLockTimeLimit", "Zeitlimit für Zugriffssperre",
                "Bei Schreibzugriffen wird der Cryptocontainer für Schreibzugriffe anderer Benutzer gesperrt. " +
                "Die Sperre wird nach Beendigung der Schreiboperationen aufgehoben. Geschieht dies durch eine " +
                "technische Fehlfunktion nicht, so wird die Sperre nach Ablauf dieses Zeitlimits automatisch " +
                "zurückgesetzt.\n\n" +
                "Der Wert wird in Sekunden angegeben und sollte ausreichend gewählt werden, um normale Schreiboperationen " +
                "sicher abschließen zu können. Der Wert 0 deaktiviert die automatische Entsperrung.",
                "", "TLW", ProgramSettings.ProgSetType.Num, false, "TECH", "300", "", "", Decimal.Zero, Decimal.MaxValue, 
                0, "");
            ps.Labeltext = "Zeitlimit (in Sekunden)";
            ps.SubType = ProgramSettings.ProgSetSubType.Default;

            // Empty by default, which makes PerformanceLogEntry return without writing.
            ps = AppSettings.AddProgSetting("PerformanceLog", "Performance Log",
                "Optional: Logdatei speziell für die Erfassung von Performancedaten. " +
                "Der angegebene Dateiname kann Umgebungsvariablen enthalten (z.B. um das Log nach Arbeitsplätzen oder Benutzern getrennt zu führen). " +
                "Im Performance Log werden Laufzeiten verschiedener Voränge erfaßt.\n\n" +
                "Fehlt diese Angabe, so wird kein Performance Log geführt.",
                "", "TLW", ProgramSettings.ProgSetType.Text, false, "TECH", "", "", "",
                Decimal.MinValue, Decimal.MaxValue, 
                0, "");
            ps.Labeltext = "Logdateiname";
            ps.SubType = ProgramSettings.ProgSetSubType.Default;

            // Multiple choice: ExpandSettings2Vars sets OptionTimeLimit and OptionOpenOnly
            // according to whether TIMELIMIT and OPENONLY are among the chosen values.
            ps = AppSettings.AddProgSetting("UserOptions", "Bereitstellungsoptionen",
                "Für den Benutzer verfügbare Optionen bei Bereitstellung einer Datei", 
                "", "FILESEND", ProgramSettings.ProgSetType.MultiSel, false, "ORGA", "", 
                "Zeitlimit|Nur Öffnen", "TIMELIMIT|OPENONLY",
                Decimal.MinValue, Decimal.MaxValue,
                0, "");
            ps.Labeltext = "Vom Benutzer wählbare Optionen";
            ps.SubType = ProgramSettings.ProgSetSubType.Default;

            // The default is empty text, which String2Int turns into 0 days.
            ps = AppSettings.AddProgSetting("TimeLimit", "Zeitlimit",
                "Zeitlimit (in Tagen), nach dessen Ablauf eine Datei automatisch gelöscht wird (0=keine Löschung)",
                "", "FILESEND", ProgramSettings.ProgSetType.Num, false, "ORGA", "", "", "",
                Decimal.Zero, Decimal.MaxValue, 0, "");
            ps.Labeltext = "Zeitlimit (Tage)";
            ps.SubType = ProgramSettings.ProgSetSubType.NumericUpDown;


            // The default of 10 ends up in RecLimit through String2Int.
            ps = AppSettings.AddProgSetting("RecLimit", "Empfängerlimit", "Maximalzahl Empfänger für eine Datei (0=unbegrenzt)",
                "", "FILESEND", ProgramSettings.ProgSetType.Num, false, "ORGA", "10", "", "", Decimal.Zero,
                Decimal.MaxValue, 0, "");
            ps.Labeltext = "Maximale Empfängerzahl";
            ps.SubType = ProgramSettings.ProgSetSubType.NumericUpDown;

            // ExpandSettings2Vars copies none of these four filters into fields; only Labeltext is
            // set here, directly on the returned setting.
            AppSettings.AddProgSetting("FilterWhiteUserlist", "Whitelist-Filter Benutzerliste",
                "Ein Regulärer Ausdruck der angibt, welche Benutzer in der Benutzerliste (zur Empfängerwahl) angezeigt werden. " +
                "Wird der Eintrag leer gelassen, so werden alle Benutzer angezeigt.",
                "", "FILESEND", ProgramSettings.ProgSetType.Text, false, "ORGA", "", "", "", Decimal.Zero,
                Decimal.MaxValue, 0, "").Labeltext = "Filter (Regulärer Ausdruck)";
            AppSettings.AddProgSetting("FilterBlackUserlist", "Blacklist-Filter Benutzerliste",
                "Ein Regulärer Ausdruck der angibt, welche Benutzer in der Benutzerliste (zur Empfängerwahl) ausgeblendet werden. " +
                "Wird der Eintrag leer gelassen, so werden alle Benutzer angezeigt." +
                "\n\nAnmerkung: Die Blacklist hat Vorrang vor der Whitelist.",
                "", "FILESEND", ProgramSettings.ProgSetType.Text, false, "ORGA", "", "", "", Decimal.Zero,
                Decimal.MaxValue, 0, "").Labeltext = "Filter (Regulärer Ausdruck)";

            AppSettings.AddProgSetting("FilterWhiteGrouplist", "Whitelist-Filter Gruppenliste",
                "Ein Regulärer Ausdruck der angibt, welche Gruppen in der Gruppenliste (zur Empfängerwahl) angezeigt werden. " +
                "Wird der Eintrag leer gelassen, so werden alle Gruppen angezeigt.",
                "", "FILESEND", ProgramSettings.ProgSetType.Text, false, "ORGA", "", "", "", Decimal.Zero,
                Decimal.MaxValue, 0, "").Labeltext = "Filter (Regulärer Ausdruck)";
            AppSettings.AddProgSetting("FilterBlackGrouplist", "Blacklist-Filter Gruppenliste",
                "Ein Regulärer Ausdruck der angibt, welche Gruppen in der Gruppenliste (zur Empfängerwahl) ausgeblendet werden. " +
                "Wird der Eintrag leer gelassen, so werden alle Gruppen angezeigt." +
                "\n\nAnmerkung: Die Blacklist hat Vorrang vor der Whitelist.",
                "", "FILESEND", ProgramSettings.ProgSetType.Text, false, "ORGA", "", "", "", Decimal.Zero,
                Decimal.MaxValue, 0, "").Labeltext = "Filter (Regulärer Ausdruck)";

            // The default OPENWIN is the value ExpandSettings2Vars tests for, so MailInOpenWin
            // starts true.
            ps = AppSettings.AddProgSetting("MailInOpenWin", "Aktion bei Dateiempfang",
                "Verhalten, wenn eine neue Datei für den angemeldeten Benutzer bereitgestellt wird",
                "", "MAILIN", ProgramSettings.ProgSetType.SingleSel, true, "USER", "OPENWIN", 
                "nichts tun|TLW-Fenster öffnen (Standard)", "NOACTION|OPENWIN",
                Decimal.MinValue, Decimal.MaxValue, 
                0, "");
            ps.Labeltext = "Wenn eine neue Datei verfügbar wird...";
            ps.SubType = ProgramSettings.ProgSetSubType.Default;

            ps = AppSettings.AddProgSetting("MailInSound", "Dateisignalisierung",
                "Sound-Datei für die Signalisierung, wenn eine neue Datei für den angemeldeten Benutzer " +
                "bereitgstellt wird (leer: kein Sound, nicht gefunden: Standardsound)",
                "", "MAILIN", ProgramSettings.ProgSetType.File, true, "USER",
                 "Standardsound", "", "",
                Decimal.MinValue, Decimal.MaxValue, 
                0, "");
            ps.Labeltext = "Sound-Datei";
            ps.SubType = ProgramSettings.ProgSetSubType.Default;

            // Its value also titles the bulletin-board window; an empty name makes
            // CheckCryptoContainer skip the bulletin-board container.
            ps = AppSettings.AddProgSetting("BBName", "Bezeichnung des BulletinBoards",
                "Im Programm angezeigter Name für das BulletinBoard (Schwarzes Brett) - leer: BulletinBoard deaktivieren",
                "", "BB", ProgramSettings.ProgSetType.Text, false, "ORGA", "Schwarzes Brett", "", "",
                Decimal.MinValue, Decimal.MaxValue, 
                0, "");
            ps.Labeltext = "Bezeichnung";
            ps.SubType = ProgramSettings.ProgSetSubType.Default;

            // Each setting starts with its default as current value, so reading fields before
            // ReadSettings still gives defined results.
            for (int i=0;i<AppSettings.ProgSetList.Count; i++)
                AppSettings.ProgSetList[i].CurrentVal = AppSettings.ProgSetList[i].DefaultVal;
        }


        // Programmeinstellungen in den Steuerungsbereichen des Cryptocontainers ablegen
        public void WriteSettings()
        {
            // Serializes twice: the false pass goes to the shared settings file, and the true pass
            // goes to a per-user file named "_US-" plus the hex hash of UserName plus ".ini".
            // ReadSettings builds that same name.
            string Settings = AppSettings.GetSerializedSettings(false);
            ccAccess.StoreDataCommon(Settings, DEF.SETTINGSFILE);

            Settings = AppSettings.GetSerializedSettings(true);
            string UserSettingsName = "_US-" + RunContext.GetHashCode32(RunContext.UserName).ToString("X") + ".ini";
            ccAccess.StoreDataCommon(Settings, UserSettingsName);
        }

        // Programmeinstellungen aus den Steuerungsbereichen des Cryptocontainers lesen - vorher müssen alle verfügbaren ProgramSettings eingebunden sein
        public void ReadSettings()
        {
            // Applies the common file first and the user's file second, then ExpandSettings2Vars
            // copies the result into plain fields.
            string Settings = ccAccess.GetDataCommon(DEF.SETTINGSFILE);          // common settings
            AppSettings.SetSerializedSettings(Settings);

            string UserSettingsName = "_US-" + RunContext.GetHashCode32(RunContext.UserName).ToString("X") + ".ini";
            string UserSettings = ccAccess.GetDataCommon(UserSettingsName);     // user-specific settings
            AppSettings.SetSerializedSettings(UserSettings);

            ExpandSettings2Vars();
        }

        /// <summary>
        /// Copies current setting values into the fields the rest of the program reads, so it must
        /// run again after settings change. Numbers go through String2Int, so bad text becomes 0.
        /// PerformanceLog and UserSavePath get environment variables expanded.
        /// </summary>
        public void ExpandSettings2Vars()
        {
            // Programmstart
            ShowWinAtStartup = AppSettings.GetSettingsOption("StartWin", "JA");

            // öffentlich (Filechecks)
            UserDisplayForm = AppSettings.GetSetting("UserDisplayForm");
            TlwLockTimeLimit = RunContext.String2Int(AppSettings.GetSetting("TlwLockTimeLimit"));
            PerformanceLog = Environment.ExpandEnvironmentVariables(AppSettings.GetSetting("PerformanceLog"));

            // nur Dateiversand
            OptionTimeLimit = AppSettings.GetSettingsOption("UserOptions", "TIMELIMIT");
            OptionOpenOnly = AppSettings.GetSettingsOption("UserOptions", "OPENONLY");
            TimeLimit = RunContext.String2Int(AppSettings.GetSetting("TimeLimit"));

            RecLimit = RunContext.String2Int(AppSettings.GetSetting("RecLimit"));
            // Filter usw. sind Detailachen und werden erst subsidiär bei Bedarf gezogen

            // nur Dateiempfang
            MailInSound = AppSettings.GetSetting("MailInSound");
            MailInOpenWin = AppSettings.GetSettingsOption("MailInOpenWin", "OPENWIN");

            // Schwarzes Brett
            BulletinBoardName = AppSettings.GetSetting("BBName");

            // benutzerspezifische Darstellung vorbereiten
            string UserSavePathNew = AppSettings.GetSetting("UserSavePath");
            // An empty setting falls back to the program directory.
            UserSavePath = String.IsNullOrEmpty(UserSavePathNew) ? Application.StartupPath : Environment.ExpandEnvironmentVariables(UserSavePathNew);

            // The list file names move only when the directory exists or can be created without
            // asking; otherwise they keep their previous paths while UserSavePath already holds
            // the new value.
            if (EnsureDirExists(UserSavePath, false))
            {
                RecentFilename = Path.Combine(UserSavePath, DEF.STDRECENTFILENAME);
                FavFilename = Path.Combine(UserSavePath, DEF.STDFAVFILENAME);
                UsrFileName = Path.Combine(UserSavePath, DEF.STDUSRFILENAME);
                GrpFileName = Path.Combine(UserSavePath, DEF.STDGRPFILENAME);            
            }
        }

        // Lizenzierungsdaten in den Steuerungsbereichen des Cryptocontainers ablegen
        public void WriteCfgData()
        {
            // Writes key=value lines, with booleans as "1" or "0" and the admin password only as
            // its hash. ReadCfgData parses exactly these keys, so both methods must change
            // together.
            StringBuilder ccData = new StringBuilder();
            ccData.AppendLine("# TLW Konfigurationsdaten (Metadaten)").AppendLine();
            ccData.AppendLine("RZBK=" + LizRZBK);
            ccData.AppendLine("LizCode=" + LizCode);
            ccData.AppendLine("AdminAccessPwd=" + (AdminAccessPwd ? "1" : "0"));
            ccData.AppendLine("AdminPwd=" + AdminPwdHash);
            ccData.AppendLine("AdminAccessUPM=" + (AdminAccessUPM ? "1" : "0"));
            ccData.AppendLine("AdminUPM=" + AdminUPM);        // Sonderrolle TLW_Admin
            ccData.AppendLine("AdminOnly=" + (AdminOnly ? "1" : "0"));
            ccData.AppendLine("EditGlobalUPM=" + EditGlobalUPM);     // Sonderrolle TLW_ConfigEdit global (universal)
            ccData.AppendLine("EditTechUPM=" + EditTechUPM);
            ccData.AppendLine("ReadTechAll=" + (ReadTechAll ? "1" : "0"));
            ccData.AppendLine("EditOrgaUPM=" + EditOrgaUPM);
            ccData.AppendLine("ReadOrgaAll=" + (ReadOrgaAll ? "1" : "0"));
            ccData.AppendLine("EditUserUPM=" + EditUserUPM);
            ccData.AppendLine("ReadUserAll=" + (ReadUserAll ? "1" : "0"));

            ccAccess.StoreDataCommon(ccData.ToString(), DEF.PWDFILE);
        }

        // Lizenzierungsdaten aus den Steuerungsbereichen des Cryptocontainers lesen
        public void ReadCfgData()
        {
            // Password access defaults to on, so with no or empty configuration data
            // CheckAdminAccess still offers the password prompt. Otherwise each line overrides the
            // matching field, with keys compared case-insensitively. Keys absent from the data
            // keep their current values, and a boolean is true only for "1".
            AdminAccessPwd = true;
            string ccData = ccAccess.GetDataCommon(DEF.PWDFILE);
            if (String.IsNullOrEmpty(ccData)) return;
            // Splits on Environment.NewLine, matching the AppendLine calls in WriteCfgData; blank
            // lines are removed.
            string[] Daten = ccData.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < Daten.Length; i++)
            {
                string Zeile = Daten[i].Trim();
                if (Zeile.StartsWith("#")) continue;
                int idx = Zeile.IndexOf('=');
                if (idx == -1) continue;
                string Token = Zeile.Substring(0, idx);
                string Wert = Zeile.Substring(idx + 1);
                switch (Token.ToUpper())
                {
                    case "RZBK": LizRZBK = Wert; break;
                    case "LIZCODE": LizCode = Wert; break;
                    case "ADMINACCESSPWD": AdminAccessPwd = (Wert == "1"); break;
                    case "ADMINPWD": AdminPwdHash = Wert; break;
                    case "ADMINACCESSUPM": AdminAccessUPM = (Wert == "1"); break;
                    case "ADMINUPM": AdminUPM = Wert; break;
                    case "ADMINONLY": AdminOnly = (Wert == "1"); break;
                    case "EDITGLOBALUPM": EditGlobalUPM = Wert; break;
                    case "EDITTECHUPM": EditTechUPM = Wert; break;
                    case "READTECHALL": ReadTechAll = (Wert == "1"); break;
                    case "EDITORGAUPM": EditOrgaUPM = Wert; break;
                    case "READORGAALL": ReadOrgaAll = (Wert == "1"); break;
                    case "EDITUSERUPM": EditUserUPM = Wert; break;
                    case "READUSERALL": ReadUserAll = (Wert == "1"); break;
                }
            }
            // Creates the per-user directory from ReadINI without asking if it is absent.
            EnsureDirExists(UsrDirName, false);
        }

        /// <summary>
        /// Appends the text as given, so callers supply the line break; a failure shows a message
        /// and is not retried.
        /// </summary>
        public void TlwLogEntry(string Entrytext)
        {
            try { File.AppendAllText(TlwLogFileName, Entrytext, Encoding.Default);}
            catch (Exception ex)
            {
                MessageBox.Show("Fehler beim Schreiben in die TLW-Logdatei '" + TlwLogFileName + "':\n" + ex.Message, 
                                "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes one line of seven DEF.SEP-joined fields: time, "SYSTEM" or the user name,
        /// computer, directory, file, operation code and comment. The time uses the current
        /// culture's default format.
        /// </summary>
        public void BBLogEntry(bool System, string DirName, string FileName, string OpCode, string Comment)
        {
            string Entrytext = DateTime.Now + DEF.SEP +
                               (System ? "SYSTEM" : RunContext.UserName) + DEF.SEP +
                               RunContext.ComputerName + DEF.SEP +
                               DirName + DEF.SEP +
                               FileName + DEF.SEP +
                               OpCode + DEF.SEP + 
                               Comment + Environment.NewLine;
            try { File.AppendAllText(RunContext.BBLogFileName, Entrytext, Encoding.Default); }
            catch (Exception ex)
            {
                MessageBox.Show("Fehler beim Schreiben in die BB-Logdatei '" + RunContext.BBLogFileName + "':\n" + ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Writes to the per-user log file whose path ReadINI sets.
        /// </summary>
        public void UserLogEntry(string FCode, string ErrCode, string UName, string Operation, string FName, string From, string To, string FSize, string FCreated, string FModified, string Comment)
        {
            UserLogEntry(LogFileName, FCode, ErrCode, UName, Operation, FName, From, To, FSize, FCreated, FModified, Comment);
        }

        /// <summary>
        /// Builds one line of twelve DEF.SEP-joined fields in the order ConsolidateLog reads: code,
        /// time, error, user, operation, file, from, to, size, created, modified, comment. A field
        /// that itself contains DEF.SEP changes the count, and ConsolidateLog then ignores that
        /// line's data.
        /// </summary>
        public void UserLogEntry(string lfName, string FCode, string ErrCode, string UName, string Operation, string FName, string From, string To, string FSize, string FCreated, string FModified, string Comment)
        {
            string Entrytext = FCode + DEF.SEP +  
                              DateTime.Now.ToString() + DEF.SEP +
                              ErrCode + DEF.SEP +
                              UName + DEF.SEP +
                              Operation + DEF.SEP +
                              FName + DEF.SEP + 
                              From + DEF.SEP + 
                              To + DEF.SEP + 
                              FSize + DEF.SEP + 
                              FCreated + DEF.SEP + 
                              FModified + DEF.SEP + 
                              Comment + Environment.NewLine;

            try { File.AppendAllText(lfName, Entrytext, Encoding.Default); }
            catch (Exception ex)
            {
                MessageBox.Show("Fehler beim Schreiben in die Logdatei '" + lfName + "':\n" + ex.Message, 
                                "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // The shared log gets the line even when writing to lfName failed.
            TlwLogEntry(Entrytext);
        }

        /// <summary>
        /// Leaves lfiList unchanged when the log file does not exist, unlike
        /// ReadConsolidatedTlwLog, which first resets its list to empty.
        /// </summary>
        public void ReadConsolidatedUserLog()
        {
            if (!File.Exists(LogFileName)) return;
            string[] LogInfo = File.ReadAllLines(LogFileName, Encoding.Default);
            lfiList = ConsolidateLog(LogInfo);
        }


        public void ReadConsolidatedTlwLog()
        {
            TlwLogList = new TransferFileInfo[0];
            if (!File.Exists(TlwLogFileName)) return;
            string[] LogInfo = File.ReadAllLines(TlwLogFileName, Encoding.Default);
            TlwLogList = ConsolidateLog(LogInfo);
        }

        /// <summary>
        /// Turns raw log lines into one TransferFileInfo per file code, sorting the input array in
        /// place so all lines of a code are adjacent. The first pass counts the codes and the
        /// second fills them. A line starts a new record when it does not begin with the previous
        /// code plus DEF.SEP, so code "A1" is not taken as a continuation of "A".
        /// </summary>
        public TransferFileInfo[] ConsolidateLog(string[] LogInfo)
        {
            Array.Sort(LogInfo);

            int anz=0;
            string LastKey="";
            for (int i=0;i<LogInfo.Length;i++)
            {
                if (String.IsNullOrEmpty(LastKey) || !LogInfo[i].StartsWith(LastKey + DEF.SEP))
                {
                    // The code is everything before the first separator.
                    int fPtr = LogInfo[i].IndexOf(DEF.SEP);
                    LastKey = LogInfo[i].Substring(0, fPtr);
                    anz++;
                }
            }

            LastKey = "";
            TransferFileInfo[] LogRec = new TransferFileInfo[anz];
            int recPtr=-1;
            for (int i=0;i<LogInfo.Length;i++)
            {
                // Example: the sorted lines A…SEND, A…READ and B…SEND give anz 2. The first two
                // fill record 0 with send data and WhenRead, and the third fills record 1.
                if (String.IsNullOrEmpty(LastKey) || !LogInfo[i].StartsWith(LastKey + DEF.SEP)) recPtr++;
                if (LogRec[recPtr] == null) LogRec[recPtr] = new TransferFileInfo();

                string[] Zeile = LogInfo[i].Split(new string[] { DEF.SEP }, StringSplitOptions.None);
                // LastKey is set before the field count check, so a line with the wrong count
                // still opens its record but adds no data; FileCode stays unset unless a valid
                // line follows.
                LastKey = Zeile[0];
                if (Zeile.Length != 12) continue;

                LogRec[recPtr].FileCode = LastKey;
                // Error codes from all lines of a file are concatenated into one string.
                LogRec[recPtr].ErrCode += Zeile[2];
                switch (Zeile[4].ToUpper())
                {
                    // Only the SEND line carries sender, recipients, path, size and file dates;
                    // the path is split into FileName and FilePath.
                    case "SEND":
                        LogRec[recPtr].From = Zeile[6];
                        LogRec[recPtr].To = Zeile[7];
                        LogRec[recPtr].WhenSent = String2DateTime(Zeile[1]);
                        LogRec[recPtr].FileName = Path.GetFileName(Zeile[5]);
                        LogRec[recPtr].FilePath = Path.GetDirectoryName(Zeile[5]);
                        LogRec[recPtr].FileSize = (long)String2Decimal(Zeile[8]);
                        LogRec[recPtr].Created = String2DateTime(Zeile[9]);
                        LogRec[recPtr].Modified = String2DateTime(Zeile[10]);
                        break;
                    // DEL, DELADMIN and EXPIRED all set WhenDeleted. With several such lines the
                    // one sorted last wins, as with repeated READ lines.
                    case "DEL": LogRec[recPtr].WhenDeleted = String2DateTime(Zeile[1]); break;
                    case "DELADMIN": LogRec[recPtr].WhenDeleted = String2DateTime(Zeile[1]); break;
                    case "READ": LogRec[recPtr].WhenRead = String2DateTime(Zeile[1]); break;
                    case "EXPIRED": LogRec[recPtr].WhenDeleted = String2DateTime(Zeile[1]); break;
                }
            }
            return LogRec;
        }

        // bis v1.0.0.11
        public TransferFileInfo[] ConsolidateLog_old(string[] LogInfo)
        {
            // Same grouping for an 11-field layout whose fields 0 to 7 are code, time, error,
            // from, to, operation, file and size. There is no EXPIRED case and no file dates, and
            // LastKey advances only on lines with the right count.
            Array.Sort(LogInfo);

            int anz = 0;
            string LastKey = "";
            for (int i = 0; i < LogInfo.Length; i++)
            {
                if (String.IsNullOrEmpty(LastKey) || !LogInfo[i].StartsWith(LastKey + DEF.SEP))
                {
                    int fPtr = LogInfo[i].IndexOf(DEF.SEP);
                    LastKey = LogInfo[i].Substring(0, fPtr);
                    anz++;
                }
            }

            LastKey = "";
            TransferFileInfo[] LogRec = new TransferFileInfo[anz];
            int recPtr = -1;
            for (int i = 0; i < LogInfo.Length; i++)
            {
                if (String.IsNullOrEmpty(LastKey) || !LogInfo[i].StartsWith(LastKey + DEF.SEP)) recPtr++;
                if (LogRec[recPtr] == null) LogRec[recPtr] = new TransferFileInfo();

                string[] Zeile = LogInfo[i].Split(new string[] { DEF.SEP }, StringSplitOptions.None);
                if (Zeile.Length != 11) continue;

                LogRec[recPtr].FileCode = LastKey = Zeile[0];
                LogRec[recPtr].ErrCode += Zeile[2];
                switch (Zeile[5].ToUpper())
                {
                    case "SEND":
                        LogRec[recPtr].From = Zeile[3];
                        LogRec[recPtr].To = Zeile[4];
                        LogRec[recPtr].WhenSent = String2DateTime(Zeile[1]);
                        LogRec[recPtr].FileName = Path.GetFileName(Zeile[6]);
                        LogRec[recPtr].FilePath = Path.GetDirectoryName(Zeile[6]);
                        LogRec[recPtr].FileSize = (long)String2Decimal(Zeile[7]);
                        break;
                    case "DEL": LogRec[recPtr].WhenDeleted = String2DateTime(Zeile[1]); break;
                    case "DELADMIN": LogRec[recPtr].WhenDeleted = String2DateTime(Zeile[1]); break;
                    case "READ": LogRec[recPtr].WhenRead = String2DateTime(Zeile[1]); break;
                }
            }
            return LogRec;
        }

        /// <summary>
        /// Does nothing while PerformanceLog is empty. The line is joined with ";" rather than
        /// DEF.SEP: time, computer, user, then the caller's text.
        /// </summary>
        public void PerformanceLogEntry(string LogEntry)
        {
            if (String.IsNullOrEmpty(PerformanceLog)) return;
            try
            {
                string Trenner = ";";
                string Entrytext = DateTime.Now + Trenner +
                                   RunContext.ComputerName + Trenner +
                                   RunContext.UserName + Trenner +
                                   LogEntry + Environment.NewLine;
                File.AppendAllText(PerformanceLog, Entrytext, Encoding.Default);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Fehler beim Schreiben in die Performance-Logdatei '" + PerformanceLog + "':\n" + ex.Message,
                    "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Saves entries 1 to RecentAnz as Name, DEF.SEP and DisplayName per line, with a leading
        /// "*" for groups; ReadRecentList reverses this. The placeholder in slot 0 is not written.
        /// </summary>
        public void WriteRecentList()
        {
            StringBuilder sb = new StringBuilder();

            for (int i = 1; i <= RecentAnz; i++)
            {
                if (RecentList[i].Type == Recipient.RType.Group)
                    sb.Append("*");
                sb.AppendLine(RecentList[i].Name + DEF.SEP + RecentList[i].DisplayName);
            }

            try { File.WriteAllText(RecentFilename, sb.ToString(), Encoding.Default); }
            catch (Exception ex)
            {
                MessageBox.Show("Fehler beim Schreiben der Empfängerhistorie'" + RecentFilename + "':\n" + ex.Message, "Empfängerhistorie speichern", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public void ReadRecentList()
        {
            RecentAnz = 0;
            // One extra slot so entries can use indices 1 to DEF.MAXRECANZ.
            RecentList = new Recipient[DEF.MAXRECANZ + 1];
            RecentList[0] = new Recipient("(keiner)", "keine Auswahl", Recipient.RType.None);

            if (File.Exists(RecentFilename))
            {                                                
                string[] Fav = File.ReadAllLines(RecentFilename, Encoding.Default);
                // Lines beyond DEF.MAXRECANZ are dropped, and a line without a separator gets an
                // empty display name.
                RecentAnz = Fav.Length;
                if (RecentAnz > DEF.MAXRECANZ) RecentAnz = DEF.MAXRECANZ;
                RecentList[0] = new Recipient("(keiner)", "keine Auswahl", Recipient.RType.None);
                for (int i = 0; i < RecentAnz; i++)
                {
                    string[] rec = Fav[i].Split(new string[] { DEF.SEP }, StringSplitOptions.None);
                    // A leading "*" marks a group and is stripped from the stored name.
                    if (rec[0].StartsWith("*"))
                        RecentList[i + 1] = new Recipient(rec[0].Substring(1), (rec.Length>1 ? rec[1] : ""), Recipient.RType.Group);
                    else
                        RecentList[i + 1] = new Recipient(rec[0], (rec.Length > 1 ? rec[1] : ""), Recipient.RType.User);
                }
            }
        }

        /// <summary>
        /// Puts r at position 1, so the list runs newest first. An entry already present is removed
        /// before the shift: [X, Y] plus Y becomes [Y, X]. A full list rejects every addition, even
        /// of a name already in it, and null is rejected too. A new Recipient copy is stored.
        /// </summary>
        public bool AddToRecentList(Recipient r)
        {
            if (RecentAnz >= DEF.MAXRECANZ || r == null) return false;

            int idx=FindInRecentList(r.Name);
            if (idx != 0) RemoveFromRecentList(idx);

            // Shifts entries down one slot, starting from the end; because RecentAnz is below
            // DEF.MAXRECANZ here, the highest write is index DEF.MAXRECANZ, the last array slot.
            for (int i = RecentAnz; i > 0; i--)
            {
                RecentList[i + 1] = RecentList[i];
            }
            RecentAnz++;
            RecentList[1] = new Recipient(r.Name, r.DisplayName, r.Type);
            return true;
        }

        /// <summary>
        /// Moves later entries up one slot, clears the old last slot and lowers the count; RecNr
        /// must lie between 1 and RecentAnz. Example: removing 2 from [A, B, C] gives [A, C].
        /// </summary>
        public bool RemoveFromRecentList(int RecNr)
        {
            if (RecNr < 1 || RecNr > RecentAnz) return false;
            for (int i = RecNr; i < RecentAnz; i++)
            {
                RecentList[i] = RecentList[i + 1];
            }
            RecentList[RecentAnz] = null;
            RecentAnz--;
            return true;
        }

        /// <summary>
        /// Case-insensitive match on Name; 0 means not found, which is unambiguous because slot 0
        /// is never searched.
        /// </summary>
        public int FindInRecentList(string aName)
        {
            for (int i = 1; i <= RecentAnz; i++)
                if (String.Compare(RecentList[i].Name, aName, true) == 0) return i;
            return 0;
        }


        /// <summary>
        /// Uses the same line format as WriteRecentList.
        /// </summary>
        public void WriteFavList()
        {
            StringBuilder sb = new StringBuilder();

            for (int i = 1; i <= FavAnz; i++)
            {
                if (FavList[i].Type == Recipient.RType.Group)
                    sb.Append("*");
                sb.AppendLine(FavList[i].Name + DEF.SEP + FavList[i].DisplayName);
            }

            try { File.WriteAllText(FavFilename, sb.ToString(), Encoding.Default); }
            catch (Exception ex)
            {
                MessageBox.Show("Fehler beim Schreiben der Favoritenliste '" + FavFilename + "':\n" + ex.Message, "Favoritenliste speichern", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reads up to DEF.MAXFAVANZ lines in the same format as ReadRecentList and rebuilds the
        /// array with its placeholder.
        /// </summary>
        public void ReadFavList()
        {
            FavAnz = 0;
            FavList = new Recipient[DEF.MAXFAVANZ + 1];
            FavList[0] = new Recipient("(keiner)", "keine Auswahl", Recipient.RType.None);

            if (File.Exists(FavFilename))
            {
                string[] Fav = File.ReadAllLines(FavFilename, Encoding.Default);
                FavAnz = Fav.Length;
                if (FavAnz > DEF.MAXFAVANZ) FavAnz = DEF.MAXFAVANZ;
                FavList[0] = new Recipient("(keiner)", "keine Auswahl", Recipient.RType.None);
                for (int i = 0; i < FavAnz; i++)
                {
                    string[] rec = Fav[i].Split(new string[] { DEF.SEP }, StringSplitOptions.None);
                    if (rec[0].StartsWith("*"))
                        FavList[i + 1] = new Recipient(rec[0].Substring(1), (rec.Length > 1 ? rec[1] : ""), Recipient.RType.Group);
                    else
                        FavList[i + 1] = new Recipient(rec[0], (rec.Length > 1 ? rec[1] : ""), Recipient.RType.User);
                }
            }
        }

        /// <summary>
        /// Appends r at the end unless a recipient with the same name, compared case-insensitively,
        /// is present. A duplicate still returns true; only a full list or null returns false.
        /// </summary>
        public bool AddToFavList(Recipient r)
        {
            if (FavAnz >= DEF.MAXFAVANZ || r == null) return false;
            int idx = FindInFavList(r.Name);
            if (idx == 0)
            {
                FavAnz++;
                FavList[FavAnz] = new Recipient(r.Name, r.DisplayName, r.Type);
            }
            return true;
        }

        public bool RemoveFromFavList(int FavNr)
        {
            if (FavNr < 1 || FavNr > FavAnz) return false;
            for (int i = FavNr; i < FavAnz; i++)
            {
                FavList[i] = FavList[i + 1];
            }
            FavList[FavAnz] = null;
            FavAnz--;
            return true;
        }

        public int FindInFavList(string aName)
        {
            for (int i = 1; i <= FavAnz; i++)
                if (String.Compare(FavList[i].Name, aName, true) == 0) return i;
            return 0;
        }

        /// <summary>
        /// Refreshes each AD cache file when it is absent (its age is then measured from
        /// DateTime.MinValue) or at least one day old. A file is rewritten only if its count is
        /// positive after the AD call, so an empty result keeps the old file and its age, and the
        /// refresh is tried again next time.
        /// </summary>
        public void UpdateUPMData()
        {
            DateTime refDate = File.Exists(UsrFileName) ? File.GetLastWriteTime(UsrFileName): DateTime.MinValue;
            if (DateTime.Now.Subtract(refDate).TotalDays >= 1)
            {
                accessAD.AD_GetUserList();
                if (UsrAnz > 0) WriteUsrList();
            }

            refDate = File.Exists(GrpFileName) ? File.GetLastWriteTime(GrpFileName) : DateTime.MinValue;
            if (DateTime.Now.Subtract(refDate).TotalDays >= 1)
            {
                accessAD.AD_GetGroupList();
                if (GrpAnz > 0) WriteGrpList();
            }
        }


        /// <summary>
        /// No "*" marker is written, since user and group lists live in separate files.
        /// </summary>
        public void WriteUsrList()
        {
            StringBuilder sb = new StringBuilder();

            for (int i = 1; i <= UsrAnz; i++)
                sb.AppendLine(UsrList[i].Name + DEF.SEP + UsrList[i].DisplayName);

            try { File.WriteAllText(UsrFileName, sb.ToString(), Encoding.Default); }
            catch (Exception ex)
            {
                MessageBox.Show("Fehler beim Speichern der Benutzerliste '" + UsrFileName + "':\n" + ex.Message, "Benutzerliste speichern", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Unlike the recent and favourite lists, the array is sized to the file with no upper
        /// limit; without a file UsrAnz is 0 and only the placeholder remains.
        /// </summary>
        public void ReadUsrList()
        {
            UsrAnz = 0;
            UsrList = new Recipient[1];
            UsrList[0] = new Recipient("(keiner)", "keine Auswahl", Recipient.RType.None);

            if (File.Exists(UsrFileName))
            {
                string[] Fav = File.ReadAllLines(UsrFileName, Encoding.Default);
                UsrAnz = Fav.Length;
                UsrList = new Recipient[UsrAnz + 1];
                UsrList[0] = new Recipient("(keiner)", "keine Auswahl", Recipient.RType.None);
                for (int i = 0; i < Fav.Length; i++)
                {
                    string[] rec = Fav[i].Split(new string[] { DEF.SEP }, StringSplitOptions.None);
                    UsrList[i + 1] = new Recipient(rec[0], (rec.Length > 1 ? rec[1] : ""), Recipient.RType.User);
                }
            }
        }

        /// <summary>
        /// Case-insensitive lookup; returns 0 when the ID is not listed.
        /// </summary>
        public int FindInUsrList(string UsrName)
        {
            for (int i = 1; i <= UsrAnz; i++)
                if (String.Compare(UsrName, UsrList[i].Name, true) == 0) return i;
            return 0;
        }

       
        public void WriteGrpList()
        {
            StringBuilder sb = new StringBuilder();

            for (int i = 1; i <= GrpAnz; i++)
                sb.AppendLine(GrpList[i].Name + DEF.SEP + GrpList[i].DisplayName);

            try { File.WriteAllText(GrpFileName, sb.ToString(), Encoding.Default); }
            catch (Exception ex)
            {
                MessageBox.Show("Fehler beim Speichern der Gruppenliste '" + GrpFileName + "':\n" + ex.Message, "Gruppenliste speichern", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Every entry is created as a group, and a leading "*" is not stripped.
        /// </summary>
        public void ReadGrpList()
        {
            GrpAnz = 0;
            GrpList = new Recipient[1];
            GrpList[0] = new Recipient("(keiner)", "keine Auswahl", Recipient.RType.None);

            if (File.Exists(GrpFileName))
            {
                string[] Fav = File.ReadAllLines(GrpFileName, Encoding.Default);
                GrpAnz = Fav.Length;
                GrpList = new Recipient[GrpAnz + 1];
                GrpList[0] = new Recipient("(keiner)", "keine Auswahl", Recipient.RType.None);
                for (int i = 0; i < Fav.Length; i++)
                {
                    string[] rec = Fav[i].Split(new string[] { DEF.SEP }, StringSplitOptions.None);
                    GrpList[i + 1] = new Recipient(rec[0], (rec.Length > 1 ? rec[1] : ""), Recipient.RType.Group);
                }
            }
        }


        /// <summary>
        /// Adds r at the end unless the name is already selected; a duplicate counts as success.
        /// </summary>
        public bool AddToSelList(Recipient r)
        {
            if (SelAnz >= DEF.MAXSELANZ || r == null) return false;
            int idx = FindInSelList(r.Name);
            if (idx == 0)
            {
                SelAnz++;
                SelList[SelAnz] = new Recipient(r.Name, r.DisplayName, r.Type);
            }
            return true;
        }

        /// <summary>
        /// Same shifting removal as RemoveFromRecentList, with SelNr between 1 and SelAnz.
        /// </summary>
        public bool RemoveFromSelList(int SelNr)
        {
            if (SelNr < 1 || SelNr > SelAnz) return false;
            for (int i = SelNr; i < SelAnz; i++)
            {
                SelList[i] = SelList[i + 1];
            }
            SelList[SelAnz] = null;
            SelAnz--;
            return true;
        }

        public int FindInSelList(string aName)
        {
            for (int i = 1; i <= SelAnz; i++)
                if (String.Compare(SelList[i].Name, aName, true) == 0) return i;
            return 0;
        }

        /// <summary>
        /// Searches users before groups, so a name present in both resolves to the user; returns
        /// null when neither list has it.
        /// </summary>
        public Recipient FindRecipient(string rName)
        {
            for (int i = 1; i <= UsrAnz; i++)
                if (String.Compare(UsrList[i].Name, rName, true) == 0) return UsrList[i];
            for (int i = 1; i <= GrpAnz; i++)
                if (String.Compare(GrpList[i].Name, rName, true) == 0) return GrpList[i];
            return null;
        }

        /// <summary>
        /// A missing file gives an empty TransferFileInfo rather than null.
        /// </summary>
        public TransferFileInfo GetTransferFileInfo(string fName)
        {
            if (File.Exists(fName))
            {
                string[] fInfo = File.ReadAllLines(fName, Encoding.Default);
                return GetTransferFileInfo(fInfo);
            }
            else
                return new TransferFileInfo();
        }

        /// <summary>
        /// Parses the key=value lines written by WriteFileInfo, with keys compared
        /// case-insensitively and values used as they stand. Unknown keys, "#" lines and lines
        /// without "=" are ignored. Dates and numbers go through the String2 helpers, so bad text
        /// yields MinValue or 0, and OpenOnly is true only for "1".
        /// </summary>
        public TransferFileInfo GetTransferFileInfo(string[] fInfo)
        {
            TransferFileInfo tfi = new TransferFileInfo();

            if (fInfo != null)
            {
                for (int i = 0; i < fInfo.Length; i++)
                {
                    if (fInfo[i].StartsWith("#") || fInfo[i].IndexOf('=') == -1) continue;
                    int idx = fInfo[i].IndexOf('=');
                    string Token = fInfo[i].Substring(0, idx);
                    string Wert = fInfo[i].Substring(idx + 1);
                    switch (Token.ToUpper())
                    {
                        case "TIME": tfi.WhenSent = String2DateTime(Wert); break;
                        case "FROM": tfi.From = Wert; break;
                        case "TO": tfi.To = Wert; break;
                        case "FILENAME": tfi.FileName = Wert; break;
                        case "FILEPATH": tfi.FilePath = Wert; break;
                        case "FILECODE": tfi.FileCode = Wert; break;
                        case "FILESIZE": tfi.FileSize = RunContext.String2Long(Wert); break;
                        case "CREATED": tfi.Created = RunContext.String2DateTime(Wert); break;
                        case "MODIFIED": tfi.Modified = RunContext.String2DateTime(Wert); break;
                        case "TIMELIMIT": tfi.TimeLimit = String2Int(Wert); break;
                        case "OPENONLY": tfi.OpenOnly = (Wert == "1"); break;
                    }
                }
            }

            return tfi;
        }

        /// <summary>
        /// FileCode is the info file's own name without extension. Size and dates are written only
        /// when fName exists, so otherwise GetTransferFileInfo leaves them at their initial values.
        /// Time uses the current culture format and is read back with Convert.ToDateTime.
        /// </summary>
        public void WriteFileInfo(string ifName, string UName1, string UName2, string fName, int TimeLimit, bool OpenOnly)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("# WelvaVik Info-Datei");
            sb.AppendLine("");
            sb.AppendLine("Time=" + DateTime.Now);
            sb.AppendLine("From=" + UName1);
            sb.AppendLine("To=" + UName2);
            sb.AppendLine("FileName=" + Path.GetFileName(fName));
            sb.AppendLine("FilePath=" + Path.GetFullPath(fName));
            sb.AppendLine("FileCode=" + Path.GetFileNameWithoutExtension(ifName));
            if (File.Exists(fName))
            {
                FileInfo fi = new FileInfo(fName);
                sb.AppendLine("FileSize=" + fi.Length);
                sb.AppendLine("Created=" + fi.CreationTime);
                sb.AppendLine("Modified=" + fi.LastWriteTime);
            }
            sb.AppendLine("TimeLimit=" + TimeLimit);
            sb.AppendLine("OpenOnly=" + (OpenOnly ? 1 : 0));

            try { File.WriteAllText(ifName, sb.ToString(), Encoding.Default); }
            catch (Exception ex) { MessageBox.Show("Fehler beim Schreiben der Dateiinfo nach '" + ifName + "':\n" + ex.Message, 
                                                    "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        /// <summary>
        /// Recomputes the licence flag from LizRZBK and LizCode and retitles any open window; the
        /// main title adds "(Demoversion)" when unlicensed and shows the display string for
        /// UserName.
        /// </summary>
        public void CheckLicence()
        {
            Lizenziert = CheckLizCode(LizRZBK, LizCode);
            if (MainWindow != null) MainWindow.Text = "WelvaVik " + (Lizenziert ? "" : "(Demoversion)") + " - " + RunContext.GetUserDisplayString(RunContext.UserName);
            if (BulletinBoardWindow != null) BulletinBoardWindow.Text = BulletinBoardName + (Lizenziert ? "" : " (Demoversion)");
        }

        /// <summary>
        /// The number must parse to a non-zero int and is left-padded to four digits; its first
        /// four characters become zi[1] to zi[4]. Six hex characters come from digit sums plus 2, 3
        /// or 4, taken mod 16, with a dash after the third, and the result is compared
        /// case-insensitively. Example: "1234" gives 5, 7, 9, 9, 12, 14, i.e. "579-9CE".
        /// </summary>
        public bool CheckLizCode(string CheckRZBK, string CheckCode)
        {
            if (String2Int(CheckRZBK) == 0) return false;
            if (CheckRZBK.Length < 4) CheckRZBK = CheckRZBK.PadLeft(4, '0');
            int[] zi = new int[5];
            for (int i = 0; i < 4; i++) zi[i + 1] = String2Int(CheckRZBK.Substring(i, 1));
            string sCode = "";
            sCode += "0123456789ABCDEF".Substring((zi[1] + zi[2] + 2) % 16, 1);
            sCode += "0123456789ABCDEF".Substring((zi[2] + zi[3] + 2) % 16, 1);
            sCode += "0123456789ABCDEF".Substring((zi[3] + zi[4] + 2) % 16, 1);
            sCode += "-";
            sCode += "0123456789ABCDEF".Substring((zi[1] + zi[2] + zi[3] + 3) % 16, 1);
            sCode += "0123456789ABCDEF".Substring((zi[2] + zi[3] + zi[4] + 3) % 16, 1);
            sCode += "0123456789ABCDEF".Substring((zi[1] + zi[2] + zi[3] + zi[4] + 4) % 16, 1);
            return (String.Compare(sCode, CheckCode, true) == 0);
        }

        /// <summary>
        /// Fills UserDisplayForm for a user ID: {ID} becomes UsrID, and {Name} becomes the display
        /// name from UsrList, or empty text when the ID is unknown. With "{Name} ({ID})" and an
        /// unknown ID "AB1" the result is " (AB1)". An empty form returns the ID unchanged.
        /// </summary>
        public string GetUserDisplayString(string UsrID)
        {
            if (String.IsNullOrEmpty(UserDisplayForm)) return UsrID;

            int ulPtr = FindInUsrList(UsrID);
            string Name = ulPtr > 0 ? UsrList[ulPtr].DisplayName : "";
            return UserDisplayForm.Replace("{ID}", UsrID).Replace("{Name}", Name);
        }

        /// <summary>
        /// Creates the main window on first use, sets it to normal state from minimized or
        /// maximized, and brings it to the front with focus.
        /// </summary>
        public void ShowMainWindow()
        {
            if (RunContext.MainWindow == null)
                RunContext.MainWindow = new FileIn();
            RunContext.MainWindow.WindowState = FormWindowState.Normal;
            RunContext.MainWindow.Show();
            RunContext.MainWindow.BringToFront();
            RunContext.MainWindow.Activate();
        }

        /// <summary>
        /// A closed modeless form is disposed, so a new BulletinBoard is made when the stored one
        /// was closed.
        /// </summary>
        public void ShowBulletinBoard()
        {
            if (BulletinBoardWindow == null)
                BulletinBoardWindow = new BulletinBoard();
            if (BulletinBoardWindow.IsDisposed)
                BulletinBoardWindow = new BulletinBoard();
            BulletinBoardWindow.Show();
        }

        /// <summary>
        /// Sets AdminAccessGranted instead of returning a result, and once set it lasts for the
        /// session, so later calls do nothing. With AD access on, any group from AdminUPM (comma or
        /// semicolon separated, case-insensitive) among the user's groups grants access.
        /// CheckUPMOnly stops before any prompt. Otherwise a password dialog appears when password
        /// access is on or when neither method is configured.
        /// </summary>
        public void CheckAdminAccess(bool CheckUPMOnly)
        {
            bool PwdRequired = (!AdminAccessPwd && !AdminAccessUPM);
            // ohne Berechtigungsregelung ist auch Sonderberechtigung durch Admin-Kennwort erforderlich!

            if (!AdminAccessGranted)
            {
                // Prüfen auf Erlaubnis über das Active Directory UPM-Verfahren (damit auch Rollenvorhaltung möglich)
                if (AdminAccessUPM)
                {
                    if (UsrGrpList == null) UsrGrpList = accessAD.AD_GetUsrGroups(RunContext.UserName);

                    // Es sind mehrere Anzeigegruppen als Komma oder Semikolon separierte Liste vorsehbar
                    String[] grpList = AdminUPM.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < grpList.Length; i++)
                    {
                        if (UsrGrpList.Contains(grpList[i], StringComparer.OrdinalIgnoreCase)) { AdminAccessGranted = true; return; }
                    }
                }

                if (CheckUPMOnly) return;

                if (AdminAccessPwd || PwdRequired)
                {
                    InputForm dlg = new InputForm();
                    dlg.PwdMode = true;
                    dlg.Text = "Admin-Kennwort eingeben";
                    dlg.IconName = "aclKey.ico";
                    dlg.ShowDialog();
                    // A cancelled dialog leaves access unchanged and shows no message; an accepted
                    // one is hashed with the same prefix as the stored hash.
                    if (dlg.OK)
                    {
                        if (AdminPwdHash == RunContext.GetHashCode32("Mellon" + dlg.InputText).ToString("X"))
                            AdminAccessGranted = true;
                        else
                            MessageBox.Show("Das eingegebene Kennwort ist falsch.", "Admin-Zugang", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Null or empty text denies access, and the DEF.JEDER marker grants it to everyone.
        /// Otherwise the names, separated by |, , or ;, go to the array overload.
        /// </summary>
        public bool CheckUserAccess(string upmString)
        {
            if (String.IsNullOrEmpty(upmString)) return false;
            if (upmString == DEF.JEDER) return true;          // universal

            string[] grpList = upmString.Split(new string[] { "|", ",", ";" }, StringSplitOptions.RemoveEmptyEntries);
            return CheckUserAccess(grpList);
        }

        /// <summary>
        /// Grants access when any entry is DEF.JEDER, equals UserName, or equals one of the user's
        /// groups, all compared case-insensitively. While UsrGrpList is null only the first two can
        /// match, so group rights depend on the groups having been loaded first.
        /// </summary>
        public bool CheckUserAccess(string[] upmList)
        {
            if (upmList == null) return false;

            for (int i = 0; i < upmList.Length; i++)
            {
                if (upmList[i] == DEF.JEDER) return true;     // universal

                if (String.Compare(upmList[i], UserName, true) == 0) return true;

                if (UsrGrpList != null)
                {
                    for (int j = 0; j < UsrGrpList.Count; j++)
                        if (String.Compare(upmList[i], UsrGrpList[j], true) == 0) return true;
                }
            }
            return false;
        }
    }
}
