<?xml version="1.0" encoding="utf-8"?>
<!-- The HTML report of the CD/PMD fibers (ConverterToHtml.BuildXML's Reports document): one page, a heading per
     report, and per section a table of its fields, each under the localized name the document gives it. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" indent="yes" encoding="utf-8"/>

  <xsl:template match="/Reports" priority="2">
    <html>
      <head><title><xsl:value-of select="@Name"/></title></head>
      <body>
        <h1><xsl:value-of select="@Name"/></h1>
        <xsl:apply-templates select="Report"/>
      </body>
    </html>
  </xsl:template>

  <xsl:template match="Report" priority="2">
    <h2><xsl:value-of select="@Name"/> - <xsl:value-of select="GeneralInformation/Filename"/></h2>
    <xsl:apply-templates select="*"/>
  </xsl:template>

  <!-- A section: its fields in a table, then its subsections. -->
  <xsl:template match="*[*]">
    <h3><xsl:value-of select="@Name"/></h3>
    <table border="1" cellpadding="3">
      <xsl:apply-templates select="*[not(*)]"/>
    </table>
    <xsl:apply-templates select="*[*]"/>
  </xsl:template>

  <!-- A field: its name, its value and its unit. -->
  <xsl:template match="*[not(*)]">
    <tr>
      <td><xsl:value-of select="@Name"/></td>
      <td><xsl:value-of select="."/><xsl:if test="@Units"><xsl:text> </xsl:text><xsl:value-of select="@Units"/></xsl:if></td>
    </tr>
  </xsl:template>
</xsl:stylesheet>
