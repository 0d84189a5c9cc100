<?xml version="1.0" encoding="utf-8"?>
<!-- Turns a model's LXFML into its parts list: one line for each part (design ID and material) with how many the model holds. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="text" encoding="utf-8"/>
  <xsl:key name="part" match="Brick/Part" use="concat(@designID, ' ', @materials)"/>
  <xsl:template match="/">
    <xsl:for-each select="LXFML/Bricks/Brick/Part[generate-id() = generate-id(key('part', concat(@designID, ' ', @materials))[1])]">
      <xsl:value-of select="concat(count(key('part', concat(@designID, ' ', @materials))), ' x ', @designID, ' (', @materials, ')&#10;')"/>
    </xsl:for-each>
  </xsl:template>
</xsl:stylesheet>
