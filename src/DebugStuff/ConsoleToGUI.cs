/*
 * While enabled, collects log messages newest-first into a static string and, only in the editor,
 * shows that string in an editable text area.
 */
using UnityEngine;

namespace DebugStuff
{

    public class ConsoleToGUI : MonoBehaviour
    {
        static string myLog = string.Empty;
        private string output;
        private string stack;

        void OnEnable()
        {

            Application.logMessageReceived += Log;
        }
        void OnDisable()
        {

            Application.logMessageReceived -= Log;
        }

        public void Log(string logString, string stackTrace, LogType type)
        {

            output = logString;
            stack = stackTrace;
            myLog = output + "\n" + myLog;
            // Once the log passes 5000 characters it is cut to its first 4000, which are the
            // newest, so the oldest text is dropped.
            if (myLog.Length > 5000)
            {
                myLog = myLog.Substring(0, 4000);
            }
        }

        void OnGUI()
        {


            if (Application.isEditor)
            {
                myLog = GUI.TextArea(new Rect(10, 100, (Screen.width - 10) / 2, Screen.height - 10), myLog);
            }
        }

    }
}
