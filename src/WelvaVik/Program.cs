/*
 * Start runs the initialisation in a fixed order and returns false once CheckCryptoContainer has
 * set ExitApp, so no window opens and the later reads are skipped; otherwise Main creates the
 * FileIn main window, stores it in RunContext and runs the message loop.
 */
using System;
using System.Windows.Forms;
using static PRILARIX.WelvaVik.Context;

namespace PRILARIX.WelvaVik
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            if (!Start(args)) return;

            Application.EnableVisualStyles();
            RunContext.MainWindow = new FileIn();
            Application.Run(RunContext.MainWindow);
        }

        // Programmstart bis vor das Hauptfenster: Befehlszeile, TLW.ini, Crypto-Container, Metadaten, Einstellungen, Empfängerlisten
        public static bool Start(string[] args)
        {
            RunContext.ParseCommandLine(args);              // /USER vor ReadINI (Benutzerverzeichnis)
            bool startWin = RunContext.ShowWinAtStartup;    // /STARTWIN, ReadSettings überschreibt ShowWinAtStartup
            RunContext.ReadINI();
            RunContext.InitTestMode();
            RunContext.CheckCryptoContainer();
            if (RunContext.ExitApp != 0) return false;

            RunContext.ReadCfgData();
            RunContext.ReadSettings();
            // The OR keeps a command-line /STARTWIN in effect even when the saved settings turn
            // the window off.
            RunContext.ShowWinAtStartup |= startWin;

            RunContext.ReadRecentList();
            RunContext.ReadFavList();
            RunContext.ReadUsrList();
            RunContext.ReadGrpList();
            RunContext.UpdateUPMData();
            return true;
        }
    }
}
