<?xml version="1.0" encoding="utf-8"?>
<!-- The common report frame: an A4 page with the logo, the report description and date in the header, the signature
     and the page number in the footer; the report's own templates fill the body from its summary. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:fo="http://www.w3.org/1999/XSL/Format">
  <xsl:template match="/">
    <fo:root>
      <fo:layout-master-set>
        <fo:simple-page-master master-name="page" page-height="29.7cm" page-width="21cm" margin="1cm">
          <fo:region-body margin-top="2cm" margin-bottom="1.5cm"/>
          <fo:region-before extent="2cm"/>
          <fo:region-after extent="1.5cm"/>
        </fo:simple-page-master>
      </fo:layout-master-set>
      <fo:page-sequence master-reference="page">
        <fo:static-content flow-name="xsl-region-before">
          <fo:block xsl:use-attribute-sets="Header">
            <fo:external-graphic src="url(data:application/ibex-image,Logo)" content-width="{$METADATA_IMAGECONTENTSIZE}"/>
            <xsl:value-of select="$METADATA_REPORTDESCRIPTION"/>
          </fo:block>
          <fo:block xsl:use-attribute-sets="Header"><xsl:value-of select="$METADATA_DATE"/></fo:block>
        </fo:static-content>
        <fo:static-content flow-name="xsl-region-after">
          <fo:block xsl:use-attribute-sets="Footer"><xsl:value-of select="$METADATA_SIGNATURE"/></fo:block>
          <fo:block xsl:use-attribute-sets="Footer" text-align="end"><xsl:call-template name="FormatPageNumber"/></fo:block>
        </fo:static-content>
        <fo:flow flow-name="xsl-region-body">
          <fo:block xsl:use-attribute-sets="Default"><xsl:apply-templates/></fo:block>
          <fo:block id="end"/>
        </fo:flow>
      </fo:page-sequence>
    </fo:root>
  </xsl:template>
</xsl:stylesheet>
