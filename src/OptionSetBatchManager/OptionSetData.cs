/*
 * Pairs an option set's metadata with where it comes from: either a picklist attribute of an
 * entity or a global option set. ToString gives the name that identifies it.
 */
using Microsoft.Xrm.Sdk.Metadata;

namespace OptionSetBatchManager
{
    public class OptionSetData
    {
        public OptionSetData(PicklistAttributeMetadata attributeMetadata)
        {
            EntityName = attributeMetadata.EntityLogicalName;
            AttributeName = attributeMetadata.LogicalName;
            OptionSetMetadata = attributeMetadata.OptionSet;
        }

        /// <summary>
        /// With this constructor EntityName and AttributeName stay null; with the other, IsGlobal
        /// stays false and GlobalOptionSetName null.
        /// </summary>
        public OptionSetData(string globalOptionSetName, OptionSetMetadata optionSetMetadata)
        {
            IsGlobal = true;
            GlobalOptionSetName = globalOptionSetName;
            OptionSetMetadata = optionSetMetadata;
        }

        public bool IsGlobal { get; private set; }

        public string EntityName { get; private set; }

        public string AttributeName { get; private set; }

        public string GlobalOptionSetName { get; private set; }

        public OptionSetMetadata OptionSetMetadata { get; private set; }

        public override string ToString()
        {
            // For example, a local set on account.industrycode gives "account.industrycode"; a
            // global set gives just its name.
            return IsGlobal ? GlobalOptionSetName : string.Format("{0}.{1}", EntityName, AttributeName);
        }
    }
}
