using DAO;

namespace BusinessFin
{
    public class FilialBo
    {
        /// <summary>
        /// The branch with that id, detached; null when not found.
        /// </summary>
        public static FILIAL getFilial(int IdFilial)
        {
            return new ClasseBaseDao<FILIAL>().GetByID("IDFILIAL", IdFilial);
        }
    }
}
