// Strongly typed access to the part's resource strings (Resources.resx), written from the keys the code reads.
namespace Ralsanex.Mxp.Module.Common.Properties {
    using System;

    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Ralsanex.Mxp.Module.Common.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string Element_Name_Null {
            get { return ResourceManager.GetString("Element_Name_Null", resourceCulture); }
        }

        internal static string Element_Type_List_Null {
            get { return ResourceManager.GetString("Element_Type_List_Null", resourceCulture); }
        }

        internal static string Element_Type_Null {
            get { return ResourceManager.GetString("Element_Type_Null", resourceCulture); }
        }

        internal static string Element_Value_Null {
            get { return ResourceManager.GetString("Element_Value_Null", resourceCulture); }
        }

        internal static string ErrorBlobFileNameNotFound {
            get { return ResourceManager.GetString("ErrorBlobFileNameNotFound", resourceCulture); }
        }

        internal static string ErrorBlobFilePathDuplicated {
            get { return ResourceManager.GetString("ErrorBlobFilePathDuplicated", resourceCulture); }
        }

        internal static string ErrorBlobFilePathEmpty {
            get { return ResourceManager.GetString("ErrorBlobFilePathEmpty", resourceCulture); }
        }

        internal static string ErrorBlobFileTypeEmpty {
            get { return ResourceManager.GetString("ErrorBlobFileTypeEmpty", resourceCulture); }
        }

        internal static string ErrorBlobImageNameNotFound {
            get { return ResourceManager.GetString("ErrorBlobImageNameNotFound", resourceCulture); }
        }

        internal static string ErrorCastTypeUnknown {
            get { return ResourceManager.GetString("ErrorCastTypeUnknown", resourceCulture); }
        }

        internal static string ErrorImageNameNotFoundBlob {
            get { return ResourceManager.GetString("ErrorImageNameNotFoundBlob", resourceCulture); }
        }

        internal static string ErrorIncorrectFileType {
            get { return ResourceManager.GetString("ErrorIncorrectFileType", resourceCulture); }
        }

        internal static string ErrorInvalidSummaryStructure {
            get { return ResourceManager.GetString("ErrorInvalidSummaryStructure", resourceCulture); }
        }

        internal static string ErrorMdfDuplicated {
            get { return ResourceManager.GetString("ErrorMdfDuplicated", resourceCulture); }
        }

        internal static string ErrorMdfIncompatible {
            get { return ResourceManager.GetString("ErrorMdfIncompatible", resourceCulture); }
        }

        internal static string ErrorMdfListEmpty {
            get { return ResourceManager.GetString("ErrorMdfListEmpty", resourceCulture); }
        }

        internal static string ErrorMdfNotFound {
            get { return ResourceManager.GetString("ErrorMdfNotFound", resourceCulture); }
        }

        internal static string ErrorMdfUnknownGroupTag {
            get { return ResourceManager.GetString("ErrorMdfUnknownGroupTag", resourceCulture); }
        }

        internal static string ErrorMdfUnknownTag {
            get { return ResourceManager.GetString("ErrorMdfUnknownTag", resourceCulture); }
        }

        internal static string ErrorMdfVersionEmpty {
            get { return ResourceManager.GetString("ErrorMdfVersionEmpty", resourceCulture); }
        }

        internal static string ErrorMdfVersionWrongCastType {
            get { return ResourceManager.GetString("ErrorMdfVersionWrongCastType", resourceCulture); }
        }

        internal static string ErrorMismatchedNodeName {
            get { return ResourceManager.GetString("ErrorMismatchedNodeName", resourceCulture); }
        }

        internal static string ErrorMismatchedNodeStructure {
            get { return ResourceManager.GetString("ErrorMismatchedNodeStructure", resourceCulture); }
        }

        internal static string ErrorMismatchedNodeValues {
            get { return ResourceManager.GetString("ErrorMismatchedNodeValues", resourceCulture); }
        }

        internal static string ErrorNameAttributeNotFound {
            get { return ResourceManager.GetString("ErrorNameAttributeNotFound", resourceCulture); }
        }

        internal static string ErrorNoFileExtension {
            get { return ResourceManager.GetString("ErrorNoFileExtension", resourceCulture); }
        }

        internal static string ErrorNoMdfFilePath {
            get { return ResourceManager.GetString("ErrorNoMdfFilePath", resourceCulture); }
        }

        internal static string ErrorNoSummaryFilePath {
            get { return ResourceManager.GetString("ErrorNoSummaryFilePath", resourceCulture); }
        }

        internal static string ErrorResultGroupIdNotFound {
            get { return ResourceManager.GetString("ErrorResultGroupIdNotFound", resourceCulture); }
        }

        internal static string ErrorSameParameterGroupId {
            get { return ResourceManager.GetString("ErrorSameParameterGroupId", resourceCulture); }
        }

        internal static string ErrorTagDuplicated {
            get { return ResourceManager.GetString("ErrorTagDuplicated", resourceCulture); }
        }

        internal static string ErrorTagHasNoAttributes {
            get { return ResourceManager.GetString("ErrorTagHasNoAttributes", resourceCulture); }
        }

        internal static string ErrorTagMaximumLengthTooLong {
            get { return ResourceManager.GetString("ErrorTagMaximumLengthTooLong", resourceCulture); }
        }

        internal static string ErrorTagMissingValues {
            get { return ResourceManager.GetString("ErrorTagMissingValues", resourceCulture); }
        }

        internal static string ErrorTagValueFormat {
            get { return ResourceManager.GetString("ErrorTagValueFormat", resourceCulture); }
        }

        internal static string ErrorTagWrongCastType {
            get { return ResourceManager.GetString("ErrorTagWrongCastType", resourceCulture); }
        }

        internal static string ErrorUnknownFileExtension {
            get { return ResourceManager.GetString("ErrorUnknownFileExtension", resourceCulture); }
        }

        internal static string ExceptionNodeNotFound {
            get { return ResourceManager.GetString("ExceptionNodeNotFound", resourceCulture); }
        }

        internal static string ExceptionOccurred {
            get { return ResourceManager.GetString("ExceptionOccurred", resourceCulture); }
        }

        internal static string File_Load_Fail {
            get { return ResourceManager.GetString("File_Load_Fail", resourceCulture); }
        }

        internal static string MdfElementEmpty {
            get { return ResourceManager.GetString("MdfElementEmpty", resourceCulture); }
        }

        internal static string No_Test_Specification_Node {
            get { return ResourceManager.GetString("No_Test_Specification_Node", resourceCulture); }
        }

        internal static string No_Testinfo_Node_Found {
            get { return ResourceManager.GetString("No_Testinfo_Node_Found", resourceCulture); }
        }
    }
}
