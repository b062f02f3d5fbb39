/*
 * Builds an XML test summary for a bidirectional job on top of OlmSummary, filling the test
 * information block with job details and the variable results block with one group per wavelength
 * and per test point. The constructor formats the wavelengths into strings and then runs
 * BuildSummary straight away, so all output exists once construction ends. BuildSummary finds the
 * summary, info, information, result and variable-results nodes in that order, each from the one
 * before it. Each test point gets the same set of child groups whether or not it has a result,
 * with blank text where no value exists.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Ralsanex.Catalog.Optical;
using Ralsanex.Kernos;
using Ralsanex.Mxp.Module.Common;
using Ralsanex.Mxp.Module.Common.Artifacts;
using Ralsanex.Olm;
using Ralsanex.Otdr;

namespace Ralsanex.Mxp.Module.Iolm.Summary
{
  /// <summary>
  /// Its whole output is produced during construction; nothing is built later.
  /// </summary>
  internal class OlmBidirJobSummary : OlmSummary
  {
    /// <summary>
    /// Source of the general job fields and of the test points; it is read only by BuildSummary and
    /// its helpers.
    /// </summary>
    protected BidirJobModel BidirJob;
    /// <summary>
    /// Wavelengths as formatter text, in input order; these strings become element values,
    /// group-name suffixes and lookup keys.
    /// </summary>
    protected List<string> WaveLengths;

    /// <summary>
    /// A null waveLengths array throws in the foreach, since it is enumerated directly. Both fields
    /// must be set before BuildSummary runs, because BuildSummary reads them.
    /// </summary>
    public OlmBidirJobSummary( string summaryName, List<OlmData> olmDataList, Metadata metadata, MeasureImages measureImages, SplitMeasures splitMeasures, ThresholdsValidator thresholdsValidator, double[] waveLengths, BidirJobModel bidirJob ) :
      base( summaryName, olmDataList, metadata, measureImages, splitMeasures, thresholdsValidator )
    {
      BidirJob = bidirJob;
      WaveLengths = new List<string>();
      foreach( double wavelength in waveLengths )
      {
        var formattedWavelength = OtdrFormatter.CurrentFormatter.FormatWavelength( wavelength );
        WaveLengths.Add( formattedWavelength );
      }

      // Runs after the base constructor has taken the shared inputs, so the node getters can use
      // them.
      BuildSummary();
    }

    /// <summary>
    /// Each node getter takes the node returned by the previous call, so the order of these calls
    /// cannot change.
    /// </summary>
    private void BuildSummary()
    {
      XmlNode testSummaryNode = GetTestSummaryNode();
      XmlNode testInfoNode = GetTestInfoNode( testSummaryNode );
      XmlNode testInformationNode = GetTestInformationNode( testInfoNode );

      // Add custom fields in testInfo node
      BuildBidirJobInfoFields( testInformationNode, BidirJob );
      
      XmlNode testResultNode = GetTestResultNode( testInformationNode );

      XmlNode testVariableResultsNode = GetVariableResultsNode( testResultNode );
      BuildJobBidirTests( testVariableResultsNode, BidirJob );
    }


    /// <summary>
    /// Writes the general job fields as test info elements, passing each value unchanged.
    /// </summary>
    private void BuildBidirJobInfoFields( XmlNode testInformationNode, BidirJobModel bidirJob )
    {
      AddTestInfoElement( testInformationNode, "job", bidirJob.BidirJobGeneralInformation.Job );
      AddTestInfoElement( testInformationNode, "company", bidirJob.BidirJobGeneralInformation.Company );
      AddTestInfoElement( testInformationNode, "customer", bidirJob.BidirJobGeneralInformation.Customer );
      AddTestInfoElement( testInformationNode, "operator-a", bidirJob.BidirJobGeneralInformation.OperatorA );
      AddTestInfoElement( testInformationNode, "operator-b", bidirJob.BidirJobGeneralInformation.OperatorB );
      AddTestInfoElement( testInformationNode, "location-a", bidirJob.BidirJobGeneralInformation.LocationA );
      AddTestInfoElement( testInformationNode, "location-b", bidirJob.BidirJobGeneralInformation.LocationB );
      AddTestInfoElement( testInformationNode, "comments", bidirJob.BidirJobGeneralInformation.Comments );
      
    }

    /// <summary>
    /// Writes a wavelength count, one wavelength group per entry, and then one group per test point
    /// with its number, status, identifier, link length, loss and ORL.
    /// </summary>
    private void BuildJobBidirTests( XmlNode testVariableResultsNode, BidirJobModel bidirJob )
    {
      // With no wavelengths the method returns at once, so neither the count nor any test-point
      // group is written.
      if( WaveLengths == null || WaveLengths.Count == 0 )
      {
        return;
      }

      AddResultElement( testVariableResultsNode, WaveLengths.Count.ToString(), "wavelengthCount" );
      
      for( int i=0; i<WaveLengths.Count; i++ )
      {
        // Group names take the list index, so three wavelengths give wavelengthDetails0,
        // wavelengthDetails1 and wavelengthDetails2.
        var wavelengthNode = GetVariableResultGroupNode( testVariableResultsNode, "wavelengthDetails", "wavelengthDetails" + i );
        AddResultElement( wavelengthNode, WaveLengths[i], "wavelength", Unit.m.ToString() );
      }

      for( int TestPointIndex=0; TestPointIndex<bidirJob.TestPoints.Count; TestPointIndex++ )
      {
        XmlNode testPointNode = GetVariableResultGroupNode( testVariableResultsNode, "test-point", "test-point" + TestPointIndex );
        // The number is one-based, so index 0 is written as "1".
        AddResultElement( testPointNode, ( TestPointIndex + 1 ).ToString(),"no" );

        // A missing result gives an empty status element, so each test point still has the
        // element.
        if( bidirJob.TestPoints[ TestPointIndex ].Result != null )
        {
          AddResultElement(testPointNode, getPassStatus( bidirJob.TestPoints[ TestPointIndex ].Result.Status ), "status" );  
        }
        else
        {
          AddResultElement( testPointNode, "", "status" );
        }
        
        
        AddResultElement( testPointNode, bidirJob.TestPoints[ TestPointIndex ].TestName, "identifier" );

        // Measured values are written only for a result marked complete. Otherwise the else branch
        // writes the same groups with blank values.
        if( (bidirJob.TestPoints[ TestPointIndex ].Result != null) && (bidirJob.TestPoints[ TestPointIndex ].Result.TestComplete ) )
        {
          // Add the Link Length node
          XmlNode linkLengthDetailsNode = GetVariableResultGroupNode( testPointNode, "linkLengthDetails", "linkLengthDetails"  );
          AddResultElement( linkLengthDetailsNode, OtdrFormatter.CurrentFormatter.FormatDistance( bidirJob.TestPoints[ TestPointIndex ].Result.LinkLength.Value ).ToString(),"linklength", Unit.m.ToString() );
          AddResultElement( linkLengthDetailsNode, getPassStatus( bidirJob.TestPoints[ TestPointIndex ].Result.LinkLength.Status ),"linklengthStatus" );
          

          foreach( var waveLength in WaveLengths )
          {
            // The group name ends with the formatted wavelength text, giving one loss group per
            // wavelength.
            XmlNode linkLossDetailsNode = GetVariableResultGroupNode( testPointNode, "linkLossDetails", "linkLossDetails" + waveLength );
            // When no entry matches this wavelength, the else branch keeps the wavelength element
            // and leaves the loss and its status empty.
            var wavelengthResult = FindResultInLinkListByWaveLength(bidirJob.TestPoints[ TestPointIndex ].Result.LinkLoss,waveLength);
            if( wavelengthResult != null )
            {
              AddResultElement(linkLossDetailsNode, waveLength, "wavelength", Unit.m.ToString());
              AddResultElement(linkLossDetailsNode, OtdrFormatter.CurrentFormatter.FormatLoss(wavelengthResult.Value).ToString(), "linkloss", Unit.m.ToString());
              AddResultElement(linkLossDetailsNode, getPassStatus(wavelengthResult.Status), "linklossStatus");
            }
            else
            {
              AddResultElement(linkLossDetailsNode, waveLength, "wavelength", Unit.m.ToString());
              AddResultElement(linkLossDetailsNode, "", "linkloss", Unit.m.ToString());
              AddResultElement(linkLossDetailsNode, "", "linklossStatus" );
            }
          }

          foreach( var waveLength in WaveLengths )
          {
            XmlNode linkOrlDetailsNode = GetVariableResultGroupNode( testPointNode, "linkOrlDetails", "linkOrlDetails" + waveLength );
            var wavelengthResult = FindResultInLinkListByWaveLength(bidirJob.TestPoints[ TestPointIndex ].Result.LinkOrl,waveLength);

            if( wavelengthResult != null )
            {
              AddResultElement(linkOrlDetailsNode, waveLength, "wavelength",  Unit.m.ToString());
              AddResultElement(linkOrlDetailsNode, OtdrFormatter.CurrentFormatter.FormatOrl(wavelengthResult.Value).ToString(), "linkorl", Unit.m.ToString());
              AddResultElement(linkOrlDetailsNode, getPassStatus(wavelengthResult.Status), "linkorlStatus");
            }
            else
            {
              AddResultElement(linkOrlDetailsNode, waveLength, "wavelength",  Unit.m.ToString());
              AddResultElement(linkOrlDetailsNode, "", "linkorl", Unit.m.ToString());
              AddResultElement(linkOrlDetailsNode, "", "linkorlStatus");
            }
          }
        }
        else
        {
          // Same structure as the complete branch, with blank length and status fields.
          XmlNode linkLengthDetailsNode = GetVariableResultGroupNode( testPointNode, "linkLengthDetails", "linkLengthDetails" );
          AddResultElement( linkLengthDetailsNode, "","linklength" , Unit.m.ToString());
          AddResultElement( linkLengthDetailsNode, "", "linklengthStatus" );

          foreach( var waveLength in WaveLengths )
          {
            XmlNode linkLossDetailsNode = GetVariableResultGroupNode( testPointNode, "linkLossDetails", "linkLossDetails" + waveLength );
            AddResultElement( linkLossDetailsNode, waveLength , "wavelength" , Unit.m.ToString());
            AddResultElement( linkLossDetailsNode, "", "linkloss" , Unit.m.ToString());
            AddResultElement( linkLossDetailsNode, "", "linklossStatus" );
          }

          foreach( var waveLength in WaveLengths )
          {
            XmlNode linkOrlDetailsNode = GetVariableResultGroupNode( testPointNode, "linkOrlDetails", "linkOrlDetails" + waveLength );
            AddResultElement( linkOrlDetailsNode, waveLength, "wavelength" , Unit.m.ToString());
            AddResultElement( linkOrlDetailsNode, "", "linkorl" , Unit.m.ToString());
            AddResultElement( linkOrlDetailsNode, "", "linkorlStatus" );
          }
        }

      }
    }

    /// <summary>
    /// Returns the first entry whose Wavelength, turned into text with ToString, equals the given
    /// string, or null if none match. The list itself must not be null.
    /// </summary>
    private BidirJobResultValue FindResultInLinkListByWaveLength(List<BidirJobResultValue> linkList, string waveLength)
    {
      return linkList.FirstOrDefault( linkorl => linkorl.Wavelength.ToString() == waveLength );
    }

    /// <summary>
    /// Maps a pass/fail status to text: Pass gives "True", Fail gives "False" and Unknown gives
    /// "Unknown".
    /// </summary>
    private string getPassStatus( PassFailStatus status )
    {
      switch( status )
      {
        case PassFailStatus.Pass:
          return true.ToString();

        case PassFailStatus.Fail:
          return false.ToString();
        
        case PassFailStatus.Unknown:
          return "Unknown";

        // Any other enum value gives an empty string.
        default:
          return "";
      }
    }
  }
}
