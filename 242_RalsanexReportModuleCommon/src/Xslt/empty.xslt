<?xml version="1.0" encoding="utf-8"?>
<!-- The skeleton that the generated variables, styles and resources stylesheets are written into. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:fo="http://www.w3.org/1999/XSL/Format">
</xsl:stylesheet>
