// Stand-in for an Entity Framework 6 provider for PostgreSQL (such as EntityFramework6.Npgsql), which no
// registry serves here. It turns the command trees the model's jobs produce into PostgreSQL text, with
// every value a parameter, and runs them through Npgsql; any other expression kind is not supported.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.IO;
using System.Linq;
using System.Xml;
using Npgsql;
namespace Stubs
{
    public sealed class NpgsqlServices : DbProviderServices
    {
        public static readonly NpgsqlServices Instance = new NpgsqlServices();

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            NpgsqlCommand command = new NpgsqlCommand();
            foreach (KeyValuePair<string, TypeUsage> parameter in commandTree.Parameters)
            {
                command.Parameters.Add(new NpgsqlParameter { ParameterName = parameter.Key });
            }
            command.CommandText = new SqlWriter(command, providerManifest).Write(commandTree);
            return this.CreateCommandDefinition(command);
        }

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            // This stub always throws, whereas the real provider asks the connected server for its
            // version and returns that as the token.
            throw new NotSupportedException("GetDbProviderManifestToken");
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            // manifestToken is ignored here and every token gives the same fixed manifest, while
            // the real provider builds its manifest for the server version in the token.
            return new Manifest();
        }
    }

    /// <summary>
    /// The store types that Model.ssdl uses, each with the EDM primitive type it stands for.
    /// </summary>
    internal sealed class Manifest : DbXmlEnabledProviderManifest
    {
        /// <summary>
        /// Only four store types are listed here, far fewer than the real provider's manifest,
        /// which also maps PostgreSQL types such as varchar, bool and int8.
        /// </summary>
        private const string Types = "<ProviderManifest Namespace=\"Npgsql\" xmlns=\"http://schemas.microsoft.com/ado/2006/04/edm/providermanifest\"><Types>"
            + "<Type Name=\"int4\" PrimitiveTypeKind=\"Int32\" />"
            + "<Type Name=\"float8\" PrimitiveTypeKind=\"Double\" />"
            + "<Type Name=\"timestamp\" PrimitiveTypeKind=\"DateTime\"><FacetDescriptions><Precision DefaultValue=\"6\" Constant=\"true\" /></FacetDescriptions></Type>"
            + "<Type Name=\"text\" PrimitiveTypeKind=\"String\"><FacetDescriptions><MaxLength DefaultValue=\"1073741823\" Constant=\"true\" />"
            + "<Unicode DefaultValue=\"true\" Constant=\"true\" /><FixedLength DefaultValue=\"false\" Constant=\"true\" /></FacetDescriptions></Type>"
            + "</Types></ProviderManifest>";

        public Manifest()
            : base(XmlReader.Create(new StringReader(Types)))
        {
        }

        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            return TypeUsage.CreateDefaultTypeUsage(PrimitiveType.GetEdmPrimitiveType(((PrimitiveType)storeType.EdmType).PrimitiveTypeKind));
        }

        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            PrimitiveTypeKind kind = ((PrimitiveType)edmType.EdmType).PrimitiveTypeKind;
            return TypeUsage.CreateDefaultTypeUsage(this.GetStoreTypes().First(t => t.PrimitiveTypeKind == kind));
        }

        protected override XmlReader GetDbInformation(string informationType)
        {
            throw new NotSupportedException(informationType);
        }
    }

    /// <summary>
    /// Writes one command tree as PostgreSQL text. A Filter or Sort joins the SELECT of the node above
    /// it, and its variable then names that SELECT's FROM scope; a join's variable only leads to the
    /// variables of its inputs; any other input becomes a sub-select aliased by its variable.
    /// </summary>
    internal sealed class SqlWriter
    {
        private static readonly Dictionary<DbExpressionKind, string> Operators = new Dictionary<DbExpressionKind, string>
        {
            { DbExpressionKind.Equals, " = " }, { DbExpressionKind.NotEquals, " <> " },
            { DbExpressionKind.GreaterThan, " > " }, { DbExpressionKind.GreaterThanOrEquals, " >= " },
            { DbExpressionKind.LessThan, " < " }, { DbExpressionKind.LessThanOrEquals, " <= " },
            { DbExpressionKind.And, " AND " }, { DbExpressionKind.Or, " OR " },
        };

        private readonly NpgsqlCommand command;
        private readonly DbProviderManifest manifest;
        private readonly Dictionary<string, string> scopes = new Dictionary<string, string>();

        public SqlWriter(NpgsqlCommand command, DbProviderManifest manifest)
        {
            this.command = command;
            this.manifest = manifest;
        }

        public string Write(DbCommandTree tree)
        {
            DbQueryCommandTree query = tree as DbQueryCommandTree;
            if (query != null)
            {
                return this.Query(query.Query).ToString();
            }
            DbModificationCommandTree change = (DbModificationCommandTree)tree;
            string target = Table(change.Target.Expression) + " AS " + Quote(change.Target.VariableName);
            DbInsertCommandTree insert = tree as DbInsertCommandTree;
            DbUpdateCommandTree update = tree as DbUpdateCommandTree;
            string sql;
            DbExpression returning;
            if (insert != null)
            {
                IEnumerable<DbSetClause> clauses = insert.SetClauses.Cast<DbSetClause>();
                sql = "INSERT INTO " + target + " (" + string.Join(", ", clauses.Select(c => Column(c)))
                    + ") VALUES (" + string.Join(", ", clauses.Select(c => this.Expression(c.Value))) + ")";
                returning = insert.Returning;
            }
            else if (update != null)
            {
                sql = "UPDATE " + target + " SET " + string.Join(", ", update.SetClauses.Cast<DbSetClause>().Select(c => Column(c) + " = " + this.Expression(c.Value)))
                    + " WHERE " + this.Expression(update.Predicate);
                returning = update.Returning;
            }
            else
            {
                sql = "DELETE FROM " + target + " WHERE " + this.Expression(((DbDeleteCommandTree)tree).Predicate);
                returning = null;
            }
            return returning == null ? sql : sql + " RETURNING " + this.Columns(returning);
        }

        /// <summary>A whole SELECT for a collection expression.</summary>
        private Select Query(DbExpression e)
        {
            if (e.ExpressionKind == DbExpressionKind.Project)
            {
                DbProjectExpression project = (DbProjectExpression)e;
                Select select = this.Bind(project.Input);
                select.Columns = this.Columns(project.Projection);
                return select;
            }
            if (e.ExpressionKind == DbExpressionKind.Limit)
            {
                DbLimitExpression limit = (DbLimitExpression)e;
                Select select = this.Query(limit.Argument);
                select.Limit = this.Expression(limit.Limit);
                return select;
            }
            return this.Open(e, null) ?? throw Unsupported(e);
        }

        /// <summary>A SELECT that a Filter or Sort above may still add to, or null.</summary>
        private Select Open(DbExpression e, string variable)
        {
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Scan:
                    return new Select { From = Table(e) + " AS " + Quote(variable), Scope = variable };
                case DbExpressionKind.InnerJoin:
                case DbExpressionKind.LeftOuterJoin:
                    DbJoinExpression join = (DbJoinExpression)e;
                    string kind = e.ExpressionKind == DbExpressionKind.InnerJoin ? " INNER JOIN " : " LEFT OUTER JOIN ";
                    return new Select { From = "(" + this.Item(join.Left) + kind + this.Item(join.Right) + " ON " + this.Expression(join.JoinCondition) + ")" };
                case DbExpressionKind.Filter:
                    DbFilterExpression filter = (DbFilterExpression)e;
                    Select filtered = this.Bind(filter.Input);
                    filtered.Where.Add(this.Expression(filter.Predicate));
                    return filtered;
                case DbExpressionKind.Sort:
                    DbSortExpression sort = (DbSortExpression)e;
                    Select sorted = this.Bind(sort.Input);
                    sorted.OrderBy = sort.SortOrder.Select(k => this.Expression(k.Expression) + (k.Ascending ? " ASC" : " DESC")).ToList();
                    return sorted;
            }
            return null;
        }

        private Select Bind(DbExpressionBinding binding)
        {
            Select select = this.Open(binding.Expression, binding.VariableName)
                ?? new Select { From = "(" + this.Query(binding.Expression) + ") AS " + Quote(binding.VariableName), Scope = binding.VariableName };
            this.scopes[binding.VariableName] = select.Scope;
            return select;
        }

        /// <summary>A join's input: a table or join as it stands, anything else a sub-select.</summary>
        private string Item(DbExpressionBinding binding)
        {
            Select select = this.Bind(binding);
            if (select.Where.Count == 0 && select.OrderBy.Count == 0)
            {
                return select.From;
            }
            this.scopes[binding.VariableName] = binding.VariableName;
            return "(" + select + ") AS " + Quote(binding.VariableName);
        }

        private string Columns(DbExpression projection)
        {
            DbNewInstanceExpression row = (DbNewInstanceExpression)projection;
            ReadOnlyMetadataCollection<EdmProperty> properties = ((RowType)row.ResultType.EdmType).Properties;
            return string.Join(", ", row.Arguments.Select((a, i) => this.Expression(a) + " AS " + Quote(properties[i].Name)));
        }

        private string Expression(DbExpression e)
        {
            string op;
            if (Operators.TryGetValue(e.ExpressionKind, out op))
            {
                DbBinaryExpression binary = (DbBinaryExpression)e;
                return "(" + this.Expression(binary.Left) + op + this.Expression(binary.Right) + ")";
            }
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Property:
                    // Var(Join1).Extent1.Id and Var(Extent1).Id both name "Extent1"."Id".
                    List<string> names = new List<string>();
                    for (; e is DbPropertyExpression; e = ((DbPropertyExpression)e).Instance)
                    {
                        names.Insert(0, ((DbPropertyExpression)e).Property.Name);
                    }
                    names.Insert(0, ((DbVariableReferenceExpression)e).VariableName);
                    string scope = names[names.Count - 2];
                    string mapped;
                    return Quote(this.scopes.TryGetValue(scope, out mapped) && mapped != null ? mapped : scope) + "." + Quote(names[names.Count - 1]);
                case DbExpressionKind.Constant:
                    string name = "c" + this.command.Parameters.Count;
                    this.command.Parameters.AddWithValue(name, ((DbConstantExpression)e).Value);
                    return "@" + name;
                case DbExpressionKind.ParameterReference:
                    return "@" + ((DbParameterReferenceExpression)e).ParameterName;
                case DbExpressionKind.Null:
                    return "NULL";
                case DbExpressionKind.Not:
                    return "(NOT " + this.Expression(((DbNotExpression)e).Argument) + ")";
                case DbExpressionKind.IsNull:
                    return "(" + this.Expression(((DbIsNullExpression)e).Argument) + " IS NULL)";
                case DbExpressionKind.Cast:
                    return "CAST(" + this.Expression(((DbCastExpression)e).Argument) + " AS " + this.manifest.GetStoreType(e.ResultType).EdmType.Name + ")";
                case DbExpressionKind.Case:
                    DbCaseExpression choice = (DbCaseExpression)e;
                    string sql = "CASE";
                    for (int i = 0; i < choice.When.Count; i++)
                    {
                        sql += " WHEN " + this.Expression(choice.When[i]) + " THEN " + this.Expression(choice.Then[i]);
                    }
                    return sql + " ELSE " + this.Expression(choice.Else) + " END";
            }
            // Any kind not handled above, such as a function call, arithmetic or GroupBy, throws
            // NotSupportedException in this stub, where the real provider writes SQL for it.
            throw Unsupported(e);
        }

        private static string Column(DbSetClause clause)
        {
            return Quote(((DbPropertyExpression)clause.Property).Property.Name);
        }

        private static string Table(DbExpression scan)
        {
            EntitySetBase set = ((DbScanExpression)scan).Target;
            return Quote(set.Table ?? set.Name);
        }

        private static string Quote(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        private static NotSupportedException Unsupported(DbExpression e)
        {
            return new NotSupportedException("The expression kind " + e.ExpressionKind + " is not supported.");
        }

        private sealed class Select
        {
            public string From;
            public string Scope;
            public string Columns;
            public string Limit;
            public List<string> Where = new List<string>();
            public List<string> OrderBy = new List<string>();

            public override string ToString()
            {
                string sql = "SELECT " + (this.Columns ?? "*") + " FROM " + this.From;
                if (this.Where.Count > 0)
                {
                    sql += " WHERE " + string.Join(" AND ", this.Where);
                }
                if (this.OrderBy.Count > 0)
                {
                    sql += " ORDER BY " + string.Join(", ", this.OrderBy);
                }
                return this.Limit == null ? sql : sql + " LIMIT " + this.Limit;
            }
        }
    }
}
