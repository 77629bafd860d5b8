using System;

namespace Shark
{
    // Log sink of the code shared with the server side; GameManager points it at its client log.
    public static class LogForCommonProj
    {
        private static Action<string> s_Output;

        public static void SetOutput(Action<string> output)
        {
            s_Output = output;
        }
    }
}
