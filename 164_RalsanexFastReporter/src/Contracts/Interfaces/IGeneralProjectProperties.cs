/*
 * General project properties. Besides title, author, company, customer, template file and
 * distance, most options come as a SelectedValue and DefaultValue pair holding the current choice
 * beside its default. These pairs cover inverted matching identifiers, template file name display,
 * auto refresh with its path and duration, and EC credentials, URL and auto refresh. It also
 * tracks tab indexes, a temporary project template, the file matching rule and ignored
 * expressions, and lists of read-only and checked-out files keyed by string.
 */
using System;
using System.Collections.Generic;
using Ralsanex.FastReporter.ContractLayer.Enums;

namespace Ralsanex.FastReporter.Contracts.Interfaces
{
    public interface IGeneralProjectProperties
    {
        String Title { get; set; }
        String Author { get; set; }
        String Company { get; set; }
        String Customer { get; set; }
        String TemplateFile { get; set; }
        String Distance { get; set; }

        Boolean InvertMatchingIdentifierSelectedValue { get; set; }
        Boolean InvertMatchingIdentifierDefaultValue { get; set; }

        Boolean DisplayProjectTemplateFilenameSelectedValue { get; set; }
        Boolean DisplayProjectTemplateFilenameDefaultValue { get; set; }

        Boolean AutoRefreshSelectedValue { get; set; }
        Boolean AutoRefreshDefaultValue { get; set; }

        String AutoRefreshPathSelectedValue { get; set; }
        String AutoRefreshPathDefaultValue { get; set; }

        String AutoRefreshDurationSelectedValue { get; set; }
        String AutoRefreshDurationDefaultValue { get; set; }

        Boolean EcRememberCredentialsSelectedValue { get; set; }
        Boolean EcRememberCredentialsDefaultValue { get; set; }

        String EcUrlSelectedValue { get; set; }
        /// <summary>
        /// The default for the URL is named EcUrlPathDefaultValue, unlike its EcUrlSelectedValue
        /// pair.
        /// </summary>
        String EcUrlPathDefaultValue { get; set; }

        String EcUsernameSelectedValue { get; set; }
        String EcUsernameDefaultValue { get; set; }

        String EcPasswordSelectedValue { get; set; }
        String EcPasswordDefaultValue { get; set; }

        Boolean EcAutoRefreshSelectedValue { get; set; }
        Boolean EcAutoRefreshDefaultValue { get; set; }

        Int32 EcAutoRefreshTimeSelectedValue { get; set; }
        Int32 EcAutoRefreshTimeDefaultValue { get; set; }

        Int32 VisibleTabIndex { get; set; }

        String TempProjectTemplate { get; set; }

        Int32 OptionFormVisibleTabIndex { get; set; }
        FileMatchingRule MatchingRule { get; set; }
        List<String> IgnoredExpressions { get; set; }
        FileMatchingRule MatchingRuleDefaultValue { get; set; }
        /// <summary>
        /// The only default in this interface without a setter.
        /// </summary>
        List<String> IgnoredExpressionsDefaultValue { get; }
        Dictionary<String, String> ReadOnlyFilesList { get; set; }
        Dictionary<String, String> CheckOutFilesList { get; set; }

        /// <summary>
        /// The flag decides whether a warning message may be displayed while the selected path is
        /// read.
        /// </summary>
        String GetAutoRefreshPathSelectedValue(Boolean displayWarningMessage);
    }
}
