<?xml version="1.0" encoding="utf-8"?>
<!-- Report document (REPORT, sections with a TITLE, LINE label/value, TABLE rows of ITEMs) to HTML; ReportFormatPdf hands this page to htmldoc. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8"/>
  <xsl:template match="/*" priority="2">
    <html>
      <head><title><xsl:value-of select="TITLE"/></title></head>
      <body>
        <h1><xsl:value-of select="TITLE"/></h1>
        <xsl:apply-templates select="*[name() != 'TITLE']"/>
      </body>
    </html>
  </xsl:template>
  <xsl:template match="*[*]">
    <h2><xsl:value-of select="TITLE"/></h2>
    <xsl:apply-templates select="*[name() != 'TITLE']"/>
  </xsl:template>
  <xsl:template match="LINE" priority="1">
    <p><b><xsl:value-of select="LABEL"/></b><xsl:text> </xsl:text><xsl:value-of select="VALUE"/></p>
  </xsl:template>
  <xsl:template match="TABLE" priority="1">
    <table border="1" cellpadding="2" cellspacing="0">
      <xsl:for-each select="ROW">
        <tr>
          <xsl:variable name="headerRow" select="position() = 1 and ../ROW_HEADER = 'Yes'"/>
          <xsl:for-each select="ITEM">
            <xsl:choose>
              <xsl:when test="$headerRow or (position() = 1 and ../../COLUMN_HEADER = 'Yes')"><th><xsl:value-of select="."/></th></xsl:when>
              <xsl:otherwise><td><xsl:value-of select="."/></td></xsl:otherwise>
            </xsl:choose>
          </xsl:for-each>
        </tr>
      </xsl:for-each>
    </table>
  </xsl:template>
  <xsl:template match="COLUMN_HEADER|ROW_HEADER" priority="1"/>
  <xsl:template match="*">
    <p><xsl:value-of select="."/></p>
  </xsl:template>
</xsl:stylesheet>
