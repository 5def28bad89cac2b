// Stand-in for SharePoint's Business Data Catalog. Its LOB system instances, entities, methods and
// entity instances come from the data file BDC/BusinessData.xml beside this assembly: the Site
// elements name the sites whose shared services run the catalog's methods, LobSystemInstance /
// Entity / Method elements hold each method's Instance records, found by their Key (the method's
// first parameter). A SpecificFinder
// method returns the one instance with that key (an unknown key is an error); a Finder returns an
// enumerator over all of them. An instance's Field elements are its fields, its first element its
// AdapterObject.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Microsoft.Office.Server.ApplicationRegistry.MetadataModel;
using Microsoft.Office.Server.ApplicationRegistry.Runtime;
using Microsoft.Office.Server.ApplicationRegistry.SystemSpecific.WebService;
using Microsoft.SharePoint;

namespace Microsoft.Office.Server
{
    public class ServerContext
    {
        private ServerContext(string siteUrl)
        {
            SiteUrl = siteUrl;
        }

        // No request of a SharePoint site runs here, so there is no current context.
        public static ServerContext Current { get { return null; } }

        internal string SiteUrl { get; private set; }

        public static ServerContext GetContext(SPSite site)
        {
            return new ServerContext(site.Url);
        }
    }
}

namespace Microsoft.Office.Server.ApplicationRegistry
{
    internal static class BusinessData
    {
        private static XmlDocument data;

        internal static XmlDocument Document
        {
            get
            {
                if (data == null)
                {
                    XmlDocument doc = new XmlDocument();
                    string folder = Path.GetDirectoryName(new Uri(typeof(BusinessData).Assembly.CodeBase).LocalPath);
                    doc.Load(Path.Combine(Path.Combine(folder, "BDC"), "BusinessData.xml"));
                    data = doc;
                }
                return data;
            }
        }

        internal static XmlElement Child(XmlNode parent, string kind, string name, string what)
        {
            XmlElement child = parent == null ? null : (XmlElement)parent.SelectSingleNode(kind + "[@Name='" + name.Replace("'", "") + "']");
            if (child == null)
                throw new KeyNotFoundException("The Business Data Catalog has no " + what + " '" + name + "'");
            return child;
        }
    }
}

namespace Microsoft.Office.Server.ApplicationRegistry.Infrastructure
{
    public class SqlSessionProvider
    {
        private static readonly SqlSessionProvider instance = new SqlSessionProvider();

        internal ServerContext Context { get; private set; }

        public static SqlSessionProvider Instance()
        {
            return instance;
        }

        public void SetSharedResourceProviderToUse(ServerContext context)
        {
            Context = context;
        }
    }
}

namespace Microsoft.Office.Server.ApplicationRegistry.MetadataModel
{
    using Microsoft.Office.Server.ApplicationRegistry;
    using Microsoft.Office.Server.ApplicationRegistry.Infrastructure;

    public static class ApplicationRegistry
    {
        public static NamedLobSystemInstanceDictionary GetLobSystemInstances()
        {
            ServerContext context = SqlSessionProvider.Instance().Context;
            if (context == null)
                throw new InvalidOperationException("No shared services provider has been chosen");
            return new NamedLobSystemInstanceDictionary(BusinessData.Document.DocumentElement);
        }
    }

    public class NamedLobSystemInstanceDictionary
    {
        private readonly XmlElement catalog;

        internal NamedLobSystemInstanceDictionary(XmlElement catalog)
        {
            this.catalog = catalog;
        }

        public LobSystemInstance this[string name]
        {
            get { return new LobSystemInstance(BusinessData.Child(catalog, "LobSystemInstance", name, "LOB system instance")); }
        }
    }

    public class LobSystemInstance
    {
        internal LobSystemInstance(XmlElement element)
        {
            Element = element;
        }

        internal XmlElement Element { get; private set; }

        public NamedEntityDictionary GetEntities()
        {
            return new NamedEntityDictionary(Element);
        }
    }

    public class NamedEntityDictionary
    {
        private readonly XmlElement instance;

        internal NamedEntityDictionary(XmlElement instance)
        {
            this.instance = instance;
        }

