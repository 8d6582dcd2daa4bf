// Stand-in for an EF4 (System.Data.Entity) provider for PostgreSQL, which no registry serves. It writes SQL
// for the command trees that MessageBoard.DAL's queries and saves produce, and no others, and hands
// connections, commands and parameters on to Npgsql.
using System;
using System.Data.Common;
using System.Data.Common.CommandTrees;
using System.Data.Metadata.Edm;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using Npgsql;

namespace PgEf4Provider
{
    public sealed class PgFactory : DbProviderFactory, IServiceProvider
    {
        public static readonly PgFactory Instance = new PgFactory();

        static PgFactory()
        {
            // Mono's System.Data.Entity lacks its embedded schema files; EF6's assembly holds the same ones.
            AppDomain.CurrentDomain.ResourceResolve += (sender, args) => args.Name.StartsWith("System.Data.Resources.")
                ? Assembly.Load("EntityFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")
                : null;
        }

        public override DbConnection CreateConnection()
        {
            return new NpgsqlConnection();
        }

        public object GetService(Type serviceType)
        {
            return serviceType == typeof(DbProviderServices) ? PgServices.Instance : null;
        }
    }

    sealed class PgServices : DbProviderServices
    {
        internal static readonly PgServices Instance = new PgServices();

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            return "pg";
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return new PgManifest();
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest manifest, DbCommandTree tree)
        {
            var command = new NpgsqlCommand();
            foreach (var parameter in tree.Parameters)
            {
                command.Parameters.Add(new NpgsqlParameter { ParameterName = parameter.Key });
            }
            command.CommandText = new SqlWriter(command, manifest).Write(tree);
            return CreateCommandDefinition(command);
        }
    }

    /// <summary>
    /// Only four store types and no functions are declared here, while PostgreSQL has many more. An
    /// EDM primitive kind other than Int32, Boolean, String or DateTime has no store type, so the
    /// First call in GetStoreType throws InvalidOperationException.
    /// </summary>
    sealed class PgManifest : DbXmlEnabledProviderManifest
    {
        const string Types = "<ProviderManifest Namespace=\"PG\" xmlns=\"http://schemas.microsoft.com/ado/2006/04/edm/providermanifest\"><Types>"
            + "<Type Name=\"int4\" PrimitiveTypeKind=\"Int32\"/><Type Name=\"bool\" PrimitiveTypeKind=\"Boolean\"/>"
            + "<Type Name=\"text\" PrimitiveTypeKind=\"String\"><FacetDescriptions><MaxLength Constant=\"true\" DefaultValue=\"1073741823\"/>"
            + "<Unicode Constant=\"true\" DefaultValue=\"true\"/><FixedLength Constant=\"true\" DefaultValue=\"false\"/></FacetDescriptions></Type>"
            + "<Type Name=\"timestamp\" PrimitiveTypeKind=\"DateTime\"><FacetDescriptions><Precision Constant=\"true\" DefaultValue=\"6\"/>"
            + "</FacetDescriptions></Type>"
            + "</Types><Functions/></ProviderManifest>";

        public PgManifest() : base(XmlReader.Create(new StringReader(Types)))
        {
        }

        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            var kind = ((PrimitiveType)storeType.EdmType).PrimitiveTypeKind;
            return TypeUsage.CreateDefaultTypeUsage(PrimitiveType.GetEdmPrimitiveType(kind));
        }

        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            var kind = ((PrimitiveType)edmType.EdmType).PrimitiveTypeKind;
            return TypeUsage.CreateDefaultTypeUsage(GetStoreTypes().First(t => t.PrimitiveTypeKind == kind));
        }

        /// <summary>
        /// This stub serves no store schema information and throws for every request. A full
        /// provider returns the schema definition and mapping XML here.
        /// </summary>
        protected override XmlReader GetDbInformation(string informationType)
        {
            throw new NotSupportedException(informationType);
        }
    }

    /// <summary>
    /// Writes one SQL statement for a command tree, a nested SELECT per node; every constant becomes a parameter.
    /// </summary>
    sealed class SqlWriter
    {
        readonly NpgsqlCommand command;
        readonly DbProviderManifest manifest;

        public SqlWriter(NpgsqlCommand command, DbProviderManifest manifest)
        {
            this.command = command;
            this.manifest = manifest;
        }

        public string Write(DbCommandTree tree)
        {
            var query = tree as DbQueryCommandTree;
            if (query != null)
            {
                return Sql(query.Query);
            }
            var insert = tree as DbInsertCommandTree;
            if (insert != null)
            {
                var clauses = insert.SetClauses.Cast<DbSetClause>().ToList();
                return "INSERT INTO " + From(insert.Target) + " (" + string.Join(", ", clauses.Select(c => Column(c)))
                    + ") VALUES (" + string.Join(", ", clauses.Select(c => Sql(c.Value))) + ")"
                    + (insert.Returning == null ? "" : " RETURNING " + Columns(insert.Returning));
            }
            // Any tree that is neither a query nor an insert is cast to an update. Delete and
            // function trees therefore end in InvalidCastException, where a full provider writes
            // DELETE or a function call for them.
            var update = (DbUpdateCommandTree)tree;
            return "UPDATE " + From(update.Target) + " SET "
                + string.Join(", ", update.SetClauses.Cast<DbSetClause>().Select(c => Column(c) + " = " + Sql(c.Value)))
                + " WHERE " + Sql(update.Predicate);
        }

        string Sql(DbExpression e)
        {
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Project:
                    var project = (DbProjectExpression)e;
                    return "SELECT " + Columns(project.Projection) + " FROM " + From(project.Input);
                case DbExpressionKind.Filter:
                    var filter = (DbFilterExpression)e;
                    return "SELECT * FROM " + From(filter.Input) + " WHERE " + Sql(filter.Predicate);
                case DbExpressionKind.Skip:
                    var skip = (DbSkipExpression)e;
                    return "SELECT * FROM " + From(skip.Input) + " ORDER BY "
                        + string.Join(", ", skip.SortOrder.Select(k => Sql(k.Expression) + (k.Ascending ? "" : " DESC")))
                        + " OFFSET " + Sql(skip.Count);
                case DbExpressionKind.Limit:
                    var limit = (DbLimitExpression)e;
                    return "SELECT * FROM (" + Sql(limit.Argument) + ") AS \"Limit\" LIMIT " + Sql(limit.Limit);
                case DbExpressionKind.GroupBy:
                    var group = (DbGroupByExpression)e;
                    var row = (RowType)((CollectionType)e.ResultType.EdmType).TypeUsage.EdmType;
                    return "SELECT " + string.Join(", ", group.Aggregates.Cast<DbFunctionAggregate>().Select((a, i) =>
                            "CAST(" + a.Function.Name.ToUpperInvariant() + "(" + Sql(a.Arguments[0]) + ") AS "
                            + manifest.GetStoreType(a.ResultType).EdmType.Name + ") AS " + Quote(row.Properties[i].Name)))
                        + " FROM " + From(group.Input.Expression, group.Input.VariableName);
                case DbExpressionKind.Scan:
                    return Quote(((DbScanExpression)e).Target.Name);
                case DbExpressionKind.Property:
                    var property = (DbPropertyExpression)e;
                    return Sql(property.Instance) + "." + Quote(property.Property.Name);
                case DbExpressionKind.VariableReference:
                    return Quote(((DbVariableReferenceExpression)e).VariableName);
                case DbExpressionKind.ParameterReference:
                    return "@" + ((DbParameterReferenceExpression)e).ParameterName;
                case DbExpressionKind.Constant:
                    var name = "c" + command.Parameters.Count;
                    command.Parameters.AddWithValue(name, ((DbConstantExpression)e).Value);
                    return "@" + name;
                case DbExpressionKind.Equals:
                    var comparison = (DbComparisonExpression)e;
                    return "(" + Sql(comparison.Left) + " = " + Sql(comparison.Right) + ")";
                case DbExpressionKind.And:
                    var and = (DbAndExpression)e;
                    return "(" + Sql(and.Left) + " AND " + Sql(and.Right) + ")";
            }
            // Only the kinds in the switch above are written. Any other kind, such as a sort, a
            // join or a comparison other than Equals, throws NotSupportedException, where a full
            // provider writes SQL for it.
            throw new NotSupportedException(e.ExpressionKind.ToString());
        }

        string Columns(DbExpression newRow)
        {
            var row = (RowType)newRow.ResultType.EdmType;
            return string.Join(", ", ((DbNewInstanceExpression)newRow).Arguments
                .Select((a, i) => Sql(a) + " AS " + Quote(row.Properties[i].Name)));
        }

        string From(DbExpressionBinding binding)
        {
            return From(binding.Expression, binding.VariableName);
        }

        string From(DbExpression input, string name)
        {
            return (input.ExpressionKind == DbExpressionKind.Scan ? Sql(input) : "(" + Sql(input) + ")") + " AS " + Quote(name);
        }

        static string Column(DbSetClause clause)
        {
            return Quote(((DbPropertyExpression)clause.Property).Property.Name);
        }

        static string Quote(string name)
        {
            return "\"" + name + "\"";
        }
    }
}
