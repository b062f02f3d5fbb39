<?xml version="1.0" encoding="utf-8"?>
<!-- Report document (REPORT, sections with a TITLE, LINE label/value, TABLE rows of ITEMs) to comma-separated values, one quoted field a cell. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="text" encoding="utf-8"/>
  <xsl:template match="/*" priority="2">
    <xsl:call-template name="field"><xsl:with-param name="text" select="TITLE"/></xsl:call-template>
    <xsl:text>&#10;</xsl:text>
    <xsl:apply-templates select="*[name() != 'TITLE']"/>
  </xsl:template>
  <xsl:template match="*[*]">
    <xsl:call-template name="field"><xsl:with-param name="text" select="TITLE"/></xsl:call-template>
    <xsl:text>&#10;</xsl:text>
    <xsl:apply-templates select="*[name() != 'TITLE']"/>
  </xsl:template>
  <xsl:template match="LINE" priority="1">
    <xsl:call-template name="field"><xsl:with-param name="text" select="LABEL"/></xsl:call-template>
    <xsl:text>,</xsl:text>
    <xsl:call-template name="field"><xsl:with-param name="text" select="VALUE"/></xsl:call-template>
    <xsl:text>&#10;</xsl:text>
  </xsl:template>
  <xsl:template match="TABLE" priority="1">
    <xsl:for-each select="ROW">
      <xsl:for-each select="ITEM">
        <xsl:if test="position() &gt; 1"><xsl:text>,</xsl:text></xsl:if>
        <xsl:call-template name="field"><xsl:with-param name="text" select="."/></xsl:call-template>
      </xsl:for-each>
      <xsl:text>&#10;</xsl:text>
    </xsl:for-each>
  </xsl:template>
  <xsl:template match="COLUMN_HEADER|ROW_HEADER" priority="1"/>
  <xsl:template match="*">
    <xsl:call-template name="field"><xsl:with-param name="text" select="."/></xsl:call-template>
    <xsl:text>&#10;</xsl:text>
  </xsl:template>
  <!-- A field in double quotes, its own double quotes doubled. -->
  <xsl:template name="field">
    <xsl:param name="text"/>
    <xsl:text>"</xsl:text>
    <xsl:call-template name="quotes"><xsl:with-param name="text" select="string($text)"/></xsl:call-template>
    <xsl:text>"</xsl:text>
  </xsl:template>
  <xsl:template name="quotes">
    <xsl:param name="text"/>
    <xsl:choose>
      <xsl:when test="contains($text, '&quot;')">
        <xsl:value-of select="substring-before($text, '&quot;')"/><xsl:text>""</xsl:text>
        <xsl:call-template name="quotes"><xsl:with-param name="text" select="substring-after($text, '&quot;')"/></xsl:call-template>
      </xsl:when>
      <xsl:otherwise><xsl:value-of select="$text"/></xsl:otherwise>
    </xsl:choose>
  </xsl:template>
</xsl:stylesheet>
