/*
 * Builds readable labels for Dynamics/Dataverse SDK metadata: option sets, attributes and
 * entities. Each overload prefers the user's localized display label followed by the identifying
 * name in parentheses. When no usable label exists, it falls back to that name alone.
 */
using Microsoft.Xrm.Sdk.Metadata;

namespace OptionSetBatchManager
{
    public static class ExtensionMethods
    {
        public static string DisplayText(this OptionSetMetadataBase optionSetMetadata)
        {
            // The checks short-circuit, so a missing DisplayName or UserLocalizedLabel is never
            // dereferenced, and an empty label falls back like a missing one.
            if (optionSetMetadata.DisplayName != null && optionSetMetadata.DisplayName.UserLocalizedLabel != null
                && !string.IsNullOrEmpty(optionSetMetadata.DisplayName.UserLocalizedLabel.Label))
            {
                // For example, label "Status" and name "new_status" give "Status (new_status)".
                return string.Format("{0} ({1})", optionSetMetadata.DisplayName.UserLocalizedLabel.Label, optionSetMetadata.Name);
            }
            else
            {
                // Name is returned unchanged and may itself be null.
                return optionSetMetadata.Name;
            }
        }

        /// <summary>
        /// Same rule as the option set overload, but the name shown is LogicalName.
        /// </summary>
        public static string DisplayText(this AttributeMetadata attributeMetadata)
        {
            if (attributeMetadata.DisplayName != null && attributeMetadata.DisplayName.UserLocalizedLabel != null
                && !string.IsNullOrEmpty(attributeMetadata.DisplayName.UserLocalizedLabel.Label))
            {
                return string.Format("{0} ({1})", attributeMetadata.DisplayName.UserLocalizedLabel.Label, attributeMetadata.LogicalName);
            }
            else
            {
                return attributeMetadata.LogicalName;
            }
        }

        public static string DisplayText(this EntityMetadata entityMetadata)
        {
            if (entityMetadata.DisplayName != null && entityMetadata.DisplayName.UserLocalizedLabel != null
                && !string.IsNullOrEmpty(entityMetadata.DisplayName.UserLocalizedLabel.Label))
            {
                return string.Format("{0} ({1})", entityMetadata.DisplayName.UserLocalizedLabel.Label, entityMetadata.LogicalName);
            }
            else
            {
                // With no label, the logical name alone identifies the entity.
                return entityMetadata.LogicalName;
            }
        }
    }
}
