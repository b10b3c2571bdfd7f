using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAO
{
    public class ViewAtpTransf
    {
        [Key]
        public int IDTRANSF { get; set; }
    }
}
