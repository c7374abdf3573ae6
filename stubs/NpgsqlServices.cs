// A stand-in, not a full provider: the package registry serves no Entity Framework 6 provider for
// PostgreSQL, so this one turns the command trees that the library's jobs produce into SQL and hands the
// commands on to Npgsql. Any other tree throws NotSupportedException naming it.
namespace Stubs
{
    using System;
    using System.Data;
    using System.Data.Common;
    using System.Data.Entity.Core.Common;
    using System.Data.Entity.Core.Common.CommandTrees;
    using System.Data.Entity.Core.Metadata.Edm;
    using System.IO;
    using System.Linq;
    using System.Xml;
    using Npgsql;

    public class NpgsqlServices : DbProviderServices
    {
        public static readonly NpgsqlServices Instance = new NpgsqlServices();

        /// <summary>
        /// Returns a fixed token and ignores the connection, whereas the Npgsql provider for Entity
        /// Framework 6 derives the token from the server version it connects to.
        /// </summary>
        protected override string GetDbProviderManifestToken(DbConnection connection) => "9";

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken) => new Manifest();

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            var command = new NpgsqlCommand();
            foreach (var parameter in commandTree.Parameters)
                command.Parameters.Add(new NpgsqlParameter(parameter.Key, DbTypeOf(parameter.Value)));
            command.CommandText = new SqlWriter(command).Write(commandTree);
            return CreateCommandDefinition(command);
        }

        // The six store types have the names of their DbType members.
        static DbType DbTypeOf(TypeUsage type) => (DbType)Enum.Parse(typeof(DbType), ((PrimitiveType)type.EdmType).PrimitiveTypeKind.ToString());
    }

    class Manifest : DbXmlEnabledProviderManifest
    {
        const string Facets = "<MaxLength DefaultValue=\"1073741823\" Constant=\"true\"/><Unicode DefaultValue=\"true\" Constant=\"true\"/><FixedLength DefaultValue=\"false\" Constant=\"true\"/>";
        /// <summary>
        /// Only six store types are declared, where the Npgsql provider maps many PostgreSQL types;
        /// a property of any other primitive kind finds no match in GetStoreType, and First throws.
        /// </summary>
        const string Xml = "<ProviderManifest Namespace=\"Npgsql\" xmlns=\"http://schemas.microsoft.com/ado/2006/04/edm/providermanifest\"><Types>"
            + "<Type Name=\"text\" PrimitiveTypeKind=\"String\"><FacetDescriptions>" + Facets + "</FacetDescriptions></Type>"
            + "<Type Name=\"bytea\" PrimitiveTypeKind=\"Binary\"><FacetDescriptions>" + Facets + "</FacetDescriptions></Type>"
            + "<Type Name=\"timestamp\" PrimitiveTypeKind=\"DateTime\"><FacetDescriptions><Precision Minimum=\"0\" Maximum=\"6\" DefaultValue=\"6\" Constant=\"false\"/></FacetDescriptions></Type>"
            + "<Type Name=\"int4\" PrimitiveTypeKind=\"Int32\"/><Type Name=\"bool\" PrimitiveTypeKind=\"Boolean\"/><Type Name=\"float8\" PrimitiveTypeKind=\"Double\"/>"
            + "</Types></ProviderManifest>";

        public Manifest() : base(XmlReader.Create(new StringReader(Xml))) { }

        public override TypeUsage GetEdmType(TypeUsage storeType) =>
            TypeUsage.CreateDefaultTypeUsage(PrimitiveType.GetEdmPrimitiveType(((PrimitiveType)storeType.EdmType).PrimitiveTypeKind));

        public override TypeUsage GetStoreType(TypeUsage edmType) =>
            TypeUsage.CreateDefaultTypeUsage(GetStoreTypes().First(t => t.PrimitiveTypeKind == ((PrimitiveType)edmType.EdmType).PrimitiveTypeKind));

        /// <summary>
        /// Every information request throws in this stub, while the Npgsql provider's manifest
        /// returns its store schema readers.
        /// </summary>
        protected override XmlReader GetDbInformation(string informationType) => throw new NotSupportedException(informationType);
    }

    /// <summary>
    /// Writes each relational node as a SELECT over its input's SELECT; constants go into the command as
    /// parameters.
    /// </summary>
    class SqlWriter
    {
        readonly NpgsqlCommand command;

        public SqlWriter(NpgsqlCommand command) { this.command = command; }

        public string Write(DbCommandTree tree)
        {
            switch (tree)
            {
                case DbQueryCommandTree query: return Query(query.Query);
                case DbInsertCommandTree insert:
                    var sets = insert.SetClauses.Cast<DbSetClause>();
                    return $"INSERT INTO {From(insert.Target)} ({Join(sets, c => Column(c))}) VALUES ({Join(sets, c => Sql(c.Value))})";
                case DbUpdateCommandTree update:
                    return $"UPDATE {From(update.Target)} SET {Join(update.SetClauses.Cast<DbSetClause>(), c => Column(c) + " = " + Sql(c.Value))} WHERE {Sql(update.Predicate)}";
                case DbDeleteCommandTree delete: return $"DELETE FROM {From(delete.Target)} WHERE {Sql(delete.Predicate)}";
            }
            throw new NotSupportedException(tree.CommandTreeKind.ToString());
        }

        string Query(DbExpression e)
        {
            switch (e)
            {
                case DbScanExpression scan: return "SELECT * FROM " + Table(scan);
                case DbFilterExpression filter: return $"SELECT * FROM {From(filter.Input)} WHERE {Sql(filter.Predicate)}";
                case DbProjectExpression project: return $"SELECT {Sql(project.Projection)} FROM {From(project.Input)}";
                case DbSortExpression sort:
                    return $"SELECT * FROM {From(sort.Input)} ORDER BY {Join(sort.SortOrder, k => Sql(k.Expression) + (k.Ascending ? "" : " DESC"))}";
                case DbLimitExpression limit: return $"SELECT * FROM ({Query(limit.Argument)}) AS \"limit\" LIMIT {Sql(limit.Limit)}";
            }
            throw new NotSupportedException(e.ExpressionKind.ToString());
        }

        string Sql(DbExpression e)
        {
            switch (e)
            {
                case DbPropertyExpression property: return Sql(property.Instance) + "." + Name(property.Property.Name);
                case DbVariableReferenceExpression variable: return Name(variable.VariableName);
                case DbParameterReferenceExpression parameter: return "@" + parameter.ParameterName;
                case DbConstantExpression constant:
                    var name = "c" + command.Parameters.Count;
                    command.Parameters.AddWithValue(name, constant.Value);
                    return "@" + name;
                case DbNullExpression _: return "NULL";
                case DbNotExpression not: return $"(NOT {Sql(not.Argument)})";
                case DbIsNullExpression isNull: return $"({Sql(isNull.Argument)} IS NULL)";
                case DbBinaryExpression binary when Operator(binary.ExpressionKind) != null:
                    return $"({Sql(binary.Left)} {Operator(binary.ExpressionKind)} {Sql(binary.Right)})";
                case DbNewInstanceExpression row when row.ResultType.EdmType is RowType type:
                    return Join(row.Arguments.Zip(type.Properties, (a, p) => Sql(a) + " AS " + Name(p.Name)), s => s);
            }
            throw new NotSupportedException(e.ExpressionKind.ToString());
        }

        static string Operator(DbExpressionKind kind)
        {
            switch (kind)
            {
                case DbExpressionKind.Equals: return "=";
                case DbExpressionKind.NotEquals: return "<>";
                case DbExpressionKind.LessThan: return "<";
                case DbExpressionKind.LessThanOrEquals: return "<=";
                case DbExpressionKind.GreaterThan: return ">";
                case DbExpressionKind.GreaterThanOrEquals: return ">=";
                case DbExpressionKind.And: return "AND";
                case DbExpressionKind.Or: return "OR";
            }
            return null;
        }

        string From(DbExpressionBinding input) =>
            (input.Expression is DbScanExpression scan ? Table(scan) : "(" + Query(input.Expression) + ")") + " AS " + Name(input.VariableName);

        static string Table(DbScanExpression scan) => Name(scan.Target.Table ?? scan.Target.Name);

        static string Column(DbSetClause clause) => Name(((DbPropertyExpression)clause.Property).Property.Name);

        /// <summary>
        /// Lower-cases every identifier before quoting, so "RoutineId" becomes "routineid"; the
        /// Npgsql provider quotes names with the case the model gives them.
        /// </summary>
        static string Name(string identifier) => "\"" + identifier.ToLowerInvariant() + "\"";

        static string Join<T>(System.Collections.Generic.IEnumerable<T> items, Func<T, string> sql) => string.Join(", ", items.Select(sql));
    }
}
