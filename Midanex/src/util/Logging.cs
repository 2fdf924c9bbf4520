/*
 * Writes each message to standard output, prefixed by the local time to the millisecond.
 */
using System;

namespace Midanex.util
{
    public static class Logging
    {
        public static void Log(string msg)
        {
            Console.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + msg);
        }
    }
}
