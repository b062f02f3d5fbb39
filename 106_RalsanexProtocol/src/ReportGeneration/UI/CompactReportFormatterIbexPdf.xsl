<?xml version="1.0" encoding="utf-8"?>
<!-- The compact report (REPORT, its SECTIONs, TITLEs, LINEs of a LABEL and a VALUE, TABLEs of ROWs of ITEMs, IMAGEs) as XSL-FO
     for the PDF report (ReportFormatDataPdf, through xslfo's FODocument): one block a title, a line, a table row or a graph, in the
     fonts and sizes the parameters give, under the date of the day. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:fo="http://www.w3.org/1999/XSL/Format">
  <xsl:output method="xml" encoding="utf-8"/>
  <xsl:param name="TODAY"/>
  <xsl:param name="TITLE_FONT_TYPE" select="'Helvetica'"/>
  <xsl:param name="TITLE_FONT_SIZE" select="'14pt'"/>
  <xsl:param name="SECTION_TITLE_FONT_TYPE" select="'Helvetica'"/>
  <xsl:param name="SECTION_TITLE_FONT_SIZE" select="'11pt'"/>
  <xsl:param name="USUAL_FONT_TYPE" select="'Helvetica'"/>
  <xsl:param name="USUAL_FONT_SIZE" select="'9pt'"/>

  <xsl:template match="/">
    <fo:root>
      <fo:layout-master-set>
        <fo:simple-page-master master-name="page" page-height="11in" page-width="8.5in" margin="0.5in">
          <fo:region-body/>
        </fo:simple-page-master>
      </fo:layout-master-set>
      <fo:page-sequence master-reference="page">
        <fo:flow flow-name="xsl-region-body" font-family="{$USUAL_FONT_TYPE}" font-size="{$USUAL_FONT_SIZE}">
          <fo:block text-align="end"><xsl:value-of select="$TODAY"/></fo:block>
          <xsl:apply-templates select="*"/>
        </fo:flow>
      </fo:page-sequence>
    </fo:root>
  </xsl:template>

  <xsl:template match="REPORT/TITLE" priority="1">
    <fo:block font-family="{$TITLE_FONT_TYPE}" font-size="{$TITLE_FONT_SIZE}" font-weight="bold" space-after="6pt">
      <xsl:value-of select="normalize-space(.)"/>
    </fo:block>
  </xsl:template>

  <xsl:template match="SECTION/TITLE" priority="1">
    <fo:block font-family="{$SECTION_TITLE_FONT_TYPE}" font-size="{$SECTION_TITLE_FONT_SIZE}" font-weight="bold" space-before="6pt">
      <xsl:value-of select="normalize-space(.)"/>
    </fo:block>
  </xsl:template>

  <!-- A section's title is added last (ReportSection): it is shown first. -->
  <xsl:template match="SECTION">
    <xsl:apply-templates select="TITLE"/>
    <xsl:apply-templates select="*[not(self::TITLE)]"/>
  </xsl:template>

  <!-- A graph (an IMAGE holds its file's path), in a container as high as the picture, which the lines after follow. -->
  <xsl:template match="IMAGE" priority="2">
    <fo:block-container height="3.5in" space-before="6pt">
      <fo:block>
        <fo:external-graphic src="url('{translate(normalize-space(.), '\', '/')}')" content-width="7in" content-height="3.3in"/>
      </fo:block>
    </fo:block-container>
  </xsl:template>

  <xsl:template match="*[LABEL or VALUE]">
    <fo:block>
      <xsl:value-of select="normalize-space(LABEL)"/>
      <xsl:value-of select="' '"/>
      <xsl:value-of select="normalize-space(VALUE)"/>
    </fo:block>
  </xsl:template>

  <xsl:template match="ROW">
    <fo:block>
      <xsl:for-each select="ITEM">
        <xsl:value-of select="normalize-space(.)"/>
        <xsl:if test="position() != last()">
          <xsl:value-of select="'    '"/>
        </xsl:if>
      </xsl:for-each>
    </fo:block>
  </xsl:template>

  <xsl:template match="*[not(*)]">
    <xsl:if test="normalize-space(.) != ''">
      <fo:block><xsl:value-of select="normalize-space(.)"/></fo:block>
    </xsl:if>
  </xsl:template>

  <!-- A table's header and column label flags are not text. -->
  <xsl:template match="LOGO | COLUMN_HEADER | ROW_HEADER | COLUMN_LABEL" priority="2"/>

  <xsl:template match="*">
    <xsl:apply-templates select="*"/>
  </xsl:template>
</xsl:stylesheet>
