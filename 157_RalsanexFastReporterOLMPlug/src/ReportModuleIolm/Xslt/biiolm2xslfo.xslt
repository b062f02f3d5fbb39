<?xml version="1.0" encoding="utf-8"?>
<!-- The bidirectional iOLM report body, laid in the common report frame (242): for each test of the summary (the MXP iOLM export,
     203) its file and fiber, then each of its results with its value and status. Plainest working form. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:fo="http://www.w3.org/1999/XSL/Format">
  <xsl:template match="test-summary">
    <fo:block font-weight="bold">iOLM BDR</fo:block>
    <xsl:apply-templates select="test-info"/>
  </xsl:template>

  <xsl:template match="test-info">
    <fo:block space-before="6pt" font-weight="bold"><xsl:value-of select="test-information/file-name"/></fo:block>
    <fo:block><xsl:value-of select="test-information/fiber-id"/></fo:block>
    <xsl:for-each select="test-result//result[string(.)]">
      <fo:block><xsl:value-of select="@name"/><xsl:text>: </xsl:text><xsl:value-of select="."/></fo:block>
    </xsl:for-each>
  </xsl:template>
</xsl:stylesheet>
