<?xml version="1.0" encoding="utf-8"?>
<!-- The FIP report page (single and multi fiber): each block of the report XML a titled section, its fields a table of
     name and value; the image fields (paths in the image folder beside the report) are shown as images. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" indent="yes"/>
  <xsl:template match="/">
    <html>
      <head><title><xsl:value-of select="//ReportTitle"/></title></head>
      <body><xsl:apply-templates select="*"/></body>
    </html>
  </xsl:template>
  <xsl:template match="*[*]">
    <div>
      <h3><xsl:value-of select="local-name()"/></h3>
      <table border="1">
        <xsl:apply-templates select="*[not(*)]"/>
      </table>
      <xsl:apply-templates select="*[*]"/>
    </div>
  </xsl:template>
  <xsl:template match="*[not(*)]">
    <tr>
      <td><xsl:value-of select="local-name()"/></td>
      <td>
        <xsl:choose>
          <xsl:when test="contains(., '_files')"><img src="{.}"/></xsl:when>
          <xsl:otherwise><xsl:value-of select="."/></xsl:otherwise>
        </xsl:choose>
      </td>
    </tr>
  </xsl:template>
</xsl:stylesheet>
