<?xml version="1.0" encoding="UTF-8"?>
<!-- Turns sample.xml into XSL-FO: a heading from the title, then one line per item. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:fo="http://www.w3.org/1999/XSL/Format">
  <xsl:param name="currency" select="'EUR'"/>
  <xsl:template match="/catalog">
    <fo:root>
      <fo:layout-master-set>
        <fo:simple-page-master master-name="A4" page-width="210mm" page-height="297mm" margin="20mm">
          <fo:region-body/>
        </fo:simple-page-master>
      </fo:layout-master-set>
      <fo:page-sequence master-reference="A4">
        <fo:flow flow-name="xsl-region-body">
          <fo:block font-family="Helvetica" font-size="20pt" font-weight="bold" space-after="12pt"><xsl:value-of select="@title"/></fo:block>
          <xsl:apply-templates select="item"/>
          <fo:block font-style="italic" space-before="12pt"><xsl:value-of select="count(item)"/> items</fo:block>
        </fo:flow>
      </fo:page-sequence>
    </fo:root>
  </xsl:template>
  <xsl:template match="item">
    <fo:block font-family="Times" font-size="12pt"><xsl:value-of select="."/>: <xsl:value-of select="@price"/><xsl:text> </xsl:text><xsl:value-of select="$currency"/></fo:block>
  </xsl:template>
</xsl:stylesheet>
