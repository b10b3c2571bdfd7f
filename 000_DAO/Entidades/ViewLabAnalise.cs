using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAO
{
    public class ViewLabAnalise
    {
        [Key]
        public int IDANALISE { get; set; }
        public int? IDGRUPO { get; set; }
        public string TIPOINFO { get; set; }
        public string AGRUPADO { get; set; }
        public string DESCRICAO { get; set; }
    }
}
