using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAO
{
    public class ViewAtpMov
    {
        [Key]
        public int IDMOV { get; set; }
    }
}
