<?xml version="1.0" encoding="utf-8"?>
<!-- The OLTS report body, laid in the common report frame (242): the title, then for each test of the summary (204)
     its file, and a line a fiber and wavelength with its losses, ORL and length. Plainest working form. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:fo="http://www.w3.org/1999/XSL/Format">
  <xsl:template match="test-summary">
    <fo:block font-weight="bold"><xsl:value-of select="$REPORT_DESCRIPTION_OLTS"/></fo:block>
    <xsl:apply-templates select="test-info"/>
  </xsl:template>

  <xsl:template match="test-info">
    <fo:block space-before="6pt" font-weight="bold"><xsl:value-of select="test-information/file-name"/></fo:block>
    <fo:block><xsl:value-of select="$TABLE_RESULTS"/></fo:block>
    <xsl:apply-templates select="test-result/variable-results/variable-result[@name='fasTesTSubDetails']"/>
  </xsl:template>

  <xsl:template match="variable-result">
    <fo:block>
      <xsl:value-of select="result[@name='fasTesTId']"/>
      <xsl:text>: </xsl:text>
      <xsl:value-of select="result[@name='wavelength']"/>
      <xsl:text> </xsl:text><xsl:value-of select="$NANOMETER_UNIT"/>
      <xsl:for-each select="result[@formattedValue]">
        <xsl:text>, </xsl:text><xsl:value-of select="@name"/><xsl:text> </xsl:text><xsl:value-of select="@formattedValue"/>
        <xsl:variable name="status" select="../result[@name=concat(current()/@name, 'Status')]"/>
        <xsl:if test="string($status)"><xsl:text> </xsl:text><xsl:value-of select="$status"/></xsl:if>
      </xsl:for-each>
    </fo:block>
  </xsl:template>
</xsl:stylesheet>
