// Example: imports the ministry portal's 2024 enrolment file that ships beside this program into
// candidaturas, keeps them in the document store and lists them.
// Run it from the project root: . ./bd.sh && dotnet run --project example
using System;
using System.IO;
using AlvaBex.CentralCandidaturas;
using AlvaBex.CentralMatriculas;

class Program
{
    static void Main(string[] args)
    {
        const int anoLetivo = 2024;
        string ficheiro = args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "matriculas2024.xml");

        ImportadorMatriculasEletronicas2024_XMLOnly importador;
        using (Stream xml = File.OpenRead(ficheiro))
        {
            importador = new ImportadorMatriculasEletronicas2024_XMLOnly(anoLetivo, xml, 14, 13, 13);
        }
        if (!importador.FicheirosSincronizados())
        {
            Console.WriteLine("O ficheiro não tem matrículas.");
            return;
        }
        importador.ProcessarDados();

        foreach (Candidatura candidatura in importador.MatriculasGeradas())
        {
            MunicipioSISOService.Save(candidatura);
            foreach (CandidaturaEscolas linha in candidatura.Linhas)
            {
                Console.WriteLine("{0} | NIF {1} | {2} ({3}) | {4} | {5}", candidatura.NomeAluno, candidatura.numeroDeIdentificacao,
                    linha.NomeEscola, linha.CodigoEscola, linha.AnoDescricao, linha.Curso);
            }
        }
        importador.Log.ForEach(Console.WriteLine);
        Console.WriteLine("Candidaturas de {0}: {1}", anoLetivo, MunicipioSISOService.GetRegistos(anoLetivo).Count);
    }
}
