/*
 * Writes indented log lines to a text writer, flushing after each one, and does nothing while no
 * writer is set. Named timers record a start time, and LogTimerElapsed prints the time since then.
 * With AutoIndentTimers on, StartTimer and StopTimer raise and lower the indent, so they must be
 * paired to keep nested output aligned.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;

namespace talreRen
{
    public class PerfLog 
    {
        /// <summary>
        /// Spaces per indent level: level 2 gives 6 spaces.
        /// </summary>
        private const int INDENT_SIZE = 3;

        private string _strLogFileSpec;
        private TextWriter _ioText;
        private int _intIndent;

        public bool AutoIndentTimers = true;

        private Dictionary<string, DateTime> _colTimers = new Dictionary<string, DateTime>();
        public PerfLog()
        {
        }

        /// <summary>
        /// Starting a name that is already running resets its start time. The start message is
        /// printed before the indent, so it sits at the outer level.
        /// </summary>
        public void StartTimer(string Name)
        {
            Print(string.Format("\nStart {0} Timer", Name));
            if (_colTimers.ContainsKey(Name))
            {
                 _colTimers[Name] = DateTime.Now; 
            }
            else 
            {
                _colTimers.Add(Name, DateTime.Now); 
            }

            if (AutoIndentTimers) { Indent(); } 
        }

        /// <summary>
        /// The outdent happens even for an unknown name. Stopping prints nothing and only forgets
        /// the start time.
        /// </summary>
        public void StopTimer(string Name)
        {
            if (AutoIndentTimers) { Outdent(); }
            if (_colTimers.ContainsKey(Name)) 
            { 
                _colTimers.Remove(Name); 
            }
        }

        /// <summary>
        /// Names that were never started or are already stopped log nothing. Elapsed time is the
        /// DateTime.Now difference.
        /// </summary>
        public void LogTimerElapsed(string Name)
        {
            if (_colTimers.ContainsKey(Name))
            {
                TimeSpan tsElapsed = System.DateTime.Now - _colTimers[Name];
                Print(string.Format("{0} elapsed on {1}", tsElapsed.ToString(), Name));
            }
        }

        /// <summary>
        /// The message is formatted with Params, and the timer name does not appear in the output.
        /// </summary>
        public void LogTimerElapsed(string Name, string Message, params object [] Params)
        {
            if (_colTimers.ContainsKey(Name))
            {
                TimeSpan tsElapsed = System.DateTime.Now - _colTimers[Name];
                Print(string.Format("{0} elapsed: {1}", tsElapsed.ToString(), string.Format( Message, Params) ));
            }
        }

        public void Print(string Message)
        {
            if (_ioText == null) { return; }
            _ioText.WriteLine("{0}{1}",  "".PadLeft( _intIndent * INDENT_SIZE ),  Message);
            _ioText.Flush();
        }

        public void Print(string Message, params object [] Params )
        {
            if (_ioText == null) { return; }
            _ioText.WriteLine("{0}{1}","".PadLeft(_intIndent * INDENT_SIZE), string.Format(Message,Params));
            _ioText.Flush();
        }

        public void Indent()
        {
            _intIndent += 1;
        }

        public void Outdent() {
            _intIndent -= 1;
        }
    }
}
