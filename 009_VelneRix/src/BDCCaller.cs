/*
 * Looks up a Business Data Catalog method by LOB system instance, entity and method-instance name
 * and runs it with one input value. It returns a status string, a single entity instance, or the
 * first entity of an enumerated result. Each public method first needs a shared services context:
 * when ServerContext.Current is null, it builds one from the given site URL and registers it with
 * SqlSessionProvider before any ApplicationRegistry call. TestBDCCall and GetInsuranceData run
 * under an impersonation context that their finally blocks undo. GetCustomerData runs its whole
 * lookup inside RunWithElevatedPrivileges. The pages call GetCustomerData and GetInsuranceData and
 * turn their exceptions into error-page messages.
 */
using System;
using System.Linq;

using Microsoft.Office.Server;
using Microsoft.Office.Server.ApplicationRegistry.MetadataModel;
using Microsoft.Office.Server.ApplicationRegistry;
using Microsoft.Office.Server.ApplicationRegistry.Infrastructure;
using System.Security.Principal;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.Win32;
using Microsoft.Office.Server.ApplicationRegistry.Runtime;
using Microsoft.Office.Server.ApplicationRegistry.SystemSpecific.WebService;

namespace VelneRix
{
    /// <summary>
    /// Holds no state, because each call resolves its BDC objects again; the pages create a new
    /// instance for every load.
    /// </summary>
    public class BDCCaller
    {

        /// <summary>
        /// Runs the fixed UserInformation_Instance, UserInfo and GetUserInfo lookup with a fixed
        /// identity against the given site. It returns "Success" when Execute completes and the
        /// exception's message otherwise, and TestPage displays that string.
        /// </summary>
        public string TestBDCCall(string Sp_Site)
        {

            string centralSPUrl;

            // Retrieve the CentralSP site url from registry.
            string keyPath =
                @"SOFTWARE\Microsoft\Shared Tools\Web Server Extensions\12.0\WSS";
            string valueName = "CentralAdministrationURL";
            RegistryKey localMachine = Microsoft.Win32.Registry.LocalMachine;
            // OpenSubKey returns null when the WSS 12.0 key is absent, and then GetValue throws
            // before any BDC work starts.
            RegistryKey wssKey = localMachine.OpenSubKey(keyPath);
            centralSPUrl = (string)wssKey.GetValue(valueName);
            wssKey.Close();

            // Impersonates the identity the thread already runs as; the Undo in the finally block
            // reverts it once the try block has been entered.
            System.Security.Principal.WindowsImpersonationContext impersonationContext =
            System.Security.Principal.WindowsIdentity.GetCurrent().Impersonate();


            SPSite mysite;
            ServerContext context;

        

            context = ServerContext.Current;

            // With no current SharePoint context, a context is built from the site URL and handed
            // to SqlSessionProvider. This must happen before GetLobSystemInstances, which reads
            // the catalog of that shared services provider.
            if (context == null)
            {
                mysite = new SPSite(Sp_Site);

                if (mysite != null)
                {
                    context = ServerContext.GetContext(mysite);

                    SqlSessionProvider.Instance().SetSharedResourceProviderToUse(context);
                    // The site is needed only to locate the context, so it is disposed straight
                    // after.
                    mysite.Dispose();
                }
            }

            String IdentityValue = "sampleuser";

            // Get all LOB System Instances
            NamedLobSystemInstanceDictionary sysInstances = ApplicationRegistry.GetLobSystemInstances();

            // reference to our LOB system instance
            LobSystemInstance lobInstance = sysInstances["UserInformation_Instance"];
            // Get all BDC Entities
            NamedEntityDictionary entities = lobInstance.GetEntities();
            // reference to our BDC

            Entity BDCEntity = entities["UserInfo"];

            NamedMethodInstanceDictionary methInstance = BDCEntity.GetMethodInstances();
            // reference to our method
            MethodInstance method = methInstance["GetUserInfo"];

            // CreateDefaultParameterInstances returns one default value per method parameter. Only
            // the first slot is overwritten, so the method's input must be its first parameter.
            object[] args = method.GetMethod().CreateDefaultParameterInstances(method);
            args[0] = IdentityValue;
            WebServiceEntityInstance result = null;
           

            try
            {
                // Execute can write values back through ref args. The cast throws when the method
                // returns anything other than a single web-service entity instance, and that
                // message is returned like any other failure.
                result = (WebServiceEntityInstance)BDCEntity.Execute(method, lobInstance, ref args);
                return "Success";

            }
            catch (Exception e)
            {
                return e.Message;
            }
            finally
            {
                impersonationContext.Undo();
            }
        }
        
       

