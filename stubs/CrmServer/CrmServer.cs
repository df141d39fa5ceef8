// Stand-in for the Microsoft Dynamics CRM 2011 organization service. It is not CRM: it serves the
// SOAP endpoint <url>/XRMServices/2011/Organization.svc/web over plain HTTP on 127.0.0.1, holds an
// organization's metadata in memory (loaded from an XML data file, see sample-data.xml) and answers
// only the messages OptionSet Batch Manager sends. The access token is not checked.
// Usage: CrmServer.exe [data file] [port]   (defaults: sample-data.xml beside it, 5555)
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using Microsoft.Crm.Sdk.Messages;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Metadata;

namespace CrmServer
{
    [ServiceContract(Namespace = OrganizationService.Ns)]
    public interface IUntypedService
    {
        [OperationContract(Action = "*", ReplyAction = "*")]
        Message Process(Message message);
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    public class OrganizationService : IUntypedService
    {
        public const string Ns = "http://schemas.microsoft.com/xrm/2011/Contracts/Services";

        private readonly List<EntityMetadata> _entities;
        private readonly List<OptionSetMetadata> _optionSets;

        public OrganizationService(XDocument data)
        {
            _entities = data.Root.Elements("entity").Select(LoadEntity).ToList();
            _optionSets = data.Root.Elements("optionset").Select(c => LoadOptionSet(c, (string)c.Attribute("name"), true)).ToList();
        }

        public Message Process(Message message)
        {
            try
            {
                XmlDictionaryReader reader = message.GetReaderAtBodyContents();
                reader.ReadStartElement("Execute", Ns);
                var request = (OrganizationRequest)Serializer(typeof(OrganizationRequest), "request").ReadObject(reader);
                return Message.CreateMessage(message.Version, Ns + "/IOrganizationService/ExecuteResponse", new ExecuteResponseWriter(Execute(request)));
            }
            catch (Exception ex)
            {
                Console.WriteLine("Fault: {0}", ex.Message);
                // Real CRM faults carry an OrganizationServiceFault detail with an error code;
                // this stub sends only a sender code and the message text, so clients reading the
                // detail find none.
                MessageFault fault = MessageFault.CreateFault(FaultCode.CreateSenderFaultCode(null), new FaultReason(ex.Message));
                return Message.CreateMessage(message.Version, fault, Ns + "/IOrganizationService/ExecuteOrganizationServiceFaultFault");
            }
        }

        private OrganizationResponse Execute(OrganizationRequest request)
        {
            Console.WriteLine(request.GetType().Name);
            OrganizationResponse response;
            switch (request)
            {
                case WhoAmIRequest _:
                    response = new WhoAmIResponse();
                    // New random ids on every call, unlike CRM, which returns the same ids for the
                    // calling user each time.
                    response.Results["UserId"] = Guid.NewGuid();
                    response.Results["BusinessUnitId"] = Guid.NewGuid();
                    response.Results["OrganizationId"] = Guid.NewGuid();
                    return response;
                case RetrieveAllEntitiesRequest _:
                    response = new RetrieveAllEntitiesResponse();
                    // EntityFilters is ignored and attributes always come back; CRM includes
                    // attributes only when the request's filters ask for them.
                    response.Results["EntityMetadata"] = _entities.ToArray();
                    return response;
                case RetrieveAttributeRequest r:
                    response = new RetrieveAttributeResponse();
                    response.Results["AttributeMetadata"] = FindAttribute(r.EntityLogicalName, r.LogicalName);
                    return response;
                case RetrieveOptionSetRequest r:
                    response = new RetrieveOptionSetResponse();
                    response.Results["OptionSetMetadata"] = FindOptionSet(r.Name, null, null);
                    return response;
                case RetrieveAllOptionSetsRequest _:
                    response = new RetrieveAllOptionSetsResponse();
                    response.Results["OptionSetMetadata"] = _optionSets.ToArray<OptionSetMetadataBase>();
                    return response;
                case DeleteOptionValueRequest r:
                    OptionMetadataCollection options = FindOptionSet(r.OptionSetName, r.EntityLogicalName, r.AttributeLogicalName).Options;
                    options.Remove(FindOption(options, r.Value));
                    return new DeleteOptionValueResponse();
                case InsertOptionValueRequest r:
                    options = FindOptionSet(r.OptionSetName, r.EntityLogicalName, r.AttributeLogicalName).Options;
                    if (options.Any(c => c.Value == r.Value))
                    {
                        throw new InvalidOperationException(string.Format("An option with value {0} already exists.", r.Value));
                    }
                    // Only one label text is kept, under LCID 1033, and a request without Value
                    // fails at the next step, whereas CRM keeps every localized label and assigns
                    // a value itself when none is given.
                    options.Add(new OptionMetadata(NewLabel(r.Label.UserLocalizedLabel?.Label ?? r.Label.LocalizedLabels[0].Label), r.Value));
                    response = new InsertOptionValueResponse();
                    response.Results["NewOptionValue"] = r.Value.Value;
                    return response;
                case OrderOptionRequest r:
                    options = FindOptionSet(r.OptionSetName, r.EntityLogicalName, r.AttributeLogicalName).Options;
                    if (r.Values.Length != options.Count || r.Values.Distinct().Count() != options.Count)
                    {
                        throw new InvalidOperationException("The order must name each value of the option set exactly once.");
                    }
                    OptionMetadata[] ordered = r.Values.Select(c => FindOption(options, c)).ToArray();
                    options.Clear();
                    ordered.ToList().ForEach(options.Add);
                    return new OrderOptionResponse();
                // Publishing does nothing here, and changes above show at once; in CRM they take
                // effect only after publishing.
                case PublishXmlRequest _:
                    return new PublishXmlResponse();
                case PublishAllXmlRequest _:
                    return new PublishAllXmlResponse();
                default:
                    throw new NotSupportedException(string.Format("The message {0} is not supported.", request.RequestName));
            }
        }

        private AttributeMetadata FindAttribute(string entityName, string attributeName)
        {
            EntityMetadata entity = _entities.SingleOrDefault(c => c.LogicalName == entityName);
            if (entity == null)
            {
                throw new InvalidOperationException(string.Format("Could not find entity with name {0}.", entityName));
            }

            AttributeMetadata attribute = entity.Attributes.SingleOrDefault(c => c.LogicalName == attributeName);
            if (attribute == null)
            {
                throw new InvalidOperationException(string.Format("Could not find attribute with name {0} on entity {1}.", attributeName, entityName));
            }

            return attribute;
        }

        private OptionSetMetadata FindOptionSet(string optionSetName, string entityName, string attributeName)
        {
            if (optionSetName == null)
            {
                var picklist = FindAttribute(entityName, attributeName) as PicklistAttributeMetadata;
                if (picklist == null)
                {
                    throw new InvalidOperationException(string.Format("Attribute {0} of entity {1} is not an option set.", attributeName, entityName));
                }

                return picklist.OptionSet;
            }

            OptionSetMetadata optionSet = _optionSets.SingleOrDefault(c => c.Name == optionSetName);
            if (optionSet == null)
            {
                throw new InvalidOperationException(string.Format("Could not find option set with name {0}.", optionSetName));
            }

            return optionSet;
        }

        private static OptionMetadata FindOption(OptionMetadataCollection options, int value)
        {
            OptionMetadata option = options.SingleOrDefault(c => c.Value == value);
            if (option == null)
            {
                throw new InvalidOperationException(string.Format("Could not find an option with value {0}.", value));
            }

            return option;
        }

        private static EntityMetadata LoadEntity(XElement element)
        {
            string entityName = (string)element.Attribute("name");
            var entity = new EntityMetadata() { LogicalName = entityName, DisplayName = NewLabel((string)element.Attribute("displayName")) };
            Set(entity, "IsCustomEntity", (bool)element.Attribute("custom"));
            Set(entity, "Attributes", element.Elements().Select(c =>
            {
                AttributeMetadata attribute = c.Name == "picklist"
                    ? new PicklistAttributeMetadata() { OptionSet = LoadOptionSet(c, entityName + "_" + (string)c.Attribute("name"), false) }
                    : (AttributeMetadata)new StringAttributeMetadata();
                attribute.LogicalName = (string)c.Attribute("name");
                attribute.DisplayName = NewLabel((string)c.Attribute("displayName"));
                Set(attribute, "EntityLogicalName", entityName);
                Set(attribute, "IsCustomAttribute", (bool)c.Attribute("custom"));
                return attribute;
            }).ToArray());
            return entity;
        }

        private static OptionSetMetadata LoadOptionSet(XElement element, string name, bool isGlobal)
        {
            var options = element.Elements("option").Select(c => new OptionMetadata(NewLabel((string)c.Attribute("label")), (int)c.Attribute("value")));
            return new OptionSetMetadata(new OptionMetadataCollection(options.ToList()))
            {
                Name = name,
                IsGlobal = isGlobal,
                IsCustomOptionSet = (bool)element.Attribute("custom"),
                DisplayName = NewLabel((string)element.Attribute("displayName"))
            };
        }

        private static Label NewLabel(string text)
        {
            var label = new Label(text, 1033);
            label.UserLocalizedLabel = label.LocalizedLabels[0];
            return label;
        }

        private static void Set(object target, string property, object value)
        {
            target.GetType().GetProperty(property).SetValue(target, value);
        }

        private static XmlObjectSerializer Serializer(Type type, string name)
        {
            return new DataContractSerializer(type, name, Ns, null, int.MaxValue, false, false, null, new KnownTypesResolver());
        }

        private class ExecuteResponseWriter : BodyWriter
        {
            private readonly OrganizationResponse _response;

            public ExecuteResponseWriter(OrganizationResponse response) : base(true)
            {
                _response = response;
            }

            protected override void OnWriteBodyContents(XmlDictionaryWriter writer)
            {
                writer.WriteStartElement("ExecuteResponse", Ns);
                Serializer(typeof(OrganizationResponse), "ExecuteResult").WriteObject(writer, _response);
                writer.WriteEndElement();
            }
        }

        public static void Main(string[] args)
        {
            string dataFile = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample-data.xml");
            int port = args.Length > 1 ? int.Parse(args[1]) : 5555;
            var address = new Uri(string.Format("http://127.0.0.1:{0}/XRMServices/2011/Organization.svc/web", port));

            // The SDK's resolver knows only the message types of assemblies already loaded.
            GC.KeepAlive(typeof(WhoAmIRequest));
            var host = new ServiceHost(new OrganizationService(XDocument.Load(dataFile)), address);
            host.AddServiceEndpoint(typeof(IUntypedService), new BasicHttpBinding() { MaxReceivedMessageSize = int.MaxValue }, "");
            host.Open();
            Console.WriteLine("CRM stand-in serving {0} at {1}", dataFile, address);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
