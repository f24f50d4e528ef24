/*
 * Carries one queue record as its id, its type, its XML text and a flag for whether that XML was
 * judged correct. setXml replaces the XML in place, but the flag can only be cleared: once
 * setFalseCorrectXml runs, no member sets it back to true.
 */
using System;

namespace dordeRa.Entity
{
    class EntityFront
    {
        private string Id;
        private string Type;
        private string Xml;
        private bool CorrectXml;

        public EntityFront(string id, string type, string xml, bool correctXml)
        {
            Id = id;
            Type = type;
            Xml = xml;
            CorrectXml = correctXml;
        }

        public string getId()
        {
            return Id;
        }
        public string getType()
        {
            return Type;
        }
        public string getXml()
        {
            return Xml;
        }
        public void setXml(string xml)
        {
            Xml = xml;
        }
        public bool getCorrectXml()
        {
            return CorrectXml;

        }
        public void setFalseCorrectXml()
        {
            CorrectXml = false;

        }
    }
}
