using System;

namespace Shark
{
    /// <summary>
    /// Log sink of the code shared with the server side; GameManager points it at its client log.
    /// </summary>
    public static class LogForCommonProj
    {
        private static Action<string> s_Output;

        public static void SetOutput(Action<string> output)
        {
            s_Output = output;
        }

        public static void Log(string msg)
        {
            if (s_Output != null)
            {
                s_Output(msg);
            }
            else
            {
                UnityEngine.Debug.Log(msg);
            }
        }
    }
}
