// Stand-in for InfoPath, the host of a form's code. A FormHost plays InfoPath's part for one form:
// it holds the form's XML (a new form is a copy of the template), the template's location, whether
// the form runs in a browser, the form's data connections and its state; it hands the form code its
// Application and EventManager, raises Loading when the form opens and Submit when it is submitted.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using System.AddIn.Contract.Collections;

namespace System.AddIn.Contract.Collections
{
    public interface IRemoteArgumentArrayContract { }
}

namespace Microsoft.VisualStudio.Tools.Applications.Contract
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class EntryPointAttribute : Attribute
    {
        public EntryPointAttribute(int order)
        {
        }
    }
}

namespace Microsoft.Office.InfoPath
{
    public class FormHost : IRemoteArgumentArrayContract
    {
        public const string ACORDNamespace = "http://ACORD.org/Standards/Life/2";

        public FormHost(string formFile, string templateFile, bool isBrowser)
        {
            Document = new XmlDocument();
            Document.Load(formFile);
            NamespaceManager = new XmlNamespaceManager(Document.NameTable);
            NamespaceManager.AddNamespace("ns1", ACORDNamespace);
            Template = new FormTemplate(new Uri(Path.GetFullPath(templateFile)));
            Application = new Application(new Environment(isBrowser));
            EventManager = new EventManager();
            DataConnections = new DataConnectionCollection();
            FormState = new Hashtable();
        }

        public XmlDocument Document { get; private set; }
        public XmlNamespaceManager NamespaceManager { get; private set; }
        public FormTemplate Template { get; private set; }
        public Application Application { get; private set; }
        public EventManager EventManager { get; private set; }
        public DataConnectionCollection DataConnections { get; private set; }
        public IDictionary FormState { get; private set; }

        public void Open()
        {
            EventManager.FormEvents.RaiseLoading(new LoadingEventArgs());
        }

        // Raises Submit and tells whether the form code let it go through.
        public bool Submit()
        {
            SubmitEventArgs e = new SubmitEventArgs();
            EventManager.FormEvents.RaiseSubmit(e);
            return !e.CancelableArgs.Cancel;
        }
    }

    public abstract class XmlFormHostItem
    {
        private readonly FormHost host;

        protected XmlFormHostItem(IRemoteArgumentArrayContract initArgs)
        {
            host = (FormHost)initArgs;
        }

        protected abstract string PrimaryCookie { get; }

        public XmlNamespaceManager NamespaceManager { get { return host.NamespaceManager; } }
        public DataSource MainDataSource { get { return new DataSource(host.Document); } }
        public IDictionary FormState { get { return host.FormState; } }
        public FormTemplate Template { get { return host.Template; } }
        public DataConnectionCollection DataConnections { get { return host.DataConnections; } }

        // Starts the form code as InfoPath does: OnStartup, then FinishInitialization.
        public void Initialize()
        {
            OnStartup();
            FinishInitialization();
        }

        public void Close()
        {
            OnShutdown();
        }

        public XPathNavigator CreateNavigator()
        {
            return host.Document.CreateNavigator();
        }

        protected object GetHostObject(string typeName, string cookie)
        {
            if (typeName == typeof(Application).FullName)
                return host.Application;
            if (typeName == typeof(EventManager).FullName)
                return host.EventManager;
            throw new ArgumentException("InfoPath has no host object " + typeName + " (" + cookie + ")");
        }

        protected virtual void OnStartup() { }
        protected virtual void FinishInitialization() { }
        protected virtual void OnShutdown() { }
    }

    public class DataSource
    {
        private readonly XmlDocument document;

        internal DataSource(XmlDocument document)
        {
            this.document = document;
        }

        public XPathNavigator CreateNavigator()
        {
            return document.CreateNavigator();
        }
    }

    public class FormTemplate
    {
        internal FormTemplate(Uri uri)
        {
            Uri = uri;
        }

