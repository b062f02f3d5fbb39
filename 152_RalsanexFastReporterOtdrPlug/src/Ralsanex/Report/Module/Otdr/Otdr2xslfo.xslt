<?xml version="1.0" encoding="utf-8"?>
<!-- The OTDR report body, laid in the common report frame (242): the title, then for each test of the summary (205)
     its file, its test information, and a line a result group (global results, events) with its results. Plainest
     working form. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:fo="http://www.w3.org/1999/XSL/Format">
  <xsl:template match="test-summary">
    <fo:block font-weight="bold"><xsl:value-of select="$REPORT_DESCRIPTION_OTDR"/></fo:block>
    <xsl:apply-templates select="test-info"/>
  </xsl:template>

  <xsl:template match="test-info">
    <fo:block space-before="6pt" font-weight="bold"><xsl:value-of select="test-information/file-name"/></fo:block>
    <xsl:for-each select="test-information/*[normalize-space(text()) and not(self::file-name)]">
      <fo:block><xsl:value-of select="local-name()"/><xsl:text>: </xsl:text><xsl:value-of select="."/></fo:block>
    </xsl:for-each>
    <xsl:for-each select="test-result//*[result]">
      <fo:block>
        <xsl:value-of select="@name"/>
        <xsl:for-each select="result">
          <xsl:text>, </xsl:text><xsl:value-of select="@name"/><xsl:text> </xsl:text>
          <xsl:choose>
            <xsl:when test="@formattedValue"><xsl:value-of select="@formattedValue"/></xsl:when>
            <xsl:otherwise><xsl:value-of select="."/></xsl:otherwise>
          </xsl:choose>
        </xsl:for-each>
      </fo:block>
    </xsl:for-each>
  </xsl:template>
</xsl:stylesheet>
