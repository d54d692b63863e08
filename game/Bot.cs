/*
 * Appends plain-text game events and error reports to two files under Settings.BOT_LOG_DIR,
 * stamping each entry with the local time. The event helpers each write one line to the stat log.
 * AddError trims the history and writes a separated block with the stack and history to the error
 * log.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

using UnityEngine;
using Debug = UnityEngine.Debug;
using CodeStage.AntiCheat.ObscuredTypes;

using System.IO;

namespace game
{
    public static class Bot
    {
        static string log_filename = "stat.log";
        static string err_filename = "error.log";

        public static void StartTutorial(uint player_id)
        {
            _writeLog("start tut id: " + player_id);
        }

        public static void EndTutorial(uint player_id)
        {
            _writeLog("end tut id: " + player_id);
        }

        public static void FinishGame(uint player_id)
        {
            _writeLog("finish game id: " + player_id);
        }

        public static void StartLocation(uint player_id, string name)
        {
            _writeLog("start location " + name + " id: " + player_id);
        }

        public static void AddError(string history, string stack)
        {
            // Keeps only the last 1000 characters of history: a 1500-character history skips the
            // first 500.
            long skip = (history.Length <= 1000) ? 0 : history.Length - 1000;
            history = history.Substring((int)skip);

            _writeError(history, stack);
        }

        private static void _writeLog(string log)
        {
            string logdata = log + "\n";

            _log(log_filename, logdata);
        }

        private static void _writeError(string history, string stack)
        {
            // The block starts with a separator line and does not end with a newline; _log puts
            // the timestamp in front of the separator.
            string logdata = "====================\n";

            logdata += "Stack: " + stack + "\n";
            logdata += "History: " + history;

            _log(err_filename, logdata);
        }

        private static void _log(string filename, string text)
        {
            var fn = Settings.BOT_LOG_DIR + "/" + filename;
            // The stamp is a two-digit year, month and day followed by the time and a trailing
            // space.
            text = System.DateTime.Now.ToString("yy-MM-dd, HH:mm:ss ") + text;
            // The directory is created on demand. File errors are reported through Log.Error and
            // swallowed, so they don't reach callers.
            try
            {
                if (!Directory.Exists(Path.GetDirectoryName(fn)))
                    Directory.CreateDirectory(Path.GetDirectoryName(fn));

                File.AppendAllText(fn, text);
            }
            catch (Exception e)
            {
                Log.Error(e.Message);
            }
        }
    }
}
