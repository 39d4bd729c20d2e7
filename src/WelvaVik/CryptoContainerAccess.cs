/*
 * Stores files and text in AES-256, password-protected ZIP archives, reads them back and removes
 * them, and guards the common archive with a lock file. Each store writes or copies the payload to
 * a temporary file named like the archive entry, adds or replaces that entry, saves the archive,
 * then deletes the temporary file. Each read extracts an entry to disk, copies or reads it, and
 * deletes the extracted copy. Context.RunContext.SplitContainerMode makes the public entry points
 * choose between one shared archive in StoreDir and one archive per file in StoreDirCC. A second
 * archive in StoreDir keeps bulletin-board records and contents in separate archive folders.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Ionic.Zip;

namespace PRILARIX.WelvaVik
{
	/// <summary>
	/// Holds no instance state: every method reads paths, password, mode and the performance log
	/// from Context.RunContext, so any instance behaves like any other.
	/// </summary>
	class CryptoContainerAccess
	{
		/// <summary>
		/// The lock file sits in StoreDir next to the common archive, because both are combined
		/// with StoreDir. Its name is the archive name plus DEF.LOCKEXT.
		/// </summary>
		internal const string TlwLockFileName = DEF.CRYPTOCONTAINERFILETLW + DEF.LOCKEXT;
		/// <summary>
		/// The shared archive used when SplitContainerMode is off. It is always opened under
		/// StoreDir.
		/// </summary>
		private const string ContainerCommon = DEF.CRYPTOCONTAINERFILETLW;
		/// <summary>
		/// The bulletin-board archive. None of its methods branch on SplitContainerMode.
		/// </summary>
		private const string ContainerBB = DEF.CRYPTOCONTAINERFILEBB;

		// ******************************************************************************************

		public const bool STEPMSG = false;
		/// <summary>
		/// Both overloads have empty bodies, so the StepMsg calls in the store methods have no
		/// effect whatever STEPMSG holds.
		/// </summary>
		public void StepMsg(string Msg)
		{
		}
		public void StepMsg(string Msg, string Title)
		{
		}

		// ******************************************************************************************

		// Verfügbarmachen der zentralen Datei für spezielle Operationen (z.B. Lading Trasfer-Informationen)
		public bool EnsureExclusiveAccessTLW(bool CommonModeOnly, bool WaitForLock)
		{
			// With CommonModeOnly set, split mode needs no lock and success is reported at once.
			// ReleaseExclusiveAccessTLW skips its delete under the same condition, so callers pass
			// the same flag to both.
			if (CommonModeOnly)
			{
				if (Context.RunContext.SplitContainerMode)
					return true;
			}

			Context.RunContext.PerformanceLogEntry("Lock Request");

			bool LockOwned = false;
			string FullName = System.IO.Path.Combine(Context.RunContext.StoreDir, TlwLockFileName);
			// The lock content is three lines: timestamp, user name and computer name. Only the
			// last two are compared below; the timestamp is never checked.
			string Text = DateTime.Now + Environment.NewLine + Context.RunContext.UserName + Environment.NewLine + Context.RunContext.ComputerName;
			// The file is created only if it is missing, in one step (CreateNew), so of two users
			// asking at the same moment only one creates it. A lock held by someone else is never
			// overwritten here. A failed write is reported, and the method goes on to the
			// ownership check below.
			if (!System.IO.File.Exists(FullName))
			{
				try
				{
					using (System.IO.StreamWriter sw = new System.IO.StreamWriter(new System.IO.FileStream(FullName, System.IO.FileMode.CreateNew), Encoding.Default))
						sw.Write(Text);
				}
				catch (System.IO.IOException) when (System.IO.File.Exists(FullName))
				{
					// another user created it first; the check below finds his lock
				}
				catch (Exception ex)
				{
					MessageBox.Show("TLW-Lock-Datei konnte nicht geschrieben werden:\n" + ex.Message, "TLW-Zugang", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			// Ownership is decided only by content, whether the file was just created here or
			// already existed. Text has no trailing newline, so ReadAllLines returns exactly three
			// lines. For user U on computer C, lines[1] == U and lines[2] == C mark the lock as
			// held, so a repeat call from the same session succeeds again.
			if (System.IO.File.Exists(FullName))
			{
				// A read failure is swallowed and leaves LockOwned false, so the method falls
				// through to the refusal or the wait dialog below.
				try
				{
					string[] lines = System.IO.File.ReadAllLines(FullName, Encoding.Default);
					if (lines.Length == 3 && lines[1] == Context.RunContext.UserName && lines[2] == Context.RunContext.ComputerName)
						LockOwned = true;
				}
				catch {}
			}

			if (LockOwned)
				return true;

			// When the lock is held elsewhere or could not be read, and WaitForLock is false, the
			// caller gets false at once and no dialog appears.
			if (!WaitForLock)
				return false;

			// The modal WaitLock dialog decides the outcome. Its LockSecured value after closing
			// is both logged and returned.
			WaitLock wl = new WaitLock();
			wl.ShowDialog();

			Context.RunContext.PerformanceLogEntry("Lock Granted: " + wl.LockSecured);

			return wl.LockSecured;
		}

		// Verfügbarmachen der zentralen Datei aufgeben (jeder darf darauf wieder zugreifen)
		public void ReleaseExclusiveAccessTLW(bool CommonModeOnly)
		{
			if (CommonModeOnly)
			{
				if (Context.RunContext.SplitContainerMode)
					return;
			}

			Context.RunContext.PerformanceLogEntry("Lock Release");

			// The file is deleted without comparing its content to the current user. A missing
			// file is simply skipped.
			string FullName = System.IO.Path.Combine(Context.RunContext.StoreDir, TlwLockFileName);
			if (System.IO.File.Exists(FullName))
			{
				try
				{
					System.IO.File.Delete(FullName);
				}
				catch (Exception ex)
				{
					// A failed delete only shows a message box and the method returns normally, so
					// the caller gets no signal that the lock file may remain.
					MessageBox.Show("TLW-Lock-Datei konnte nicht entfernt werden:\n" + ex.Message, "TLW-Zugang", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		// ******************************************************************************************

		// Einbringen einer Datei in den Crypto-Container
		public bool StoreFile(string fName, string aName)
		{
			// Split mode writes one archive per entry in StoreDirCC; otherwise the shared archive
			// in StoreDir is rewritten.
			if (Context.RunContext.SplitContainerMode)
				return StoreFileSplit(fName, aName);
			return StoreFileCommon(fName, aName);
		}

		// Einbringen von Daten in den Crypto-Container
		public bool StoreData(string fName, string aName)
		{
			// Here the parameter named fName carries the text itself. It reaches StoreDataSplit
			// and StoreDataCommon as sData.
			if (Context.RunContext.SplitContainerMode)
				return StoreDataSplit(fName, aName);
			return StoreDataCommon(fName, aName);
		}

		// Einbringen einer Datei in den Crypto-Container
		public bool StoreFileCommon(string fName, string aName)
		{
			// The temporary copy must carry the entry name aName, because UpdateFile names the
			// archive entry after the file. An old copy with that name is overwritten by Copy with
			// overwrite set to true.
			string tName = System.IO.Path.Combine(Environment.ExpandEnvironmentVariables("%TEMP%"), aName);
			try
			{
				Context.RunContext.PerformanceLogEntry("StoreFile: " + fName);

				System.IO.File.Copy(fName, tName, true);

				Context.RunContext.PerformanceLogEntry("StoreFile: Datei kopiert");
				// DoEvents lets the UI handle pending messages between the copy and the archive
				// update.
				Application.DoEvents();

				string cName = System.IO.Path.Combine(Context.RunContext.StoreDir, ContainerCommon);
				// The ZipFile constructor reads the archive if it exists and otherwise starts an
				// empty one. Nothing reaches disk until Save.
				using (ZipFile zip = new ZipFile(cName))
				{
					Context.RunContext.PerformanceLogEntry("StoreFile: CryptoContainer geöffnet");

					StepMsg("ZIP opened for " + fName);

					zip.Comment = "TLW";
					// Encryption and password are set before UpdateFile, so the entry added
					// afterwards is stored with AES-256 under the run's password.
					zip.Encryption = EncryptionAlgorithm.WinZipAes256;
					zip.Password = Context.RunContext.ZipPwd;

					// An empty archive directory puts the entry at the root. A later store with
					// the same aName therefore replaces the entry instead of adding a second one.
					zip.UpdateFile(tName, "");

					Context.RunContext.PerformanceLogEntry("StoreFile: Datei aktualisiert");

					StepMsg("ZIP updated for " + fName);

					zip.Save(cName);
				}

				Context.RunContext.PerformanceLogEntry("StoreFile: Speicherung abgeschlossen");

				// File.Copy keeps the source attributes, so a read-only source yields a read-only
				// temp file that Delete would reject. XOR clears the bit only after the check
				// finds it set; for example, ReadOnly|Archive becomes Archive.
				System.IO.FileAttributes attr = System.IO.File.GetAttributes(tName);
				if ((attr & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly)
					System.IO.File.SetAttributes(tName, attr ^ System.IO.FileAttributes.ReadOnly);
				System.IO.File.Delete(tName);

				Context.RunContext.PerformanceLogEntry("StoreFile: Temporäre Datei gelöscht");

				StepMsg("ZIP saved for " + fName);

				return true;
			}
			catch (Exception ex)
			{
				// A failure in the copy, the archive update or the cleanup lands here. The user
				// sees a message and the method returns false instead of throwing.
				MessageBox.Show("Fehler bei Einbringen der Datei '" + fName + "' in den Crypto-Container:\n" + ex.Message, "Datei einliefern", MessageBoxButtons.OK, MessageBoxIcon.Error);
				System.IO.File.Delete(tName);
				return false;
			}
		}

		// Einbringen von Daten in den Crypto-Container
		public bool StoreDataCommon(string sData, string aName)
		{
			// sData.Length is logged before the try block, so a null sData throws to the caller
			// rather than reaching the message box.
			Context.RunContext.PerformanceLogEntry("StoreData: " + sData.Length);

			string tName = System.IO.Path.Combine(Environment.ExpandEnvironmentVariables("%TEMP%"), aName);
			try
			{
				// The text is written with Encoding.Default, the encoding GetDataCommon and
				// GetDataSplit use to read it back.
				System.IO.File.WriteAllText(tName, sData, Encoding.Default);

				Context.RunContext.PerformanceLogEntry("StoreData: Temporäre Datei erstellt");

				string cName = System.IO.Path.Combine(Context.RunContext.StoreDir, ContainerCommon);
				using (ZipFile zip = new ZipFile(cName))
				{
					Context.RunContext.PerformanceLogEntry("StoreData: CryptoContainer geöffnet");

					zip.Comment = "TLW";
					zip.Encryption = EncryptionAlgorithm.WinZipAes256;
					zip.Password = Context.RunContext.ZipPwd;

					zip.UpdateFile(tName, "");

					Context.RunContext.PerformanceLogEntry("StoreData: Datei aktualisiert");

					zip.Save(cName);
				}

				Context.RunContext.PerformanceLogEntry("StoreData: Speicherung abgeschlossen");

				System.IO.FileAttributes attr = System.IO.File.GetAttributes(tName);
				if ((attr & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly)
					System.IO.File.SetAttributes(tName, attr ^ System.IO.FileAttributes.ReadOnly);
				System.IO.File.Delete(tName);

				Context.RunContext.PerformanceLogEntry("StoreData: Temporäre Datei gelöscht");

				return true;
			}
			catch (Exception ex)
			{
				MessageBox.Show("Fehler bei Einbringen von Daten in den Crypto-Container:\n" + ex.Message, "Daten einliefern", MessageBoxButtons.OK, MessageBoxIcon.Error);
				System.IO.File.Delete(tName);
				return false;
			}
		}

		// Einbringen einer Datei in den SPLIT-Crypto-Container
		public bool StoreFileSplit(string fName, string aName)
		{
			string tName = System.IO.Path.Combine(Environment.ExpandEnvironmentVariables("%TEMP%"), aName);
			try
			{
				Context.RunContext.PerformanceLogEntry("StoreFile: " + fName);

				System.IO.File.Copy(fName, tName, true);

				Context.RunContext.PerformanceLogEntry("StoreFile: Datei kopiert");
				Application.DoEvents();

				// Each entry gets its own archive in StoreDirCC, named after aName without its
				// last extension. For example, aName "A.x" goes into archive file "A", which is
				// created on first store.
				string cName = System.IO.Path.Combine(Context.RunContext.StoreDirCC, System.IO.Path.GetFileNameWithoutExtension(aName));
				using (ZipFile zip = new ZipFile(cName))
				{
					Context.RunContext.PerformanceLogEntry("StoreFile: CryptoContainer geöffnet");

					StepMsg("ZIP opened for " + fName);

					zip.Comment = "TLW";
					zip.Encryption = EncryptionAlgorithm.WinZipAes256;
					zip.Password = Context.RunContext.ZipPwd;

					zip.UpdateFile(tName, "");

					Context.RunContext.PerformanceLogEntry("StoreFile: Datei aktualisiert");

					StepMsg("ZIP updated for " + fName);

					zip.Save(cName);
				}

				Context.RunContext.PerformanceLogEntry("StoreFile: Speicherung abgeschlossen");

				System.IO.FileAttributes attr = System.IO.File.GetAttributes(tName);
				if ((attr & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly)
					System.IO.File.SetAttributes(tName, attr ^ System.IO.FileAttributes.ReadOnly);
				System.IO.File.Delete(tName);

				Context.RunContext.PerformanceLogEntry("StoreFile: Temporäre Datei gelöscht");

				StepMsg("ZIP saved for " + fName);

				return true;
			}
			catch (Exception ex)
			{
				MessageBox.Show("Fehler bei Einbringen der Datei '" + fName + "' in den Crypto-Container:\n" + ex.Message, "Datei einliefern", MessageBoxButtons.OK, MessageBoxIcon.Error);
				System.IO.File.Delete(tName);
				return false;
			}
		}

		// Einbringen von Daten in den SPLIT-Crypto-Container
		public bool StoreDataSplit(string sData, string aName)
		{
			Context.RunContext.PerformanceLogEntry("StoreData: " + sData.Length);

			string tName = System.IO.Path.Combine(Environment.ExpandEnvironmentVariables("%TEMP%"), aName);
			try
			{
				System.IO.File.WriteAllText(tName, sData, Encoding.Default);

				Context.RunContext.PerformanceLogEntry("StoreData: Temporäre Datei erstellt");

				// Same naming rule as StoreFileSplit. Entries whose names differ only in the last
				// extension, such as "A.x" and "A.y", share archive "A".
				string cName = System.IO.Path.Combine(Context.RunContext.StoreDirCC, System.IO.Path.GetFileNameWithoutExtension(aName));
				using (ZipFile zip = new ZipFile(cName))
				{
					Context.RunContext.PerformanceLogEntry("StoreData: CryptoContainer geöffnet");

					zip.Comment = "TLW";
					zip.Encryption = EncryptionAlgorithm.WinZipAes256;
					zip.Password = Context.RunContext.ZipPwd;

					zip.UpdateFile(tName, "");

					Context.RunContext.PerformanceLogEntry("StoreData: Datei aktualisiert");

					zip.Save(cName);
				}

				Context.RunContext.PerformanceLogEntry("StoreData: Speicherung abgeschlossen");

				System.IO.FileAttributes attr = System.IO.File.GetAttributes(tName);
				if ((attr & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly)
					System.IO.File.SetAttributes(tName, attr ^ System.IO.FileAttributes.ReadOnly);
				System.IO.File.Delete(tName);

				Context.RunContext.PerformanceLogEntry("StoreData: Temporäre Datei gelöscht");

				return true;
			}
			catch (Exception ex)
			{
				MessageBox.Show("Fehler bei Einbringen von Daten in den Crypto-Container:\n" + ex.Message, "Daten einliefern", MessageBoxButtons.OK, MessageBoxIcon.Error);
				System.IO.File.Delete(tName);
				return false;
			}
		}

		// ******************************************************************************************

		// Extrahieren einer Datei aus dem Crypto-Container
		public void GetFile(string fName, string aName)
		{
			// Unlike the store methods, the read paths catch nothing. A missing archive or a
			// failed extraction reaches the caller as an exception.
			if (Context.RunContext.SplitContainerMode)
				GetFileSplit(fName, aName);
			else
				GetFileCommon(fName, aName);
		}
		// Extrahieren von Daten aus dem Crypto-Container
		public string GetData(string aName)
		{
			if (Context.RunContext.SplitContainerMode)
				return GetDataSplit(aName);
			return GetDataCommon(aName);
		}

		// Extrahieren einer Datei aus dem Crypto-Container
		public void GetFileCommon(string fName, string aName)
		{
			Context.RunContext.PerformanceLogEntry("GetFile: " + fName);

			string cName = System.IO.Path.Combine(Context.RunContext.StoreDir, ContainerCommon);
			// ZipFile.Read needs an existing archive. Entries are matched by exact name, so when
			// none matches nothing is extracted and fName keeps its previous content.
			using (ZipFile zip = Ionic.Zip.ZipFile.Read(cName))
			{
				Context.RunContext.PerformanceLogEntry("GetFile: CryptoContainer geöffnet");

				foreach (ZipEntry e in zip.Entries)
				{
					if (e.FileName == aName)
					{
						// The entry is extracted next to fName under its own name and then copied
						// onto fName. The old copy is deleted first, because ExtractWithPassword
						// without an action argument refuses to overwrite an existing file.
						string workDir = System.IO.Path.GetDirectoryName(fName);
						string tName = System.IO.Path.Combine(workDir, aName);
						System.IO.File.Delete(tName);

						e.ExtractWithPassword(workDir, Context.RunContext.ZipPwd);

						Context.RunContext.PerformanceLogEntry("GetFile: Datei extrahiert");

						if (System.IO.File.Exists(tName))
						{
							System.IO.File.Copy(tName, fName, true);
							System.IO.File.Delete(tName);

							Context.RunContext.PerformanceLogEntry("GetFile: Datei kopiert");
						}
					}
				}
			}

			Context.RunContext.PerformanceLogEntry("GetFile: Operation abgeschlossen");
		}
		// Extrahieren von Daten aus dem Crypto-Container
		public string GetDataCommon(string aName)
		{
			// Starting with an empty string makes an absent entry return "" rather than null.
			string sData = "";
			string cName = System.IO.Path.Combine(Context.RunContext.StoreDir, ContainerCommon);
			using (ZipFile zip = Ionic.Zip.ZipFile.Read(cName))
			{
				foreach (ZipEntry e in zip.Entries)
				{
					if (e.FileName == aName)
					{
						// Extraction goes to the system temp directory. The extracted copy is read
						// and then deleted, so only the returned string remains.
						string workDir = System.IO.Path.GetTempPath();
						string tName = System.IO.Path.Combine(workDir, aName);
						System.IO.File.Delete(tName);

						e.ExtractWithPassword(workDir, Context.RunContext.ZipPwd);

						if (System.IO.File.Exists(tName))
						{
							sData = System.IO.File.ReadAllText(tName, Encoding.Default);
							System.IO.File.Delete(tName);
						}
					}
				}
			}
			return sData;
		}

		// Extrahieren einer Datei aus dem SPLIT-Crypto-Container
		public void GetFileSplit(string fName, string aName)
		{
			Context.RunContext.PerformanceLogEntry("GetFile: " + fName);

			// The per-file archive is found by the same naming rule as StoreFileSplit. The rest of
			// the steps match GetFileCommon.
			string cName = System.IO.Path.Combine(Context.RunContext.StoreDirCC, System.IO.Path.GetFileNameWithoutExtension(aName));
			using (ZipFile zip = Ionic.Zip.ZipFile.Read(cName))
			{
				Context.RunContext.PerformanceLogEntry("GetFile: CryptoContainer geöffnet");

				foreach (ZipEntry e in zip.Entries)
				{
					if (e.FileName == aName)
					{
						string workDir = System.IO.Path.GetDirectoryName(fName);
						string tName = System.IO.Path.Combine(workDir, aName);
						System.IO.File.Delete(tName);

						e.ExtractWithPassword(workDir, Context.RunContext.ZipPwd);

						Context.RunContext.PerformanceLogEntry("GetFile: Datei extrahiert");

						if (System.IO.File.Exists(tName))
						{
							System.IO.File.Copy(tName, fName, true);
							System.IO.File.Delete(tName);

							Context.RunContext.PerformanceLogEntry("GetFile: Datei kopiert");
						}
					}
				}
			}

			Context.RunContext.PerformanceLogEntry("GetFile: Operation abgeschlossen");
		}

		// Extrahieren von Daten aus dem SPLIT-Crypto-Container
		public string GetDataSplit(string aName)
		{
			string sData = "";

			string cName = System.IO.Path.Combine(Context.RunContext.StoreDirCC, System.IO.Path.GetFileNameWithoutExtension(aName));
			// The try/finally disposes the archive just as the using blocks do in the other read
			// methods, including when extraction throws.
			ZipFile zip = null;
			try
			{
				zip = Ionic.Zip.ZipFile.Read(cName);
				foreach (ZipEntry e in zip.Entries)
				{
					if (e.FileName == aName)
					{
						string workDir = System.IO.Path.GetTempPath();
						string tName = System.IO.Path.Combine(workDir, aName);
						System.IO.File.Delete(tName);

						e.ExtractWithPassword(workDir, Context.RunContext.ZipPwd);

						if (System.IO.File.Exists(tName))
						{
							sData = System.IO.File.ReadAllText(tName, Encoding.Default);
							System.IO.File.Delete(tName);
						}
					}
				}
			}
			finally
			{
				if (zip != null)
					zip.Dispose();
			}
			return sData;
		}

		// ******************************************************************************************

		// Entfernen einer Datei aus dem Crypto-Container
		public bool RemoveFile(int tfiNr)
		{
			// There are two overloads. One takes an index into Context.RunContext.tfiList and uses
			// that entry's FileCode; the other takes a FileCode directly.
			if (Context.RunContext.SplitContainerMode)
				return RemoveFileSplit(tfiNr);
			return RemoveFileCommon(tfiNr);
		}
		public bool RemoveFile(string aFileCode)
		{
			if (Context.RunContext.SplitContainerMode)
				return RemoveFileSplit(aFileCode);
			return RemoveFileCommon(aFileCode);
		}

		// Entfernen einer Datei aus dem Crypto-Container
		public bool RemoveFileCommon(int tfiNr)
		{
			try
			{
				Context.RunContext.PerformanceLogEntry("RemoveFile");

				string cName = System.IO.Path.Combine(Context.RunContext.StoreDir, ContainerCommon);
				using (ZipFile zip = new ZipFile(cName))
				{
					Context.RunContext.PerformanceLogEntry("RemoveFile: CryptoContainer geöffnet");

					// Save runs only after both RemoveEntry calls succeed, so if either throws,
					// the archive file on disk stays unchanged.
					zip.RemoveEntry(Context.RunContext.tfiList[tfiNr].FileCode + DEF.DATEXT);
					zip.RemoveEntry(Context.RunContext.tfiList[tfiNr].FileCode + DEF.INFOEXT);

					Context.RunContext.PerformanceLogEntry("RemoveFile: Einträge entfernt");

					zip.Save(cName);
				}

				Context.RunContext.PerformanceLogEntry("RemoveFile: Operation abgeschlossen");
				return true;
			}
			catch (Exception ex)
			{
				// The message shows tfiList[tfiNr].FileName, while the removal used FileCode.
				MessageBox.Show("Fehler bei Entfernen der Datei '" + Context.RunContext.tfiList[tfiNr].FileName + "' aus dem Crypto-Container:\n" + ex.Message, "Datei entfernen", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}
		/// <summary>
		/// Works like the index overload, but the caller passes the code directly. For example,
		/// code K removes the entries K + DEF.DATEXT and K + DEF.INFOEXT.
		/// </summary>
		public bool RemoveFileCommon(string aFileCode)
		{
			try
			{
				Context.RunContext.PerformanceLogEntry("RemoveFile");

				string cName = System.IO.Path.Combine(Context.RunContext.StoreDir, ContainerCommon);
				using (ZipFile zip = new ZipFile(cName))
				{
					Context.RunContext.PerformanceLogEntry("RemoveFile: CryptoContainer geöffnet");

					zip.RemoveEntry(aFileCode + DEF.DATEXT);
					zip.RemoveEntry(aFileCode + DEF.INFOEXT);

					Context.RunContext.PerformanceLogEntry("RemoveFile: Einträge entfernt");

					zip.Save(cName);
				}

				Context.RunContext.PerformanceLogEntry("RemoveFile: Operation abgeschlossen");
				return true;
			}
			catch (Exception ex)
			{
				MessageBox.Show("Fehler bei Entfernen der Datei '" + aFileCode + "' aus dem Crypto-Container:\n" + ex.Message, "Datei entfernen", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}

		// Entfernen einer Datei aus dem SPLIT-Crypto-Container
		public bool RemoveFileSplit(int tfiNr)
		{
			try
			{
				Context.RunContext.PerformanceLogEntry("RemoveFile");

				// In split mode the whole archive file named FileCode is deleted, taking every
				// entry stored in it. File.Delete does not throw for a file that is already gone,
				// so that case also returns true.
				string cName = System.IO.Path.Combine(Context.RunContext.StoreDirCC, Context.RunContext.tfiList[tfiNr].FileCode);
				System.IO.File.Delete(cName);

				Context.RunContext.PerformanceLogEntry("RemoveFile: SplitCryptoContainer gelöscht");
				return true;
			}
			catch (Exception ex)
			{
				MessageBox.Show("Fehler bei Entfernen der Datei '" + Context.RunContext.tfiList[tfiNr].FileName + "' aus dem Crypto-Container:\n" + ex.Message, "Datei entfernen", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}
		/// <summary>
		/// String overload of the split removal. Its message shows the code itself, because no
		/// tfiList entry is involved.
		/// </summary>
		public bool RemoveFileSplit(string aFileCode)
		{
			try
			{
				Context.RunContext.PerformanceLogEntry("RemoveFile");

				string cName = System.IO.Path.Combine(Context.RunContext.StoreDirCC, aFileCode);
				System.IO.File.Delete(cName);

				Context.RunContext.PerformanceLogEntry("RemoveFile: SplitCryptoContainer gelöscht");
				return true;
			}
			catch (Exception ex)
			{
				MessageBox.Show("Fehler bei Entfernen der Datei '" + aFileCode + "' aus dem Crypto-Container:\n" + ex.Message, "Datei entfernen", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}

		// ******************************************************************************************
		// ******************************************************************************************

		// Einbringen eines BulletinBoard-Verzeichnisses in den Crypto-Container
		public bool StoreBBDir(BulletinBoardDir bbDir)
		{
			// The temp file is named by the directory's ID, and UpdateFile stores it in the
			// archive folder DEF.BBDIRINFO. Saving the same ID again therefore replaces the
			// earlier record, and ReadBBDirRawData reads that folder.
			string tName = System.IO.Path.Combine(Environment.ExpandEnvironmentVariables("%TEMP%"), bbDir.ID.ToString());
			try
			{
				string sData = bbDir.GetSaveData();

				System.IO.File.WriteAllText(tName, sData, Encoding.Default);

				string cName = System.IO.Path.Combine(Context.RunContext.StoreDir, ContainerBB);
				using (ZipFile zip = new ZipFile(cName))
				{
					// No archive comment is set here, unlike in the common archive. Encryption
					// again comes before UpdateFile so the entry is encrypted.
					zip.Encryption = EncryptionAlgorithm.WinZipAes256;
					zip.Password = Context.RunContext.ZipPwd;

					zip.UpdateFile(tName, DEF.BBDIRINFO);	// BB-Directory-Info

					zip.Save(cName);
				}

				System.IO.File.Delete(tName);
				return true;
			}
			catch (Exception ex)
			{
				MessageBox.Show("Fehler beim Speichern des Ordners '" + bbDir.Name + "':\n" + ex.Message, "Ordner speichern", MessageBoxButtons.OK, MessageBoxIcon.Error);
				System.IO.File.Delete(tName);
				return false;
			}
		}

		// Einbringen einer BulletinBoard-Datei in den Crypto-Container
		public bool StoreBBFile(BulletinBoardFile bbFile)
		{
			// A missing source file returns false before any archive work and without a message.
			if (!System.IO.File.Exists(bbFile.SourcePath))
				return false;

			// Two temporary files share the ID: ID + DEF.INFOEXT for the record and ID +
			// DEF.DATEXT for the content. They go into the archive folders DEF.BBFILEINFO and
			// DEF.BBFILECONTENT, which ReadBBFileRawData and GetBBFile read.
			string tInfo = System.IO.Path.Combine(Environment.ExpandEnvironmentVariables("%TEMP%"), bbFile.ID.ToString() + DEF.INFOEXT);
			ZipFile zip = null;
			try
			{
				string sData = bbFile.GetSaveData();

				System.IO.File.WriteAllText(tInfo, sData, Encoding.Default);

				string cName = System.IO.Path.Combine(Context.RunContext.StoreDir, ContainerBB);
				// The archive is disposed by hand instead of in a using block, so the catch can
				// also dispose it when a step fails midway.
				zip = new ZipFile(cName);
				zip.Encryption = EncryptionAlgorithm.WinZipAes256;
				zip.Password = Context.RunContext.ZipPwd;

				zip.UpdateFile(tInfo, DEF.BBFILEINFO);	// BB-File-Info

				string tFile = System.IO.Path.Combine(Environment.ExpandEnvironmentVariables("%TEMP%"), bbFile.ID.ToString() + DEF.DATEXT);
				System.IO.File.Copy(bbFile.SourcePath, tFile, true);

				zip.UpdateFile(tFile, DEF.BBFILECONTENT);	// BB-File-Content

				zip.Save(cName);
				zip.Dispose();

				// The temporary files are deleted only after Save and Dispose, because DotNetZip
				// reads added files' contents during Save.
				System.IO.File.Delete(tInfo);

				// The content copy keeps the source's attributes, so a read-only bit is cleared
				// before Delete.
				System.IO.FileAttributes attr = System.IO.File.GetAttributes(tFile);
				if ((attr & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly)
					System.IO.File.SetAttributes(tFile, attr ^ System.IO.FileAttributes.ReadOnly);
				System.IO.File.Delete(tFile);

				return true;
			}
			catch (Exception ex)
			{
				if (zip != null)
					zip.Dispose();
				MessageBox.Show("Fehler beim Speichern der Datei '" + bbFile.Name + "':\n" + ex.Message, "Datei speichern", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}

		// Extrahieren einer Datei aus dem Crypto-Container
		public bool GetBBFile(string fName, string aName)
		{
			string cName = System.IO.Path.Combine(Context.RunContext.StoreDir, ContainerBB);
			using (ZipFile zip = Ionic.Zip.ZipFile.Read(cName))
			{
				foreach (ZipEntry e in zip.Entries)
				{
					// aName is the entry name inside DEF.BBFILECONTENT, such as ID + DEF.DATEXT as
					// StoreBBFile stores it. Archive paths use '/', so the folder prefix is joined
					// with '/'.
					if (e.FileName == DEF.BBFILECONTENT + "/" + aName)
					{
						string workDir = System.Environment.ExpandEnvironmentVariables("%TEMP%");
						// Extraction recreates the archive folder under TEMP, so the expected path
						// is that folder plus aName, joined with a backslash.
						string tName = System.IO.Path.Combine(workDir, DEF.BBFILECONTENT + "\\" + aName);

						// Delete is tried only when the folder exists, since File.Delete throws
						// for a missing directory. OverwriteSilently then covers any file still in
						// place.
						if (System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(tName)))
							System.IO.File.Delete(tName);

						e.ExtractWithPassword(workDir, ExtractExistingFileAction.OverwriteSilently, Context.RunContext.ZipPwd);

						if (System.IO.File.Exists(tName))
						{
							System.IO.File.Copy(tName, fName, true);
							System.IO.File.Delete(tName);
						}
					}
				}
			}

			// The result reports whether fName exists after the loop, not whether an entry
			// matched.
			return System.IO.File.Exists(fName);
		}

		// ******************************************************************************************
		// ******************************************************************************************

		// Lesen der RawData aus dem Stammverzeichnis
		public string[] ReadBBDirRawData()
		{
			string cName = System.IO.Path.Combine(Context.RunContext.StoreDir, ContainerBB);
			// ZipFile.Read needs an existing archive. The first pass counts the records in folder
			// DEF.BBDIRINFO to size the array, and the second fills it in archive order.
			ZipFile zip = Ionic.Zip.ZipFile.Read(cName);

			int cntBBD = 0;
			foreach (ZipEntry e in zip.Entries)
				if (System.IO.Path.GetDirectoryName(e.FileName) == DEF.BBDIRINFO)
					cntBBD++;

			string[] bData = new string[cntBBD];
			cntBBD = 0;
			foreach (ZipEntry e in zip.Entries)
			{
				if (System.IO.Path.GetDirectoryName(e.FileName) == DEF.BBDIRINFO)
				{
					string workDir = System.IO.Path.GetTempPath();
					// Entry names use '/', so the combined path is changed to backslashes to match
					// where extraction writes the file.
					string tName = System.IO.Path.Combine(workDir, e.FileName).Replace("/", "\\");
					// A leftover file from an earlier read is deleted first, because this
					// extraction does not overwrite.
					if (System.IO.File.Exists(tName))
						System.IO.File.Delete(tName);

					e.ExtractWithPassword(workDir, Context.RunContext.ZipPwd);

					if (System.IO.File.Exists(tName))
					{
						// cntBBD is reused as the fill index and advances only when an extracted
						// file was found and read.
						bData[cntBBD++] = System.IO.File.ReadAllText(tName, Encoding.Default);
						System.IO.File.Delete(tName);
					}
				}
			}
			zip.Dispose();

			return bData;
		}

		// Lesen der RawData aus einem Verzeichnis
		public string[] ReadBBFileRawData()
		{
			string cName = System.IO.Path.Combine(Context.RunContext.StoreDir, ContainerBB);
			ZipFile zip = Ionic.Zip.ZipFile.Read(cName);

			int cntBBF = 0;
			foreach (ZipEntry e in zip.Entries)
				if (System.IO.Path.GetDirectoryName(e.FileName) == DEF.BBFILEINFO)
					cntBBF++;

			// The array is sized by the first pass, which counts entries in folder DEF.BBFILEINFO.
			// The second pass fills it in archive order.
			string[] bData = new string[cntBBF];
			cntBBF = 0;
			foreach (ZipEntry e in zip.Entries)
			{
				if (System.IO.Path.GetDirectoryName(e.FileName) == DEF.BBFILEINFO)
				{
					string workDir = System.IO.Path.GetTempPath();
					// The path is converted to backslashes so the existence check matches where
					// the extracted file lands.
					string tName = System.IO.Path.Combine(workDir, e.FileName.Replace('/', '\\'));
					// An earlier copy, e.g. left by an interrupted run, is overwritten.
					e.ExtractWithPassword(workDir, ExtractExistingFileAction.OverwriteSilently, Context.RunContext.ZipPwd);

					if (System.IO.File.Exists(tName))
					{
						bData[cntBBF++] = System.IO.File.ReadAllText(tName, Encoding.Default);

						// The read-only bit is cleared if set, so Delete does not reject the
						// extracted file.
						System.IO.FileAttributes attr = System.IO.File.GetAttributes(tName);
						if ((attr & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly)
							System.IO.File.SetAttributes(tName, attr ^ System.IO.FileAttributes.ReadOnly);
						System.IO.File.Delete(tName);
					}
				}
			}
			zip.Dispose();

			return bData;
		}
	}
}
