<?xml version="1.0" encoding="utf-8"?>
<!-- Report document (REPORT, sections with a TITLE, LINE label/value, TABLE rows of ITEMs) to plain text. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="text" encoding="utf-8"/>
  <xsl:template match="/*" priority="2">
    <xsl:value-of select="TITLE"/><xsl:text>&#10;&#10;</xsl:text>
    <xsl:apply-templates select="*[name() != 'TITLE']"/>
  </xsl:template>
  <xsl:template match="*[*]">
    <xsl:text>&#10;</xsl:text><xsl:value-of select="TITLE"/><xsl:text>&#10;</xsl:text>
    <xsl:apply-templates select="*[name() != 'TITLE']"/>
  </xsl:template>
  <xsl:template match="LINE" priority="1">
    <xsl:value-of select="LABEL"/><xsl:value-of select="VALUE"/><xsl:text>&#10;</xsl:text>
  </xsl:template>
  <xsl:template match="TABLE" priority="1">
    <xsl:for-each select="ROW">
      <xsl:for-each select="ITEM">
        <xsl:if test="position() &gt; 1"><xsl:text>&#9;</xsl:text></xsl:if>
        <xsl:value-of select="."/>
      </xsl:for-each>
      <xsl:text>&#10;</xsl:text>
    </xsl:for-each>
  </xsl:template>
  <xsl:template match="COLUMN_HEADER|ROW_HEADER" priority="1"/>
  <xsl:template match="*">
    <xsl:value-of select="."/><xsl:text>&#10;</xsl:text>
  </xsl:template>
</xsl:stylesheet>