        /// <summary>
        /// Does the same lookup as TestBDCCall, but the caller supplies every name and the input
        /// value. It runs as the application pool account through RunWithElevatedPrivileges and
        /// returns the entity instance that Execute produces.
        /// </summary>
        public WebServiceEntityInstance GetCustomerData(string Sp_Site, string Lob_Instance, string BDC_Entity, string Method_Instance, string Parameter)
        {

            WebServiceEntityInstance result =null;

            SPSecurity.CodeToRunElevated codeToRunElevated = null;
             
                // These are declared outside the delegate so the anonymous method captures them,
                // which lets result be read after RunWithElevatedPrivileges returns.
                NamedLobSystemInstanceDictionary sysInstances = null;
                LobSystemInstance lobInstance = null;
                NamedEntityDictionary entities = null;
                Entity BDCEntity = null;
                NamedMethodInstanceDictionary methInstance = null;
                MethodInstance method = null;
                object[] args = null;
                
                
                    codeToRunElevated = new SPSecurity.CodeToRunElevated(delegate()
                    {

                        // The site is opened inside the delegate so it is created under the
                        // elevated identity. The using block disposes it even when a lookup or
                        // Execute throws.
                        using (SPSite SPSiteNew = new SPSite(Sp_Site))
                        {

                            ServerContext mycontext = ServerContext.Current;

                            // Same context setup as TestBDCCall, but it must come before the
                            // ApplicationRegistry lookups below.
                            if (mycontext == null)
                            {
                                mycontext = ServerContext.GetContext(SPSiteNew);

                                SqlSessionProvider.Instance().SetSharedResourceProviderToUse(mycontext);
                            }

                            // Get all LOB System Instances
                            sysInstances = ApplicationRegistry.GetLobSystemInstances();

                            // reference to our LOB system instance
                            lobInstance = sysInstances[Lob_Instance];
                            // Get all BDC Entities
                            entities = lobInstance.GetEntities();
                            // reference to our BDC

                            BDCEntity = entities[BDC_Entity];

                            methInstance = BDCEntity.GetMethodInstances();
                            // reference to our method
                            method = methInstance[Method_Instance];

                            args = method.GetMethod().CreateDefaultParameterInstances(method);
                            args[0] = Parameter;
                            result = (WebServiceEntityInstance)BDCEntity.Execute(method, lobInstance, ref args);
                        }
                    });

                    try
                    {
                        Microsoft.SharePoint.SPSecurity.RunWithElevatedPrivileges(codeToRunElevated);
                    }
                    catch (Exception e)
                    {
                        // Writes the full exception text, stack included, to the trace listeners.
                        // The bare throw then rethrows it with its original stack, so
                        // LoadCustomerData can show its message.
                        System.Diagnostics.Trace.TraceError(e.ToString());
                        throw;
                    }
            

            return result;
        }
        
        /// <summary>
        /// Runs a BDC method that yields an enumerator and returns only the first entity. When
        /// there is no entity it throws an exception whose message names the input, and
        /// LoadInsuranceData shows that message on the error page.
        /// </summary>
        public WebServiceEntityInstance GetInsuranceData(string Sp_Site, string Lob_Instance, string BDC_Entity, string Method_Instance, string Parameter)
        {

            System.Security.Principal.WindowsImpersonationContext impersonationContext =
            System.Security.Principal.WindowsIdentity.GetCurrent().Impersonate();


            SPSite mysite;
            ServerContext context;



            // A context is created from the site only when none is current, before any catalog
            // lookup.
            context = ServerContext.Current;

            if (context == null)
            {
                mysite = new SPSite(Sp_Site);

                if (mysite != null)
                {
                    context = ServerContext.GetContext(mysite);

                    SqlSessionProvider.Instance().SetSharedResourceProviderToUse(context);
                    mysite.Dispose();
                }
            }

            // Get all LOB System Instances
            NamedLobSystemInstanceDictionary sysInstances = ApplicationRegistry.GetLobSystemInstances();

            // reference to our LOB system instance
            LobSystemInstance lobInstance = sysInstances[Lob_Instance];
            // Get all BDC Entities
            NamedEntityDictionary entities = lobInstance.GetEntities();
            // reference to our BDC
            Entity BDCEntity = entities[BDC_Entity];

            NamedMethodInstanceDictionary methInstance = BDCEntity.GetMethodInstances();
            // reference to our method
            MethodInstance method = methInstance[Method_Instance];

            object[] args = method.GetMethod().CreateDefaultParameterInstances(method);
            args[0] = Parameter;


            EntityInstanceEnumeratorBase result = null;
            try
            {
                // The named method instance must return an enumeration of entity instances, or the
                // cast throws. MoveNext moves onto the first of them.
                result = (EntityInstanceEnumeratorBase)BDCEntity.Execute(method, lobInstance, ref args);

                if (result.MoveNext())
                {
                    return (WebServiceEntityInstance)result.Current;
                }

                // Reached only when the enumeration is empty.
                throw new Exception("There is no claim for " + Parameter);

            }
            catch (Exception e)
            {
                throw;
            }
            finally
            {
                impersonationContext.Undo();
            }

        }
    }
}
