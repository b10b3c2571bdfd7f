using System;
using System.Collections.Generic;
using BusinessAtivo;
using BusinessLab;
using DAO;

namespace Exemplo
{
    /// <summary>
    /// Calls the two libraries as a calling program would: saves assets and finds them by text,
    /// then saves a protocol, creates its samples and lists them. The company id is the first
    /// argument (default 1).
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            // int.Parse throws on a non-numeric first argument.
            int IdEmpresa = args.Length > 0 ? int.Parse(args[0]) : 1;

            ATPTIPO tipo = new ATPTIPO { IDEMPRESA = IdEmpresa, DESCRICAO = "FERRAMENTA" };
            AtpTipoBo.Salvar(tipo);
            ATPMARCA marca = new ATPMARCA { IDEMPRESA = IdEmpresa, DESCRICAO = "BOSCH" };
            AtpMarcaBo.Salvar(marca);
            foreach (string descricao in new[] { "FURADEIRA DE IMPACTO", "SERRA CIRCULAR" })
                AtpAtivoBo.Salvar(new ATPATIVO { IDEMPRESA = IdEmpresa, DESCRICAO = descricao, SITUACAO = "AT", IDTIPOATIVO = tipo.IDTIPOATIVO, IDMARCA = marca.IDMARCA, NUMSERIAL = "", NUMPLACA = "" });

            List<object> valores = new List<object>();
            string filtros = AtpAtivoBo.MontaPesquisa(IdEmpresa, 0, "FURADEIRA", 0, 0, 0, 0, 0, "T", ref valores);
            foreach (ViewAtpAtivo ativo in AtpAtivoBo.GetAllByQuery(filtros, valores, "DESCRICAO"))
                Console.WriteLine("Ativo {0}: {1}", ativo.CODATIVO, ativo.DESCRICAO);

            LabGRUPO grupo = new LabGRUPO { IDEMPRESA = IdEmpresa, DESCRICAO = "FITOSSANIDADE", SITUACAO = "AT" };
            LabGrupoBo.Salvar(grupo);
            LabANALISE analise = new LabANALISE { IDEMPRESA = IdEmpresa, DESCRICAO = "GERMINACAO", IDGRUPO = grupo.IDGRUPO };
            LabAnaliseBo.Salvar(analise);
            DateTime hoje = DateTime.Today;
            // Validar is not called, so nothing checks these values before the insert. Filial and
            // client 1 are taken to exist.
            LabPROTOCOLO protocolo = new LabPROTOCOLO { IDEMPRESA = IdEmpresa, IDFILIAL = 1, IDCLIENTE = 1, DTEMISSAO = hoje };
            // Passing the year gives a yearly counter named "LabPROTOCOLO" plus hoje.Year.
            LabProtocoloBo.Salvar(protocolo, hoje.Year.ToString());
            // protocolo.IDPROTOCOLO is read after Salvar, so the item refers to the row just
            // inserted.
            LabProtocoloItemBo.Salvar(new LabPROTOCOLOITEM { IDPROTOCOLO = protocolo.IDPROTOCOLO, ORD = 1, IDANALISE = analise.IDANALISE, IDGRUPO = grupo.IDGRUPO, QTDAMOSTRA = 3, VLRUNIT = 10 });
            LabAmostraBo.GravarAmostras(protocolo.IDPROTOCOLO, 1, grupo.IDGRUPO, 3, "S");

            Console.WriteLine("Protocolo {0}", protocolo.CODPROTOCOLO);
            foreach (ViewLabAmostra amostra in LabAmostraBo.GetAllViewByProtocolo(protocolo.IDPROTOCOLO))
                Console.WriteLine("Amostra {0}/{1} do item {2}", amostra.CODAMOSTRA, amostra.ANO, amostra.ORD);
        }
    }
}
