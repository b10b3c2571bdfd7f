using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration.Conventions;
using System.Data.Entity.SqlServer;
using System.Data.SqlClient;
using System.Linq;

namespace DAO
{
    /// <summary>
    /// Registers the SQL Server provider in code, so the calling program's .config needs only
    /// the connection string.
    /// </summary>
    public class WeldaraConfiguration : DbConfiguration
    {
        public WeldaraConfiguration()
        {
            SetProviderServices(SqlProviderServices.ProviderInvariantName, SqlProviderServices.Instance);
        }
    }

    /// <summary>
    /// The database context: each class maps to the table or view of its own name in dbo.
    /// </summary>
    public partial class WeldaraEntities : DbContext
    {
        static WeldaraEntities()
        {
            Database.SetInitializer<WeldaraEntities>(null);
        }

        public WeldaraEntities() : base(Conexao.GetStringConexao())
        {
            Configuration.ProxyCreationEnabled = false;
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.HasDefaultSchema("dbo");
            modelBuilder.Conventions.Remove<PluralizingTableNameConvention>();
            // Decimals go with scale 4, which the decimal(18,4) columns need.
            modelBuilder.Properties<decimal>().Configure(c => c.HasPrecision(18, 4));
        }

        /// <summary>
        /// Moves the company's counter named Tabela on by Qtd and returns its new value.
        /// </summary>
        public virtual List<int?> GetId(int IdEmpresa, string Tabela, int Qtd)
        {
            return Database.SqlQuery<int?>("EXEC dbo.GetId @IdEmpresa, @Tabela, @Qtd",
                new SqlParameter("@IdEmpresa", IdEmpresa),
                new SqlParameter("@Tabela", Tabela),
                new SqlParameter("@Qtd", Qtd)).ToList();
        }

        /// <summary>
        /// The team IdPai and every team below it.
        /// </summary>
        public virtual List<ATPEQUIPE> LocalAtivoPorPai(int IdPai)
        {
            return Database.SqlQuery<ATPEQUIPE>("EXEC dbo.LocalAtivoPorPai @IdPai",
                new SqlParameter("@IdPai", IdPai)).ToList();
        }
    }
}
