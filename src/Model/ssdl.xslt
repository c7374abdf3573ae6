<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:c="http://schemas.microsoft.com/ado/2009/11/edm" xmlns="http://schemas.microsoft.com/ado/2009/11/edm/ssdl" exclude-result-prefixes="c">
<!-- The store schema: the CSDL's types and associations, a table a type, PostgreSQL store types. -->
<xsl:template match="*"><xsl:element name="{local-name()}"><xsl:copy-of select="@*"/><xsl:apply-templates/></xsl:element></xsl:template>
<xsl:template match="c:Schema"><Schema Namespace="{@Namespace}.Store" Alias="Self" Provider="Npgsql" ProviderManifestToken="9"><xsl:apply-templates/></Schema></xsl:template>
<xsl:template match="c:EntityContainer"><EntityContainer Name="Store"><xsl:apply-templates/></EntityContainer></xsl:template>
<xsl:template match="c:EntitySet"><EntitySet Name="{@Name}" EntityType="{@EntityType}" Table="{substring-after(@EntityType,'.')}"/></xsl:template>
<xsl:template match="c:Property"><Property Name="{@Name}" Type="{substring-before(substring-after('String=text;Int32=int4;Boolean=bool;DateTime=timestamp;Double=float8;Binary=bytea;',concat(@Type,'=')),';')}"><xsl:copy-of select="@Nullable"/></Property></xsl:template>
<xsl:template match="c:NavigationProperty"/>
</xsl:stylesheet>
