/*
 * Connects to an organization service from the URL and access token typed into the form. It builds
 * a web proxy client for the 2011 SOAP endpoint and swaps each operation's serializer behavior for
 * one that carries KnownTypesResolver. It proves the connection with a WhoAmI call before handing
 * the client out. On success, Service holds the client and the dialog closes with OK; on any
 * failure a message box explains why and the form stays open for another try.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel.Description;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Crm.Sdk.Messages;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.WebServiceClient;

namespace OptionSetBatchManager
{
    public partial class LoginForm : Form
    {
        public LoginForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Trimmed on every read, so a URL of only spaces counts as empty in the check below.
        /// </summary>
        public string ServerURL
        {
            get { return txtServerURL.Text.Trim(); }
        }

        /// <summary>
        /// Stays null until a WhoAmI call has succeeded; callers should read it only after an OK
        /// result.
        /// </summary>
        public IOrganizationService Service { get; private set; }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(ServerURL))
            {
                MessageBox.Show("Please enter the Server URL.", "Connect", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                var client = new OrganizationWebProxyClient(new Uri(ServerURL.TrimEnd('/') + "/XRMServices/2011/Organization.svc/web"), false)
                {
                    // The token is passed as typed, untrimmed and unchecked; an empty box is not
                    // caught here.
                    HeaderToken = txtAccessToken.Text
                };

                // Under Mono, WCF ignores the resolver the SDK puts on its contract: hand it to every operation's serializer.
                foreach (OperationDescription operation in client.Endpoint.Contract.Operations)
                {
                    // Removing the stock behavior first leaves the subclass as the operation's
                    // only serializer behavior.
                    operation.Behaviors.Remove<DataContractSerializerOperationBehavior>();
                    operation.Behaviors.Add(new KnownTypesSerializerBehavior(operation));
                }

                // Off the UI thread: under Mono, a WCF call made on it can wait forever for a reply that is posted back to it.
                Task.Run(() => client.Execute(new WhoAmIRequest())).GetAwaiter().GetResult();
                // Service is set before DialogResult, so the caller sees the client as soon as the
                // dialog returns OK.
                Service = client;
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("Could not connect to {0}. {1}", ServerURL, ex.Message), "Connect failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private class KnownTypesSerializerBehavior : DataContractSerializerOperationBehavior
        {
            public KnownTypesSerializerBehavior(OperationDescription operation) : base(operation)
            {
            }

            public override XmlObjectSerializer CreateSerializer(Type type, string name, string ns, IList<Type> knownTypes)
            {
                // Keeps the known types WCF passes in and adds the resolver; int.MaxValue lifts
                // the object-graph item limit for large metadata replies.
                return new DataContractSerializer(type, name, ns, knownTypes, int.MaxValue, false, false, null, new KnownTypesResolver());
            }
        }
    }
}
