<?xml version="1.0" encoding="utf-8"?>
<!-- The FIP report body, laid in the common report frame (242): the title, then for each inspection of the summary
     (202) its file, its identifiers, its test parameters, and its results (global status, a line a fiber with its status, a line
     a zone with its scratches and defects status and a line a criterion of the zone with its counts), each section as ticked.
     Plainest working form. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:fo="http://www.w3.org/1999/XSL/Format">
  <xsl:template match="test-summary">
    <fo:block font-weight="bold"><xsl:value-of select="$reportTitle"/></fo:block>
    <xsl:apply-templates select="test-info"/>
  </xsl:template>

  <xsl:template match="test-info">
    <fo:block space-before="6pt" font-weight="bold">
      <xsl:value-of select="$reportFilename"/><xsl:text>: </xsl:text><xsl:value-of select="test-information/file-name"/>
    </fo:block>
    <xsl:if test="$METADATA_IDENTIFIERS = 'True' and test-information/*[starts-with(local-name(), 'custom-id-')]">
      <fo:block space-before="3pt"><xsl:value-of select="$IDENTIFIERS_HEADER"/></fo:block>
      <xsl:for-each select="test-information/*[starts-with(local-name(), 'custom-id-')]">
        <fo:block><xsl:value-of select="."/></fo:block>
      </xsl:for-each>
    </xsl:if>
    <xsl:if test="$METADATA_PARAMETERS = 'True'">
      <fo:block space-before="3pt"><xsl:value-of select="$PARAM_TITLE"/></fo:block>
      <xsl:for-each select="test-parameters//parameter">
        <fo:block><xsl:value-of select="@name"/><xsl:text>: </xsl:text><xsl:value-of select="."/><xsl:text> </xsl:text><xsl:value-of select="@unit"/></fo:block>
      </xsl:for-each>
    </xsl:if>
    <xsl:if test="$METADATA_VARIABLERESULTS = 'True'">
      <fo:block space-before="3pt"><xsl:value-of select="$RESULTS_TITLE"/></fo:block>
      <fo:block><xsl:value-of select="$RESULTS_STATUS"/><xsl:text>: </xsl:text><xsl:value-of select="test-result/fixed-results/result[@name='globalStatus']"/></fo:block>
      <xsl:for-each select="test-result/variable-results/variable-result[@name='fiberDetails']">
        <fo:block>
          <xsl:value-of select="$reportFiberID"/><xsl:text> </xsl:text><xsl:value-of select="result[@name='fiberName']"/>
          <xsl:text>: </xsl:text><xsl:value-of select="result[@name='fiberStatus']"/>
        </fo:block>
      </xsl:for-each>
      <xsl:for-each select="test-result/variable-results/variable-result[@name='area-details']">
        <fo:block>
          <xsl:value-of select="$RESULTS_ZONE"/><xsl:text> </xsl:text><xsl:value-of select="result[@name='areaName']"/>
          <xsl:text>: </xsl:text><xsl:value-of select="$RESULTS_SCRATCHES"/><xsl:text> </xsl:text><xsl:value-of select="result[@name='statusScratches']"/>
          <xsl:text>, </xsl:text><xsl:value-of select="$RESULTS_DEFECTS"/><xsl:text> </xsl:text><xsl:value-of select="result[@name='statusDefects']"/>
        </fo:block>
        <xsl:variable name="group" select="@group-id"/>
        <xsl:variable name="area" select="@areaId"/>
        <xsl:for-each select="../variable-result[@name='area-sub-details' and @group-id = $group and @areaId = $area]">
          <fo:block>
            <xsl:value-of select="$RESULTS_CRITERIA"/><xsl:text> </xsl:text><xsl:value-of select="result[@name='criteriaIndex']"/>
            <xsl:if test="result[@name='countScratches']">
              <xsl:text>: </xsl:text><xsl:value-of select="$RESULTS_SCRATCHES"/><xsl:text> </xsl:text><xsl:value-of select="result[@name='countScratches']"/>
              <xsl:text> / </xsl:text><xsl:value-of select="result[@name='thresholdScratches']"/><xsl:text> </xsl:text><xsl:value-of select="result[@name='statusScratches']"/>
            </xsl:if>
            <xsl:if test="result[@name='countDefects']">
              <xsl:text>; </xsl:text><xsl:value-of select="$RESULTS_DEFECTS"/><xsl:text> </xsl:text><xsl:value-of select="result[@name='countDefects']"/>
              <xsl:text> / </xsl:text><xsl:value-of select="result[@name='thresholdDefects']"/><xsl:text> </xsl:text><xsl:value-of select="result[@name='statusDefects']"/>
            </xsl:if>
          </fo:block>
        </xsl:for-each>
      </xsl:for-each>
    </xsl:if>
  </xsl:template>
</xsl:stylesheet>
