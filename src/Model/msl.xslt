<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:c="http://schemas.microsoft.com/ado/2009/11/edm" xmlns="http://schemas.microsoft.com/ado/2009/11/mapping/cs" exclude-result-prefixes="c">
<!-- The mapping: each entity set to the store set of the same name, each property to the column of the same name. -->
<xsl:template match="/c:Schema"><Mapping Space="C-S"><EntityContainerMapping StorageEntityContainer="Store" CdmEntityContainer="{c:EntityContainer/@Name}">
<xsl:for-each select="c:EntityContainer/c:EntitySet"><xsl:variable name="t" select="substring-after(@EntityType,'.')"/>
<EntitySetMapping Name="{@Name}"><EntityTypeMapping TypeName="{/c:Schema/@Namespace}.{$t}"><MappingFragment StoreEntitySet="{@Name}">
<xsl:for-each select="/c:Schema/c:EntityType[@Name=$t]/c:Property"><ScalarProperty Name="{@Name}" ColumnName="{@Name}"/></xsl:for-each>
</MappingFragment></EntityTypeMapping></EntitySetMapping></xsl:for-each>
</EntityContainerMapping></Mapping></xsl:template>
</xsl:stylesheet>
