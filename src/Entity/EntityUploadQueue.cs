/*
 * Holds one queue row as four public, writable string fields; even the index and the check value
 * are kept as text.
 */
using System;

namespace dordeRa.Entity
{
    class EntityUploadQueue
    {
        public string Index;
        public string Id;
        public string Xml;
        public string Check;
        public EntityUploadQueue(string index, string id, string xml, string check)
        {
            Index = index;
            Id = id;
            Xml = xml;
            Check = check;
        }
    }
}
