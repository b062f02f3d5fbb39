/*
 * Builds the general-identification rules from an XML node: a top-level Validate flag and, for
 * JobID, Customer, Company, OperatorA, OperatorB and Comments, a child node giving that field's
 * Validate flag and expected Value. Comments also reads IsExactMatch, which
 * GeneralIdentificationCorrector uses to choose between replacing and appending comment text.
 */
using System;
using System.Xml;

namespace Ralsanex.Compliance.Common
{
  public class GeneralIdentificationTemplate
  {
    public bool ToValidate { get; }

    public ComplianceInfo<string> JobId { get; }
    public ComplianceInfo<string> Customer { get; }
    public ComplianceInfo<string> Company { get; }
    public ComplianceInfo<string> OperatorA { get; }
    public ComplianceInfo<string> OperatorB { get; }
    public CommentsComplianceInfo Comments { get; }

    public GeneralIdentificationTemplate(XmlNode xmlNode)
    {
      // With a null node ToValidate is false and every field property stays null.
      if(xmlNode != null)
      {
        // Convert.ToBoolean accepts "True" or "False" in any case and gives false for a null
        // string; other text throws FormatException.
        ToValidate = Convert.ToBoolean(XmlOperations.GetValueFromNode(xmlNode, "Validate", true));

        var jobIdNode = XmlOperations.GetNode(xmlNode, "JobID");
        var customerNode = XmlOperations.GetNode(xmlNode, "Customer");
        var companyNode = XmlOperations.GetNode(xmlNode, "Company");
        var operatorANode = XmlOperations.GetNode(xmlNode, "OperatorA");
        var operatorBNode = XmlOperations.GetNode(xmlNode, "OperatorB");
        var commentsNode = XmlOperations.GetNode(xmlNode, "Comments");

        // A field whose child node is absent keeps a null property, so readers must check each
        // field for null before using it.
        if(jobIdNode != null)
        {
          if(JobId == null)
          {
            JobId = new ComplianceInfo<string>();
          }

          // The field's Validate flag and Value are read from children of the field node, not of
          // the section node.
          JobId.ToValidate = Convert.ToBoolean(XmlOperations.GetValueFromNode(jobIdNode, "Validate", true));
          JobId.ExpectedValue = XmlOperations.GetValueFromNode(jobIdNode, "Value", true);
        }

        if(customerNode != null)
        {
          if(Customer == null)
          {
            Customer = new ComplianceInfo<string>();
          }

          Customer.ToValidate = Convert.ToBoolean(XmlOperations.GetValueFromNode(customerNode, "Validate", true));
          Customer.ExpectedValue = XmlOperations.GetValueFromNode(customerNode, "Value", true);
        }

        if(companyNode != null)
        {
          if(Company == null)
          {
            Company = new ComplianceInfo<string>();
          }

          Company.ToValidate = Convert.ToBoolean(XmlOperations.GetValueFromNode(companyNode, "Validate", true));
          Company.ExpectedValue = XmlOperations.GetValueFromNode(companyNode, "Value", true);
        }

        if(operatorANode != null)
        {
          if(OperatorA == null)
          {
            OperatorA = new ComplianceInfo<string>();
          }

          OperatorA.ToValidate = Convert.ToBoolean(XmlOperations.GetValueFromNode(operatorANode, "Validate", true));
          OperatorA.ExpectedValue = XmlOperations.GetValueFromNode(operatorANode, "Value", true);
        }

        if(operatorBNode != null)
        {
          if(OperatorB == null)
          {
            OperatorB = new ComplianceInfo<string>();
          }

          OperatorB.ToValidate = Convert.ToBoolean(XmlOperations.GetValueFromNode(operatorBNode, "Validate", true));
          OperatorB.ExpectedValue = XmlOperations.GetValueFromNode(operatorBNode, "Value", true);
        }

        if(commentsNode != null)
        {
          if(Comments == null)
          {
            Comments = new CommentsComplianceInfo();
          }

          Comments.ToValidate = Convert.ToBoolean(XmlOperations.GetValueFromNode(commentsNode, "Validate", true));
          Comments.ExpectedValue = XmlOperations.GetValueFromNode(commentsNode, "Value", true);
          // IsExactMatch is parsed the same way; when it is false the corrector appends to
          // existing comments instead of replacing them.
          Comments.IsExactMatch = Convert.ToBoolean(XmlOperations.GetValueFromNode(commentsNode, "IsExactMatch", true));
        }
      }
    }
  }
}
