/*
 * Reads a skin's descriptive fields from an XML file once, in the constructor, and exposes them
 * through read-only properties. ToString returns the name, so a list of descriptions shows skin
 * names.
 */
using System;
using System.IO;
using System.Xml;

namespace Melteto.GUISS
{
    public class SkinDescription
    {
        string name;
        string author;
        string description;
        System.Version version;
        string changelog;
        string resourcelibrary;
        string application;

        public SkinDescription(string filePath)
        {
            // FileShare.None keeps other readers and writers off the file until the finally block
            // closes it.
            FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read,
                            FileShare.None);
            StreamReader sr = new StreamReader(fs);

            try
            {
                XmlDocument x = new XmlDocument();
                // With no resolver, the loader does not fetch external resources such as
                // referenced DTDs or entities.
                x.XmlResolver = null;
                x.Load(sr);

                // Each element is looked up as a direct child of the root. If one is missing,
                // SelectSingleNode returns null and the InnerText access throws, so all seven
                // elements are required.
                name = x.DocumentElement.SelectSingleNode("Name").InnerText;
                author = x.DocumentElement.SelectSingleNode("Author").InnerText;
                description = x.DocumentElement.SelectSingleNode("Description").InnerText;
                // Version's string constructor needs two to four numeric parts, for example
                // "1.2.0"; a single number or non-numeric text throws.
                version = new Version(x.DocumentElement.SelectSingleNode("Version").InnerText);
                changelog = x.DocumentElement.SelectSingleNode("ChangeLog").InnerText;
                resourcelibrary = x.DocumentElement.SelectSingleNode("ResourceLibrary").InnerText;
                application = x.DocumentElement.SelectSingleNode("Application").InnerText;
            }
            finally
            {
                // The streams are closed on success and when an exception above leaves the
                // constructor, so the file is free again.
                sr.Close();
                fs.Close();
            }
        }

        public string Name
        {
            get
            {
                return this.name;
            }
        }

        public string Author
        {
            get
            {
                return this.author;
            }
        }

        public string Description
        {
            get
            {
                return this.description;
            }
        }

        public Version Version
        {
            get
            {
                return this.version;
            }
        }

        public string ChangeLog
        {
            get
            {
                return this.changelog;
            }
        }

        public string ResourceLibrary
        {
            get
            {
                return this.resourcelibrary;
            }
        }

        public string Application
        {
            get
            {
                return this.application;
            }
        }

        public override string ToString()
        {
            return this.name;
        }
    }
}