        public Uri Uri { get; private set; }
    }

    public class Application
    {
        internal Application(Environment environment)
        {
            Environment = environment;
        }

        public Environment Environment { get; private set; }
    }

    public class Environment
    {
        internal Environment(bool isBrowser)
        {
            IsBrowser = isBrowser;
        }

        public bool IsBrowser { get; private set; }
    }

    public delegate void LoadingEventHandler(object sender, LoadingEventArgs e);
    public delegate void SubmitEventHandler(object sender, SubmitEventArgs e);

    /// <summary>
    /// LoadingEventArgs carries nothing in this stub, unlike InfoPath's, which also gives the
    /// form's input parameters and a CancelableArgs that can stop the load.
    /// </summary>
    public class LoadingEventArgs : EventArgs { }

    public class SubmitEventArgs : EventArgs
    {
        public SubmitEventArgs()
        {
            CancelableArgs = new CancelEventArgs();
        }

        public CancelEventArgs CancelableArgs { get; private set; }
    }

    public class EventManager
    {
        internal EventManager()
        {
            FormEvents = new FormEvents();
        }

        public FormEvents FormEvents { get; private set; }
    }

    /// <summary>
    /// Only Loading and Submit can be handled in this stub; InfoPath's FormEvents also raises other
    /// form events, such as Save, ContextChanged, Merge, Sign and ViewSwitched.
    /// </summary>
    public class FormEvents
    {
        public event LoadingEventHandler Loading;
        public event SubmitEventHandler Submit;

        internal void RaiseLoading(LoadingEventArgs e)
        {
            if (Loading != null)
                Loading(this, e);
        }

        internal void RaiseSubmit(SubmitEventArgs e)
        {
            if (Submit != null)
                Submit(this, e);
        }
    }

    public class DataConnectionCollection
    {
        private readonly Dictionary<string, DataConnection> connections = new Dictionary<string, DataConnection>();

        public DataConnection this[string name]
        {
            get { return connections[name]; }
        }

        public void Add(DataConnection connection)
        {
            connections[connection.Name] = connection;
        }
    }

    public abstract class DataConnection
    {
        protected DataConnection(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public abstract void Execute();
    }

    // A file name given by an XPath expression over the form.
    public class XPathFormatString
    {
        public string XPath { get; set; }
    }

    // Submits the form's XML as a file named by Filename into the folder FolderUrl (a file URL or a
    // path, made when missing: it stands in for the document library); keeps the path it wrote.
    public class FileSubmitConnection : DataConnection
    {
        private readonly FormHost host;

        public FileSubmitConnection(string name, FormHost host) : base(name)
        {
            this.host = host;
            Filename = new XPathFormatString();
        }

        public XPathFormatString Filename { get; private set; }
        public string FolderUrl { get; set; }
        public string SubmittedFile { get; private set; }

        public override void Execute()
        {
            object name = host.Document.CreateNavigator().Evaluate(Filename.XPath, host.NamespaceManager);
            if (name is XPathNodeIterator)
            {
                XPathNodeIterator nodes = (XPathNodeIterator)name;
                name = nodes.MoveNext() ? nodes.Current.Value : "";
            }
            else if (name is double)
                name = XmlConvert.ToString((double)name);
            Uri folder = new Uri(new Uri(Path.GetFullPath(".") + "/"), FolderUrl);
            // InfoPath submits to the library at FolderUrl, usually a SharePoint library reached
            // over HTTP; this stub accepts only folders on this machine. It creates the folder
            // when it is missing and overwrites any file of the same name.
            if (!folder.IsFile)
                throw new NotSupportedException("The InfoPath stand-in submits only into folders on this machine, not to " + FolderUrl);
            Directory.CreateDirectory(folder.LocalPath);
            string file = Path.Combine(folder.LocalPath, Convert.ToString(name));
            host.Document.Save(file);
            SubmittedFile = file;
        }
    }
}
