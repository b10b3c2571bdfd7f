using System.Configuration;

namespace DAO
{
    /// <summary>
    /// The connection string of the calling program: the one named "Conexao" in its .config.
    /// </summary>
    public static class Conexao
    {
        public static string GetStringConexao()
        {
            return ConfigurationManager.ConnectionStrings["Conexao"].ConnectionString;
        }
    }
}
