<?xml version="1.0" encoding="utf-8"?>
<!-- The compact report (REPORT, its SECTIONs, TITLEs, LINEs of a LABEL and a VALUE, TABLEs of ROWs of ITEMs) as text
     (ReportFormatterCompactText): a title, a line or a table row a line, a row's items separated by tabs. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="text" encoding="utf-8"/>

  <xsl:template match="/">
    <xsl:apply-templates select="*"/>
  </xsl:template>

  <!-- A section's title is added last (ReportSection): it is shown first. -->
  <xsl:template match="SECTION">
    <xsl:value-of select="'&#13;&#10;'"/>
    <xsl:apply-templates select="TITLE"/>
    <xsl:apply-templates select="*[not(self::TITLE)]"/>
  </xsl:template>

  <xsl:template match="*[LABEL or VALUE]">
    <xsl:value-of select="normalize-space(LABEL)"/>
    <xsl:value-of select="' '"/>
    <xsl:value-of select="normalize-space(VALUE)"/>
    <xsl:value-of select="'&#13;&#10;'"/>
  </xsl:template>

  <xsl:template match="ROW">
    <xsl:for-each select="ITEM">
      <xsl:value-of select="normalize-space(.)"/>
      <xsl:if test="position() != last()">
        <xsl:value-of select="'&#9;'"/>
      </xsl:if>
    </xsl:for-each>
    <xsl:value-of select="'&#13;&#10;'"/>
  </xsl:template>

  <xsl:template match="*[not(*)]">
    <xsl:if test="normalize-space(.) != ''">
      <xsl:value-of select="normalize-space(.)"/>
      <xsl:value-of select="'&#13;&#10;'"/>
    </xsl:if>
  </xsl:template>

  <!-- Pictures (a graph's file), and a table's header and column label flags, are not text. -->
  <xsl:template match="LOGO | IMAGE | COLUMN_HEADER | ROW_HEADER | COLUMN_LABEL" priority="2"/>

  <xsl:template match="*">
    <xsl:apply-templates select="*"/>
  </xsl:template>
</xsl:stylesheet>