        public Entity this[string name]
        {
            get { return new Entity(BusinessData.Child(instance, "Entity", name, "entity")); }
        }
    }

    public class Entity
    {
        private readonly XmlElement element;

        internal Entity(XmlElement element)
        {
            this.element = element;
        }

        public NamedMethodInstanceDictionary GetMethodInstances()
        {
            return new NamedMethodInstanceDictionary(element);
        }

        public object Execute(MethodInstance methodInstance, LobSystemInstance lobSystemInstance, ref object[] args)
        {
            // Unlike the Business Data Catalog, which passes every argument to the LOB system,
            // this stub ignores lobSystemInstance and reads only args[0], as the key. It also
            // throws KeyNotFoundException unless the chosen site is listed in a Site element.
            BusinessData.Child(BusinessData.Document.DocumentElement, "Site", SqlSessionProvider.Instance().Context.SiteUrl, "site");
            string key = Convert.ToString(args[0]);
            List<WebServiceEntityInstance> found = new List<WebServiceEntityInstance>();
            foreach (XmlElement record in methodInstance.Element.SelectNodes("Instance"))
                if (record.GetAttribute("Key") == key)
                    found.Add(new WebServiceEntityInstance(record));
            if (methodInstance.Element.GetAttribute("Type") == "Finder")
                return new EntityInstanceEnumeratorBase(found);
            if (found.Count == 0)
                throw new KeyNotFoundException("No " + element.GetAttribute("Name") + " instance was found for '" + key + "'");
            return found[0];
        }
    }

    public class NamedMethodInstanceDictionary
    {
        private readonly XmlElement entity;

        internal NamedMethodInstanceDictionary(XmlElement entity)
        {
            this.entity = entity;
        }

        public MethodInstance this[string name]
        {
            get { return new MethodInstance(BusinessData.Child(entity, "Method", name, "method instance")); }
        }
    }

    public class MethodInstance
    {
        internal MethodInstance(XmlElement element)
        {
            Element = element;
        }

        internal XmlElement Element { get; private set; }

        public Method GetMethod()
        {
            return new Method();
        }
    }

    public class Method
    {
        // One parameter: the key the method looks its instances up by.
        public object[] CreateDefaultParameterInstances(MethodInstance methodInstance)
        {
            // This stub ignores methodInstance, unlike the Business Data Catalog, which sizes the
            // array to the method's parameters and fills in their default values.
            return new object[1];
        }
    }
}

namespace Microsoft.Office.Server.ApplicationRegistry.Runtime
{
    using Microsoft.Office.Server.ApplicationRegistry.SystemSpecific.WebService;

    public class EntityInstanceEnumeratorBase : IEnumerator
    {
        private readonly IEnumerator instances;

        internal EntityInstanceEnumeratorBase(List<WebServiceEntityInstance> instances)
        {
            this.instances = instances.GetEnumerator();
        }

        public object Current { get { return instances.Current; } }

        public bool MoveNext()
        {
            return instances.MoveNext();
        }

        public void Reset()
        {
            instances.Reset();
        }
    }
}

namespace Microsoft.Office.Server.ApplicationRegistry.SystemSpecific.WebService
{
    public class WebServiceEntityInstance
    {
        private readonly XmlElement record;

        internal WebServiceEntityInstance(XmlElement record)
        {
            this.record = record;
        }

        public object this[string fieldName]
        {
            get
            {
                XmlNode field = record.SelectSingleNode("Field[@Name='" + fieldName.Replace("'", "") + "']");
                // The Business Data Catalog returns the field's value as its declared type. This
                // stub returns the field's inner XML as a string, or null when the record has no
                // field of that name.
                return field == null ? null : field.InnerXml;
            }
        }

        public object AdapterObject
        {
            get
            {
                // The Business Data Catalog gives the object the web service returned. This stub
                // gives the outer XML of the record's first element that is not a Field, or null
                // when there is none.
                foreach (XmlNode node in record.ChildNodes)
                    if (node is XmlElement && node.Name != "Field")
                        return node.OuterXml;
                return null;
            }
        }
    }
}
