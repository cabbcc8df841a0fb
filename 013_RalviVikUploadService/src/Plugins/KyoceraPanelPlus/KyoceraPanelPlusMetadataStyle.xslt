<?xml version="1.0" encoding="utf-8"?>
<!-- Turns a Kyocera PanelPlus metadata file (<KyoceraPanelPlusMetadata> with <CustomData> fields and
     <SystemData>, see KyoceraPanelPlusMetadata.cs) into the <GenericMFPMetadata> layout. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="xml" indent="yes"/>
  <xsl:template match="/KyoceraPanelPlusMetadata">
    <GenericMFPMetadata>
      <xsl:apply-templates select="CustomData"/>
      <xsl:apply-templates select="SystemData"/>
    </GenericMFPMetadata>
  </xsl:template>
  <xsl:template match="CustomData">
    <CustomData>
      <xsl:for-each select="Field">
        <Field>
          <Name><xsl:value-of select="Name"/></Name>
          <Value><xsl:value-of select="Value"/></Value>
          <Type><xsl:value-of select="Type"/></Type>
        </Field>
      </xsl:for-each>
    </CustomData>
  </xsl:template>
  <xsl:template match="SystemData">
    <SystemData>
      <xsl:copy-of select="PageCount|ScanDateUTC|ContentType|MachineId|FileCabinet|DeviceName"/>
    </SystemData>
  </xsl:template>
</xsl:stylesheet>
