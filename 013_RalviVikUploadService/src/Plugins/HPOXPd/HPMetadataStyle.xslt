<?xml version="1.0" encoding="utf-8"?>
<!-- Turns an HP OXPd scan's metadata file (*.metadata.xml) into the <GenericMFPMetadata> layout.
     Read in its plainest form: under the file's root element, a <CustomData> list of
     <Field><Name/><Value/><Type>TEXT|NUMERIC|DATE</Type></Field> and a <SystemData> element with
     the scan's PageCount, ScanDateUTC, ContentType, MachineId, FileCabinet, DeviceName, Filename. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="xml" indent="yes"/>
  <xsl:template match="/*">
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
      <xsl:copy-of select="PageCount|ScanDateUTC|ContentType|MachineId|FileCabinet|DeviceName|Filename"/>
    </SystemData>
  </xsl:template>
</xsl:stylesheet>
