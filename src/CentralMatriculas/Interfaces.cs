/*
 * Declares an electronic enrolment importer: XML application count, file sync check and the
 * generated enrolments.
 */
using System.Collections.Generic;

namespace AlvaBex.CentralMatriculas
{
    interface IImportadorMatriculasEletronicas
    {
        int NrCandidaturasXML { get; set; }
        bool FicheirosSincronizados();

        List<CandidaturaMatricula> MatriculasGeradas();
    }
}
