// Stand-in for the host application's TELTATRO.CoreKit, XmlKit, XmlStylesKit and CatapultProjectKit: only the members the editor calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using TELTATRO.CoreKit;
using TELTATRO.XmlStylesKit;

namespace TELTATRO.CoreKit
{
    public class StringList : List<string>
    {
    }

    public abstract class StringManager
    {
        public static string Get(Type type, int id, string s)
        {
            return s;
        }
        public static string Get(StringList langs, Type type, int id, string s)
        {
            return s;
        }
        public static string GetSL(Type type, int id, string s)
        {
            return s;
        }
    }

    public interface IUrl
    {
        string LocalPath { get; }
        string OpenAs { get; }
        object Tag { get; }
        bool HasExtensionIn(StringList extensions);
    }

    public class Url : IUrl
    {
        public Url(string url)
        {
            LocalPath = url.StartsWith("resources:") ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "resources", url.Substring(10)) : url;
        }
        public string LocalPath { get; private set; }
        public string OpenAs { get; set; }
        public object Tag { get; set; }
        public bool HasExtensionIn(StringList extensions)
        {
            return extensions.Exists(e => String.Equals(e, Path.GetExtension(LocalPath), StringComparison.OrdinalIgnoreCase));
        }
    }

    public static class Branding
    {
        public static string GetExtension(string name)
        {
            return "." + name;
        }
        public static StringList GetExtensionList(string name)
        {
            return new StringList { GetExtension(name) };
        }
    }
}

namespace TELTATRO.XmlKit
{
    public static class XmlDocumentWrapper
    {
        public static void SaveAsXhtml(XmlDocument doc, IUrl url)
        {
            doc.Save(url.LocalPath);
        }
    }
}

namespace TELTATRO.XmlStylesKit
{
    public class XmlStylesDocument
    {
        public XmlDocument XmlDocument { get; set; }

        public void Load(IUrl url)
        {
            XmlDocument = new XmlDocument();
            XmlDocument.Load(url.LocalPath);
        }
    }

    public class XmlComputedStylesDocument
    {
        public XmlStylesDocument MasterDocument { get; set; }
        public XmlStylesDocument SourceDocument { get; set; }
    }
}

namespace TELTATRO.CatapultProjectKit
{
    public class CatapultImportDitaFile
    {
        public CatapultImportDitaFile(object project)
        {
        }
        public XmlStylesDocument ImportStyles { get; private set; }

        public void Load(IUrl url)
        {
            var file = new XmlDocument();
            file.Load(url.LocalPath);
            var styles = new XmlDocument();
            styles.AppendChild(styles.ImportNode(file.SelectSingleNode("//ImportStyles"), true));
            ImportStyles = new XmlStylesDocument { XmlDocument = styles };
        }
    }
}
