// The user-database commands written while UserDBSocket.BatchMode is on, one JSON line each.
using System.Collections.Generic;

namespace Ixdalin.MAP.Communication
{
    public static class RPCLogger
    {
        public static readonly List<string> Events = new List<string>();

        public static void Clear()
        {
            Events.Clear();
        }
    }
}
