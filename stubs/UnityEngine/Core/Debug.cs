// Stand-in of the Unity engine's Debug: messages go to standard output.
using System;

namespace UnityEngine
{
    public static class Debug
    {

        public static void Log(object message) { Console.Out.WriteLine(message); }
        public static void LogError(object message) { Console.Out.WriteLine("Error: " + message); }

        public static void LogException(Exception e)
        {
            Console.Out.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message);
            Console.Out.WriteLine(e.StackTrace);
        }

    }
}
