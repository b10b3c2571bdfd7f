/*
 * Row class keyed by IDFILIAL with one DESCRICAO text and no IDEMPRESA column.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAO
{
    public class FILIAL
    {
        [Key]
        public int IDFILIAL { get; set; }
        public string DESCRICAO { get; set; }
    }
}
