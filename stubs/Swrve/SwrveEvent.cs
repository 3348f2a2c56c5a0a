// Replacement for an event the Swrve SDK queues: its type, name and payload.
using System.Collections.Generic;

namespace Swrve
{
    public class SwrveEvent
    {
        public string type;
        public string name;
        public Dictionary<string, string> payload;

        public SwrveEvent(string type, string name, Dictionary<string, string> payload)
        {
            this.type = type;
            this.name = name;
            this.payload = payload;
        }
    }
}
