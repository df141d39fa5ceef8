/*
 * Sends Dynamics CRM metadata requests through an IOrganizationService. It reads entity and global
 * option set metadata, renumbers options by deleting and reinserting them, and reorders them,
 * publishing after each option set. Every public batch method is a lazy iterator, so no request is
 * executed until the caller enumerates it. Each yielded string is a progress line produced right
 * after the matching request. The static cancel flag is shared by both list-based methods:
 * CancelOperation sets it and the loops read it between option sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using Microsoft.Crm.Sdk.Messages;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Metadata;

namespace OptionSetBatchManager
{
    public static class ActionRequest
    {
        /// <summary>
        /// Static and shared by every batch, so one CancelOperation stops whichever list loop is
        /// running; volatile so a write from another thread is seen by the loop without caching.
        /// </summary>
        private static volatile bool s_CancelRequest;

        /// <summary>
        /// Nothing is sent until enumeration. The first item is all entities with their attributes,
        /// and the second, only when includeGlobalOptionSet is true, is every global option set.
        /// RetrieveAsIfPublished makes unpublished changes visible too.
        /// </summary>
        public static IEnumerable<OrganizationResponse> CreateRetrieveAllOptionSetRequest(IOrganizationService service, bool includeGlobalOptionSet)
        {
            yield return service.Execute(new RetrieveAllEntitiesRequest()
            {
                EntityFilters = EntityFilters.Entity | EntityFilters.Attributes,
                RetrieveAsIfPublished = true
            });

            if (includeGlobalOptionSet)
            {
                yield return service.Execute(new RetrieveAllOptionSetsRequest()
                                                 {
                                                     RetrieveAsIfPublished = true
                                                 });
            }
        }

        /// <summary>
        /// Renumbers one option set. Every option is deleted by its current value, then reinserted
        /// with its old label and a new value counted up from initValue in the original order, then
        /// the change is published. Example: options 5, 9, 2 with initValue 100000 become 100000,
        /// 100001, 100002.
        /// </summary>
        public static IEnumerable<string> CreateResetValueRequest(IOrganizationService service, OptionSetData
            optionSetData, int initValue)
        {
            foreach (var option in optionSetData.OptionSetMetadata.Options)
            {
                var deleteRequest = !optionSetData.IsGlobal ? new DeleteOptionValueRequest()
                {
                    EntityLogicalName = optionSetData.EntityName,
                    AttributeLogicalName = optionSetData.AttributeName,
                    Value = option.Value.Value
                } : new DeleteOptionValueRequest()
                  {
                      OptionSetName = optionSetData.GlobalOptionSetName,
                      Value = option.Value.Value
                  };
                service.Execute(deleteRequest);

                yield return string.Format("Deleted Option Set Item - Value:{0}, Label:{1} from attribute {2}",
                                             option.Value.Value, option.Label.UserLocalizedLabel.Label, optionSetData);
            }

            // The insert pass walks the same in-memory Options list that was read before the
            // deletes, so labels come from the client copy, not from the server.
            foreach (var option in optionSetData.OptionSetMetadata.Options)
            {
                var insertRequest = !optionSetData.IsGlobal
                                        ? new InsertOptionValueRequest()
                                              {
                                                  EntityLogicalName = optionSetData.EntityName,
                                                  AttributeLogicalName = optionSetData.AttributeName,
                                                  Value = initValue++,
                                                  Label = option.Label
                                              }
                                        : new InsertOptionValueRequest()
                                              {
                                                  OptionSetName = optionSetData.GlobalOptionSetName,
                                                  Value = initValue++,
                                                  Label = option.Label
                                              };
                service.Execute(insertRequest);

                yield return string.Format("Add new Option Set Item - Value:{0}, Label:{1} from attribute {2}",
                             insertRequest.Value, option.Label.UserLocalizedLabel.Label, optionSetData);
            }

            // Global option sets can be published by name; an attribute's option set is only
            // published here via publish all.
            if (optionSetData.IsGlobal)
            {
                yield return PublishGlobalOptionSet(service, optionSetData);
            }
            else
            {
                yield return PublishAllCustomization(service);
            }
        }

        /// <summary>
        /// Same delete-then-insert renumbering as the single overload, repeated for each option set
        /// in the list, with cancellation checked before each set starts.
        /// </summary>
        public static IEnumerable<string> CreateResetValueRequest(IOrganizationService service,
                                                               List<OptionSetData> optionSetDatas, int initValue)
        {
            // Runs on the first MoveNext, not when the method is called, so a cancel requested
            // before enumeration starts is cleared.
            s_CancelRequest = false;

            int curInitValue = initValue;
            
            foreach (var optionSetData in optionSetDatas)
            {
                // Checked only between option sets, so a set already being reset is deleted,
                // reinserted and published before the loop stops.
                if (s_CancelRequest)
                {
                    yield return "User cancelled order operation.";
                    break;
                }
                yield return string.Format("Resetting Option Set: {0}", optionSetData);

                // Restarted for every set, so each option set is numbered from the same initValue
                // rather than continuing from the previous set.
                curInitValue = initValue;

                foreach (var option in optionSetData.OptionSetMetadata.Options)
                {
                    var deleteRequest = !optionSetData.IsGlobal ? new DeleteOptionValueRequest()
                                                                      {
                                                                          EntityLogicalName = optionSetData.EntityName,
                                                                          AttributeLogicalName = optionSetData.AttributeName,
                                                                          Value = option.Value.Value
                                                                      } : new DeleteOptionValueRequest()
                                                                              {
                                                                                  OptionSetName = optionSetData.GlobalOptionSetName,
                                                                                  Value = option.Value.Value
                                                                              };
                    service.Execute(deleteRequest);

                    yield return string.Format("Deleted Option Set Item - Value:{0}, Label:{1} from attribute {2}",
                                                 option.Value.Value, option.Label.UserLocalizedLabel.Label, optionSetData);
                }

                foreach (var option in optionSetData.OptionSetMetadata.Options)
                {
                    var insertRequest = !optionSetData.IsGlobal ? new InsertOptionValueRequest()
                                                                      {
                                                                          EntityLogicalName = optionSetData.EntityName,
                                                                          AttributeLogicalName = optionSetData.AttributeName,
                                                                          Value = curInitValue++,
                                                                          Label = option.Label
                                                                      } : new InsertOptionValueRequest()
                                                                              {
                                                                                  OptionSetName = optionSetData.GlobalOptionSetName,
                                                                                  Value = curInitValue++,
                                                                                  Label = option.Label
                                                                              };
                    service.Execute(insertRequest);
                    yield return string.Format("Add new Option Set Item - Value:{0}, Label:{1} from attribute {2}",
                                insertRequest.Value, option.Label.UserLocalizedLabel.Label, optionSetData);
                }

                if (optionSetData.IsGlobal)
                {
                    yield return PublishGlobalOptionSet(service, optionSetData);
                }
                else
                {
                    yield return PublishAllCustomization(service);
                }
            }
        }

        /// <summary>
        /// Sets each option set's display order in one request. Options without a value are
        /// dropped, and the rest are sorted by sortCondition and their values sent in that order.
        /// OrderBy is stable, so ties keep their current order. Example: values 1 'B' and 2 'A',
        /// sorted by label, send [2, 1].
        /// </summary>
        public static IEnumerable<string> CreateOrderRequest<T>(IOrganizationService service,
                                                                List<OptionSetData> optionSetDatas, Func<OptionMetadata, T> sortCondition)
        {
            s_CancelRequest = false;
            foreach (var optionSetData in optionSetDatas)
            {
                if (s_CancelRequest)
                {
                    yield return "User cancelled order operation.";
                    break;
                }

                var reorderRequest = new OrderOptionRequest();
                if (optionSetData.IsGlobal)
                {
                    reorderRequest.OptionSetName = optionSetData.GlobalOptionSetName;
                }
                else
                {
                    reorderRequest.EntityLogicalName = optionSetData.EntityName;
                    reorderRequest.AttributeLogicalName = optionSetData.AttributeName;
                }

                reorderRequest.Values =
                    optionSetData.OptionSetMetadata.Options.Where(c => c.Value.HasValue).OrderBy(
                        sortCondition).Select(c => c.Value.Value).ToArray();

                service.Execute(reorderRequest);

                // The publish message is yielded before the completion message for the same set.
                if (optionSetData.IsGlobal)
                {
                    yield return PublishGlobalOptionSet(service, optionSetData);
                }
                else
                {
                    yield return PublishAllCustomization(service);
                }

                yield return string.Format("Reorder {0} completed successfully", optionSetData);
            }
        }

        /// <summary>
        /// Publishes only the named global option set by wrapping its name in the import-export
        /// XML, then returns a message built from optionSetData's string form.
        /// </summary>
        private static string PublishGlobalOptionSet(IOrganizationService service,
                                                   OptionSetData optionSetData)
        {
            var publishRequest = new PublishXmlRequest()
            {
                ParameterXml = string.Format("<importexportxml><optionsets><optionset>{0}</optionset></optionsets></importexportxml>", optionSetData.GlobalOptionSetName)
            };

            service.Execute(publishRequest);
            return string.Format("Global Option Set {0} is published", optionSetData);
        }

        /// <summary>
        /// Publishes every customization in the organization, so its cost does not depend on which
        /// attribute changed.
        /// </summary>
        private static string PublishAllCustomization(IOrganizationService service)
        {
            var publishAllRequest = new PublishAllXmlRequest();
            service.Execute(publishAllRequest);
            return "Customizations were published.";
        }

        /// <summary>
        /// Only raises the flag. The list loops notice it at their next option set and yield a
        /// cancellation line before stopping, and the next batch clears it.
        /// </summary>
        public static void CancelOperation()
        {
            s_CancelRequest = true;
        }
    }
}
